/*
 * Holds one row of technical data for a document: integer keys and status, four timestamps,
 * outgoing and incoming numbers, status text, a note, a file name, and the Cades, CertSerialNumber
 * and CadesVersion values. Every setter stores the value and calls OnPropertyChanged with the
 * property's name only when the new value differs. Integer fields start at 0, strings at an empty
 * string, and the four nullable timestamps at the local time when the instance is created.
 */
using System;
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// tech_fcsm
    /// - ID - внутренний код документа
    /// - DocID - переменная для связи с основной таблицей фсфм (fcsm) -
    ///    с заполняющимся полем id в tech_fcsm (идентификатором)
    /// - StatusID - статус документа на предприятии - ссылка на таблицу status
    /// - Note - замечание при отбраковке документа работником Службы Банка России
    /// - File - имя файла, созданного НРД, - нужно для обработки после подписания ЭП
    /// </summary>
    public class TechFcsmInfo : ViewModelBase
    {
        #region ID
        /// <summary>
        /// ID, DocID and StatusID start at 0, so a zero value cannot tell an unset key from a real
        /// key of 0.
        /// </summary>
        private int _id;
        public int ID
        {
            get
            {
                return _id;
            }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    // The notification is raised after the field changes, so handlers already read
                    // the new ID.
                    OnPropertyChanged("ID");
                }
            }
        }
        #endregion
        #region DocID
        private int _docID;
        public int DocID
        {
            get
            {
                return _docID;
            }
            set
            {
                if (_docID != value)
                {
                    _docID = value;
                    OnPropertyChanged("DocID");
                }
            }
        }
        #endregion
        #region StatusID
        private int _statusID;
        public int StatusID
        {
            get
            {
                return _statusID;
            }
            set
            {
                if (_statusID != value)
                {
                    _statusID = value;
                    OnPropertyChanged("StatusID");
                }
            }
        }
        #endregion
        #region Date
        /// <summary>
        /// DateTime.Now is read separately for each of the four timestamps as the object is built,
        /// so they can differ by a few ticks and are never null on a new instance.
        /// </summary>
        private DateTime? _date = DateTime.Now;
        public DateTime? Date
        {
            get
            {
                return _date;
            }
            set
            {
                // The nullable comparison treats two nulls as equal and null against any value as
                // different; between two values only the ticks count, so a UTC value and a local
                // value with the same tick count do not notify.
                if (_date != value)
                {
                    _date = value;
                    OnPropertyChanged("Date");
                }
            }
        }
        #endregion
        #region NumberOut
        /// <summary>
        /// NumberOut and NumberIn are plain strings compared ordinally; a number differing only in
        /// case or spacing counts as changed.
        /// </summary>
        private string _numberOut = string.Empty;
        public string NumberOut
        {
            get
            {
                return _numberOut;
            }
            set
            {
                if (_numberOut != value)
                {
                    _numberOut = value;
                    OnPropertyChanged("NumberOut");
                }
            }
        }
        #endregion
        #region DateOut
        /// <summary>
        /// Because DateOut already holds the creation time, a record whose outgoing date was never
        /// supplied still shows one; clearing it needs an explicit null.
        /// </summary>
        private DateTime? _dateOut = DateTime.Now;
        public DateTime? DateOut
        {
            get
            {
                return _dateOut;
            }
            set
            {
                if (_dateOut != value)
                {
                    _dateOut = value;
                    OnPropertyChanged("DateOut");
                }
            }
        }
        #endregion
        #region NumberIn
        private string _numberIn = string.Empty;
        public string NumberIn
        {
            get
            {
                return _numberIn;
            }
            set
            {
                if (_numberIn != value)
                {
                    _numberIn = value;
                    OnPropertyChanged("NumberIn");
                }
            }
        }
        #endregion
        #region DateIn
        private DateTime? _dateIn = DateTime.Now;
        public DateTime? DateIn
        {
            get
            {
                return _dateIn;
            }
            set
            {
                if (_dateIn != value)
                {
                    _dateIn = value;
                    OnPropertyChanged("DateIn");
                }
            }
        }
        #endregion
        #region DateZip
        /// <summary>
        /// DateZip, like DateIn, is stamped at construction, so a non-null value alone does not
        /// show it was ever assigned.
        /// </summary>
        private DateTime? _dateZip = DateTime.Now;
        public DateTime? DateZip
        {
            get
            {
                return _dateZip;
            }
            set
            {
                if (_dateZip != value)
                {
                    _dateZip = value;
                    OnPropertyChanged("DateZip");
                }
            }
        }
        #endregion
        #region Status
        /// <summary>
        /// Status holds text alongside the numeric StatusID; the class does not keep the two in
        /// step, so updating one leaves the other as it was.
        /// </summary>
        private string _status = string.Empty;
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
        #endregion
        #region StatusInfo
        /// <summary>
        /// StatusInfo is free text stored unchanged.
        /// </summary>
        private string _statusInfo = string.Empty;
        public string StatusInfo
        {
            get
            {
                return _statusInfo;
            }
            set
            {
                if (_statusInfo != value)
                {
                    _statusInfo = value;
                    OnPropertyChanged("StatusInfo");
                }
            }
        }
        #endregion
        #region Note
        private string _note = string.Empty;
        public string Note
        {
            get
            {
                return _note;
            }
            set
            {
                if (_note != value)
                {
                    _note = value;
                    OnPropertyChanged("Note");
                }
            }
        }
        #endregion
        #region File
        private string _file = string.Empty;
        public string File
        {
            get
            {
                return _file;
            }
            set
            {
                if (_file != value)
                {
                    _file = value;
                    OnPropertyChanged("File");
                }
            }
        }
        #endregion
        #region Cades
        /// <summary>
        /// Cades is a string starting empty; nothing here checks its content or ties it to
        /// CertSerialNumber.
        /// </summary>
        private string _cades = string.Empty;
        public string Cades
        {
            get
            {
                return _cades;
            }
            set
            {
                if (_cades != value)
                {
                    _cades = value;
                    OnPropertyChanged("Cades");
                }
            }
        }
        #endregion
        #region CertSerialNumber
        /// <summary>
        /// CertSerialNumber is held as text, so letter case and leading zeros are compared exactly.
        /// </summary>
        private string _certSerialNumber = string.Empty;
        public string CertSerialNumber
        {
            get
            {
                return _certSerialNumber;
            }
            set
            {
                if (_certSerialNumber != value)
                {
                    _certSerialNumber = value;
                    OnPropertyChanged("CertSerialNumber");
                }
            }
        }
        #endregion
        #region CadesVersion
        /// <summary>
        /// CadesVersion starts at 0; assigning 0 to a new instance makes no call.
        /// </summary>
        private int _cadesVersion;
        public int CadesVersion
        {
            get
            {
                return _cadesVersion;
            }
            set
            {
                if (_cadesVersion != value)
                {
                    _cadesVersion = value;
                    OnPropertyChanged("CadesVersion");
                }
            }
        }
        #endregion
    }
}
