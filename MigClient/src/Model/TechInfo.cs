/*
 * Holds the service data of one document (its identifiers, status, name, number, date, the users
 * who received or were forwarded it, and the file with its detached signature) as properties of a
 * ViewModelBase subclass. Every setter follows the same pattern: it compares the new value with
 * the backing field, and only when they differ does it store the value and call OnPropertyChanged
 * with the property's name as a string literal. Assigning an equal value therefore raises no
 * notification. Strings start empty, numbers start at 0, and Date starts at the moment the object
 * is constructed.
 */
using Valdeto.Mig.Common;
using Valdeto.Mig.Enums;
using System;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Поля, описывающие служебную информацию документа
    /// </summary>
    public class TechInfo : ViewModelBase
    {
        /// <summary>
        /// Document identifier, 0 until assigned.
        /// </summary>
        private int _id;
        /// <summary>
        /// ИД документа
        /// </summary>
        public int ID
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    // The literal must match the property name exactly; the compiler does not
                    // check it, so renaming a property means editing its literal as well.
                    OnPropertyChanged("ID");
                }
            }
        }
        /// <summary>
        /// Parent document identifier, kept separately from ID; nothing in this class keeps the two
        /// consistent.
        /// </summary>
        private int _docID;
        /// <summary>
        /// ИД родительского документа
        /// </summary>
        public int DocID 
        {
            get { return _docID; }
            set
            {
                if (_docID != value)
                {
                    _docID = value;
                    OnPropertyChanged("DocID");
                }
            }
        }

        /// <summary>
        /// StatusID (an int) and Status (a codeStatus value) are independent fields, and setting
        /// one does not update the other.
        /// </summary>
        private int _statusID;
        /// <summary>
        /// ИД статуса документа в соответствии с технологией ЭДО
        /// </summary>
        public int StatusID 
        {
            get { return _statusID; }
            set
            {
                if (_statusID != value)
                {
                    _statusID = value;
                    OnPropertyChanged("StatusID");
                }
            }
        }

        /// <summary>
        /// Starts as string.Empty rather than null, but the setter accepts null, so null is still
        /// possible after an assignment.
        /// </summary>
        string _name = string.Empty;
        /// <summary>
        /// Наименование документа
        /// </summary>
        public string Name 
        {
            get { return _name; }
            set
            {
                // For strings, != compares contents, so assigning an equal string built elsewhere
                // stores nothing and raises no notification.
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }
        string _number = string.Empty;
        /// <summary>
        /// Номер документа
        /// </summary>
        public string Number 
        {
            get { return _number; }
            set
            {
                if (_number != value)
                {
                    _number = value;
                    OnPropertyChanged("Number");
                }
            }
        }

        /// <summary>
        /// Initialized to the local current time when the object is created, not to null; Date
        /// becomes null only if null is assigned explicitly.
        /// </summary>
        private DateTime? _date = DateTime.Now;
        /// <summary>
        /// Дата документа
        /// </summary>
        public DateTime? Date
        {
            get { return _date; }
            set
            {
                // Uses lifted nullable comparison: null versus a date counts as a change, while
                // two nulls or two equal dates do not, so assigning null twice notifies once.
                if (_date != value)
                {
                    _date = value;
                    OnPropertyChanged("Date");
                }
            }
        }

        /// <summary>
        /// Starts at the enum's zero value until assigned.
        /// </summary>
        private codeStatus _status;
        /// <summary>
        /// Код статуса документа
        /// </summary>
        public codeStatus Status 
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    OnPropertyChanged("Status");                  
                }
            }
        }

        string _statusInfo = string.Empty;
        /// <summary>
        /// Описание статуса документа
        /// </summary>
        public string StatusInfo {
            get { return _statusInfo; }
            set
            {
                if (_statusInfo != value)
                {
                    _statusInfo = value;
                    OnPropertyChanged("StatusInfo");
                }
            }
        }

        /// <summary>
        /// User identifiers are plain ints that default to 0; this class does not check them
        /// against any user list.
        /// </summary>
        private int _receiveUser;
        /// <summary>
        /// Пользователь, принявший документ
        /// </summary>
        public int ReceiveUser
        {
            get { return _receiveUser; }
            set
            {
                if (_receiveUser != value)
                {
                    _receiveUser = value;
                    OnPropertyChanged("ReceiveUser");
                }
            }
        }

        private int _receiveRecipient;
        /// <summary>
        /// Пользователь, которому был перенаправлен документ
        /// </summary>
        public int ReceiveRecipient
        {
            get { return _receiveRecipient; }
            set
            {
                if (_receiveRecipient != value)
                {
                    _receiveRecipient = value;
                    OnPropertyChanged("ReceiveRecipient");
                }
            }
        }

        /// <summary>
        /// The document content is kept as a string; this class stores whatever string it is given,
        /// with no encoding or size check.
        /// </summary>
        string _file = string.Empty;
        /// <summary>
        /// Файл документа(двоичный)
        /// </summary>
        public string File
        {
            get { return _file; }
            set
            {
                if (_file != value)
                {
                   _file = value;
                    OnPropertyChanged("File");
                }
            }
        }

        /// <summary>
        /// The detached signature is stored the same way as File, with no link between the two
        /// checked here.
        /// </summary>
        string _cades = string.Empty;
        /// <summary>
        /// Открепленная подпись к документу(двоичная)
        /// </summary>
        public string Cades
        {
            get { return _cades; }
            set
            {
                if (_cades != value)
                {
                    _cades = value;
                    OnPropertyChanged("Cades");                   
                }
            }
        }

        /// <summary>
        /// Set independently; it is not derived from the contents of Cades.
        /// </summary>
        private int _cadesVersion;
        /// <summary>
        /// Версия CAdES-Signature
        /// </summary>
        public int CadesVersion
        {
            get { return _cadesVersion; }
            set
            {
                if (_cadesVersion != value)
                {
                    _cadesVersion = value;
                    OnPropertyChanged("CadesVersion");
                }
            }
        }
    }
}
