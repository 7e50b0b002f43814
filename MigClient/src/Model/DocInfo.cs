/*
 * Describes one journal document. It holds int identifiers for sender, certificate, recipient,
 * group, organisation, format type and format file, and a status in three forms: numeric ID,
 * codeStatus value and text. It also holds date, number, name, the participant's full name and
 * organisation, three file sizes and two integer flags. No property is derived from another and
 * none is validated. Each setter stores the value and raises OnPropertyChanged with its own name
 * only when it differs, so code that changes a document's status or file must update each related
 * field itself.
 */
using System;
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Поля, описывающие документ журнала
    /// </summary>
    public class DocInfo : ViewModelBase
    {
        /// <summary>
        /// The identifier is long while the other identifiers here are int. Copying it into one of
        /// them needs an explicit cast, and in an unchecked context values above int.MaxValue
        /// (2,147,483,647) wrap around.
        /// </summary>
        private long _id;
        /// <summary>
        /// ИД документа
        /// </summary>
        public long ID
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
        /// UserID, CertID, RecipientID, GroupID and CompanyID start at 0 and take any int, negative
        /// values included.
        /// </summary>
        private int _userID;
        /// <summary>
        /// ИД отправителя
        /// </summary>
        public int UserID
        {
            get { return _userID; }
            set
            {
                if (_userID != value)
                {
                    _userID = value;
                    OnPropertyChanged("UserID");
                }
            }
        }

        private int _certID;
        /// <summary>
        /// ИД сертификата отправителя
        /// </summary>
        public int CertID
        {
            get { return _certID; }
            set
            {
                if (_certID != value)
                {
                    _certID = value;
                    OnPropertyChanged("CertID");
                }
            }
        }

        private int _recipientID;
        /// <summary>
        /// ИД получателя
        /// </summary>
        public int RecipientID
        {
            get { return _recipientID; }
            set
            {
                if (_recipientID != value)
                {
                    _recipientID = value;
                    OnPropertyChanged("RecipientID");
                }
            }
        }

        /// <summary>
        /// GroupID and RecipientID are both kept; nothing here decides which one applies to a given
        /// document.
        /// </summary>
        private int _groupID;
        /// <summary>
        /// ИД группы
        /// </summary>
        public int GroupID
        {
            get { return _groupID; }
            set
            {
                if (_groupID != value)
                {
                    _groupID = value;
                    OnPropertyChanged("GroupID");
                }
            }
        }

        private int _companyID;
        /// <summary>
        /// ИД организации
        /// </summary>
        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                if (_companyID != value)
                {
                    _companyID = value;
                    OnPropertyChanged("CompanyID");
                }
            }
        }

        /// <summary>
        /// XsdTypeID and XsdFileID are separate, so changing the format type leaves the format file
        /// identifier untouched.
        /// </summary>
        private int _xsdTypeID;
        /// <summary>
        /// ИД типа формата (xsd)
        /// </summary>
        public int XsdTypeID
        {
            get { return _xsdTypeID; }
            set
            {
                if (_xsdTypeID != value)
                {
                    _xsdTypeID = value;
                    OnPropertyChanged("XsdTypeID");
                }
            }
        }

        private int _xsdFileID;
        /// <summary>
        /// ИД файла формата (xsd)
        /// </summary>
        public int XsdFileID
        {
            get { return _xsdFileID; }
            set
            {
                if (_xsdFileID != value)
                {
                    _xsdFileID = value;
                    OnPropertyChanged("XsdFileID");
                }
            }
        }

        /// <summary>
        /// StatusID, Status and StatusInfo describe the status in three fields that do not update
        /// one another. Assigning Status, for example, leaves StatusID and StatusInfo as they were.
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
        /// Null until a date is assigned; assigning the same moment with only a different
        /// DateTimeKind is treated as no change.
        /// </summary>
        private DateTime? _date;
        /// <summary>
        /// Дата документа
        /// </summary>
        public DateTime? Date
        {
            get { return _date; }
            set
            {
                if (_date != value)
                {
                    _date = value;
                    OnPropertyChanged("Date");
                }
            }
        }

        private string _number = string.Empty;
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

        private string _name = string.Empty;
        /// <summary>
        /// Наименование документа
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

        /// <summary>
        /// Initialised empty, but null is stored if assigned, so code reading Fio or Company should
        /// be ready for null.
        /// </summary>
        private string _fio = string.Empty;
        /// <summary>
        /// ФИО участника
        /// </summary>
        public string Fio
        {
            get { return _fio; }
            set
            {
                if (_fio != value)
                {
                    _fio = value;
                    OnPropertyChanged("Fio");
                }
            }
        }

        private string _company = string.Empty;
        /// <summary>
        /// Организация участника
        /// </summary>
        public string Company
        {
            get { return _company; }
            set
            {
                if (_company != value)
                {
                    _company = value;
                    OnPropertyChanged("Company");
                }
            }
        }

        /// <summary>
        /// Starts at the zero value of codeStatus until assigned; the setter takes any value, named
        /// or not.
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

        private string _statusInfo = string.Empty;
        /// <summary>
        /// Описание статуса документа
        /// </summary>
        public string StatusInfo
        {
            get { return _statusInfo; }
            set
            {
                // Ordinal string comparison, so text differing only in letter case counts as a
                // change and is notified.
                if (_statusInfo != value)
                {
                    _statusInfo = value;
                    OnPropertyChanged("StatusInfo");
                }
            }
        }

        /// <summary>
        /// The plain, signed and encrypted sizes are three separate long fields stored as given, so
        /// nothing enforces any relation between them.
        /// </summary>
        private long _fileSize;
        /// <summary>
        /// Размер файла
        /// </summary>
        public long FileSize
        {
            get { return _fileSize; }
            set
            {
                if (_fileSize != value)
                {
                    _fileSize = value;
                    OnPropertyChanged("FileSize");
                }
            }
        }

        private long _fileSizeSign;
        /// <summary>
        /// Размер подписанного файла
        /// </summary>
        public long FileSizeSign
        {
            get { return _fileSizeSign; }
            set
            {
                if (_fileSizeSign != value)
                {
                    _fileSizeSign = value;
                    OnPropertyChanged("FileSizeSign");
                }
            }
        }

        private long _fileSizeEncrypt;
        /// <summary>
        /// Размер зашифрованного файла
        /// </summary>
        public long FileSizeEncrypt
        {
            get { return _fileSizeEncrypt; }
            set
            {
                if (_fileSizeEncrypt != value)
                {
                    _fileSizeEncrypt = value;
                    OnPropertyChanged("FileSizeEncrypt");
                }
            }
        }

        /// <summary>
        /// Sign and Encrypt are plain ints rather than bools, and the setters store any integer;
        /// the meaning of each value is set by the code that fills them.
        /// </summary>
        private int _sign;
        /// <summary>
        /// Признак подписи
        /// </summary>
        public int Sign
        {
            get { return _sign; }
            set
            {
                if (_sign != value)
                {
                    _sign = value;
                    OnPropertyChanged("Sign");
                }
            }
        }

        private int _encrypt;
        /// <summary>
        /// Признак шифрования
        /// </summary>
        public int Encrypt
        {
            get { return _encrypt; }
            set
            {
                if (_encrypt != value)
                {
                    _encrypt = value;
                    OnPropertyChanged("Encrypt");
                }
            }
        }
    }
}
