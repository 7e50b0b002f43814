/*
 * Describes one sent package: its identifier, send date, name, report file name, latest status
 * text, and an incoming and an outgoing number, each with its own nullable date. All values are
 * set from outside and stored as given. The setters do not check that a number and its date arrive
 * together. Each setter calls OnPropertyChanged with the property's name, and only when the new
 * value differs from the stored one.
 */
using System;
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Пакет, отправленный в Банк России
    /// </summary>
    public class DocFcsmInfo : ViewModelBase
    {
        /// <summary>
        /// Starts at 0; any int is stored unchecked.
        /// </summary>
        private int _id;
        /// <summary>
        /// ИД пакета
        /// </summary>
        public int ID
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Nullable, so a package can lack a send date. The lifted != treats null to null as no
        /// change, while null to a value or back counts as one.
        /// </summary>
        private DateTime? _date;
        /// <summary>
        /// Дата отправки пакета
        /// </summary>
        public DateTime? Date
        {
            get { return _date; }
            set
            {
                // Nullable DateTime equality compares ticks only and ignores DateTimeKind, so a
                // value differing only in Kind is not stored.
                if (_date != value)
                {
                    _date = value;
                    OnPropertyChanged("Date");
                }
            }
        }

        private string _name = string.Empty;
        /// <summary>
        /// Наименование пакета
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        private string _fileName = string.Empty;
        /// <summary>
        /// Имя файла отчета
        /// </summary>
        public string FileName
        {
            get { return _fileName; }
            set
            {
                if (_fileName != value)
                {
                    _fileName = value;
                    OnPropertyChanged("FileName");
                }
            }
        }

        /// <summary>
        /// Free text with no link to any code field; the setter stores whatever it is given, null
        /// included.
        /// </summary>
        private string _statusInfo = string.Empty;
        /// <summary>
        /// Статус пакета (по последнему уведомлению)
        /// </summary>
        public string StatusInfo
        {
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
        /// NumberIn/DateIn and NumberOut/DateOut are four separate fields, so a caller assigning a
        /// number without its date leaves that date null.
        /// </summary>
        private string _numberIn = string.Empty;
        /// <summary>
        /// Входящий номер, присвоенный пакету
        /// </summary>
        public string NumberIn
        {
            get { return _numberIn; }
            set
            {
                if (_numberIn != value)
                {
                    _numberIn = value;
                    OnPropertyChanged("NumberIn");
                }
            }
        }

        private DateTime? _dateIn;
        /// <summary>
        /// Дата присвоения входящего номера
        /// </summary>
        public DateTime? DateIn
        {
            get { return _dateIn; }
            set
            {
                if (_dateIn != value)
                {
                    _dateIn = value;
                    OnPropertyChanged("DateIn");
                }
            }
        }

        private string _numberOut = string.Empty;
        /// <summary>
        /// Исходящий номер пакета
        /// </summary>
        public string NumberOut
        {
            get { return _numberOut; }
            set
            {
                if (_numberOut != value)
                {
                    _numberOut = value;
                    OnPropertyChanged("NumberOut");
                }
            }
        }

        private DateTime? _dateOut;
        /// <summary>
        /// Дата присвоения исходящего номера
        /// </summary>
        public DateTime? DateOut
        {
            get { return _dateOut; }
            set
            {
                if (_dateOut != value)
                {
                    _dateOut = value;
                    OnPropertyChanged("DateOut");
                }
            }
        }
    }
}
