/*
 * Holds, as string properties, the document number and time, message type and text, extra info, a
 * referenced document, registration and name data, contacts, issuers, and account and
 * account-holder details. Each property starts as an empty string, and its setter calls
 * OnPropertyChanged with the property's name only when the new value differs by ordinal string
 * comparison. No value is parsed, validated or split here; dates, numbers and the List-prefixed
 * fields are kept exactly as given.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Информация для создания загловка документа типа 909 (из Эксель)
    /// </summary>
    public class SqlStarInfo : ViewModelBase
    {
        #region DocNumber
        /// <summary>
        /// A fresh instance already holds "" here, so assigning "" makes no call; assigning null
        /// does, and afterwards the getter returns null because, unlike the model types in
        /// Types.cs, nothing here replaces null with an empty string.
        /// </summary>
        private string _docNumber = string.Empty;
        public string DocNumber
        {
            get
            {
                return _docNumber;
            }
            set
            {
                if (_docNumber != value)
                {
                    _docNumber = value;
                    // The call comes after the field is updated, so any handler that reads
                    // DocNumber during the notification sees the new value.
                    OnPropertyChanged("DocNumber");
                }
            }
        }
        #endregion
        #region DocDateTime
        /// <summary>
        /// Any text is stored unchanged, whatever its layout; turning it into a date is left to
        /// whoever reads this property.
        /// </summary>
        private string _docDateTime = string.Empty;
        public string DocDateTime
        {
            get
            {
                return _docDateTime;
            }
            set
            {
                if (_docDateTime != value)
                {
                    _docDateTime = value;
                    OnPropertyChanged("DocDateTime");
                }
            }
        }
        #endregion
        #region MessageType
        /// <summary>
        /// MessageType is compared case-sensitively, so changing only the letter case of a code
        /// still counts as a change and notifies.
        /// </summary>
        private string _messageType = string.Empty;
        public string MessageType
        {
            get
            {
                return _messageType;
            }
            set
            {
                if (_messageType != value)
                {
                    _messageType = value;
                    OnPropertyChanged("MessageType");
                }
            }
        }
        #endregion
        #region MessageText
        /// <summary>
        /// MessageText may be of any length; the setter compares the full text, so even a single
        /// added space notifies.
        /// </summary>
        private string _messageText = string.Empty;
        public string MessageText
        {
            get
            {
                return _messageText;
            }
            set
            {
                if (_messageText != value)
                {
                    _messageText = value;
                    OnPropertyChanged("MessageText");
                }
            }
        }
        #endregion
        #region AddInfo
        /// <summary>
        /// AddInfo is one string, with no structure imposed by this class.
        /// </summary>
        private string _addInfo = string.Empty;
        public string AddInfo
        {
            get
            {
                return _addInfo;
            }
            set
            {
                if (_addInfo != value)
                {
                    _addInfo = value;
                    OnPropertyChanged("AddInfo");
                }
            }
        }
        #endregion
        #region RefDocNumber
        /// <summary>
        /// RefDocNumber, RefDocDateTime and RefDocName are separate fields with no link between
        /// them: filling one neither requires nor clears the others.
        /// </summary>
        private string _refDocNumber = string.Empty;
        public string RefDocNumber
        {
            get
            {
                return _refDocNumber;
            }
            set
            {
                if (_refDocNumber != value)
                {
                    _refDocNumber = value;
                    OnPropertyChanged("RefDocNumber");
                }
            }
        }
        #endregion
        #region RefDocDateTime
        /// <summary>
        /// Like DocDateTime, RefDocDateTime is free text with no format enforced here.
        /// </summary>
        private string _refDocDateTime = string.Empty;
        public string RefDocDateTime
        {
            get
            {
                return _refDocDateTime;
            }
            set
            {
                if (_refDocDateTime != value)
                {
                    _refDocDateTime = value;
                    OnPropertyChanged("RefDocDateTime");
                }
            }
        }
        #endregion
        #region RefDocName
        private string _refDocName = string.Empty;
        public string RefDocName
        {
            get
            {
                return _refDocName;
            }
            set
            {
                if (_refDocName != value)
                {
                    _refDocName = value;
                    OnPropertyChanged("RefDocName");
                }
            }
        }
        #endregion
        #region ListRegID
        /// <summary>
        /// Despite the List prefix, ListRegID holds a single string; how several entries are packed
        /// into it, if at all, is decided by whoever fills it.
        /// </summary>
        private string _listRegID = string.Empty;
        public string ListRegID
        {
            get
            {
                return _listRegID;
            }
            set
            {
                if (_listRegID != value)
                {
                    _listRegID = value;
                    OnPropertyChanged("ListRegID");
                }
            }
        }
        #endregion
        #region FullName
        /// <summary>
        /// FullName and ShortName are stored independently; neither is derived from the other, so
        /// changing one never updates the other.
        /// </summary>
        private string _fullName = string.Empty;
        public string FullName
        {
            get
            {
                return _fullName;
            }
            set
            {
                if (_fullName != value)
                {
                    _fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }
        #endregion
        #region ShortName
        private string _shortName = string.Empty;
        public string ShortName
        {
            get
            {
                return _shortName;
            }
            set
            {
                if (_shortName != value)
                {
                    _shortName = value;
                    OnPropertyChanged("ShortName");
                }
            }
        }
        #endregion
        #region Ogrn
        /// <summary>
        /// Ogrn is kept as text, so leading zeros and any non-digit characters survive as entered;
        /// no length or checksum test runs here.
        /// </summary>
        private string _ogrn = string.Empty;
        public string Ogrn
        {
            get
            {
                return _ogrn;
            }
            set
            {
                if (_ogrn != value)
                {
                    _ogrn = value;
                    OnPropertyChanged("Ogrn");
                }
            }
        }
        #endregion
        #region Address
        /// <summary>
        /// Address is a single free-text string with no split into parts.
        /// </summary>
        private string _address = string.Empty;
        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                if (_address != value)
                {
                    _address = value;
                    OnPropertyChanged("Address");
                }
            }
        }
        #endregion
        #region ListRegData
        /// <summary>
        /// ListRegData, like the other List-prefixed properties, is one string passed through
        /// unchanged.
        /// </summary>
        private string _listRegData = string.Empty;
        public string ListRegData
        {
            get
            {
                return _listRegData;
            }
            set
            {
                if (_listRegData != value)
                {
                    _listRegData = value;
                    OnPropertyChanged("ListRegData");
                }
            }
        }
        #endregion
        #region ListPhone
        /// <summary>
        /// ListPhone is not split into numbers here; two numbers joined by a separator stay one
        /// string.
        /// </summary>
        private string _listPhone = string.Empty;
        public string ListPhone
        {
            get
            {
                return _listPhone;
            }
            set
            {
                if (_listPhone != value)
                {
                    _listPhone = value;
                    OnPropertyChanged("ListPhone");
                }
            }
        }
        #endregion
        #region ListEmail
        /// <summary>
        /// ListEmail is not checked for address syntax; any text is accepted.
        /// </summary>
        private string _listEmail = string.Empty;
        public string ListEmail
        {
            get
            {
                return _listEmail;
            }
            set
            {
                if (_listEmail != value)
                {
                    _listEmail = value;
                    OnPropertyChanged("ListEmail");
                }
            }
        }
        #endregion
        #region ListIssuer
        /// <summary>
        /// ListIssuer follows the same single-string rule.
        /// </summary>
        private string _listIssuer = string.Empty;
        public string ListIssuer
        {
            get
            {
                return _listIssuer;
            }
            set
            {
                if (_listIssuer != value)
                {
                    _listIssuer = value;
                    OnPropertyChanged("ListIssuer");
                }
            }
        }
        #endregion
        #region AccountID
        /// <summary>
        /// AccountID, AccountIssuer and AccountSchemeName are three independent strings; none is
        /// required before another can be set, and trailing spaces make two otherwise equal values
        /// differ.
        /// </summary>
        private string _accountID = string.Empty;
        public string AccountID
        {
            get
            {
                return _accountID;
            }
            set
            {
                if (_accountID != value)
                {
                    _accountID = value;
                    OnPropertyChanged("AccountID");
                }
            }
        }
        #endregion
        #region AccountIssuer
        private string _accountIssuer = string.Empty;
        public string AccountIssuer
        {
            get
            {
                return _accountIssuer;
            }
            set
            {
                if (_accountIssuer != value)
                {
                    _accountIssuer = value;
                    OnPropertyChanged("AccountIssuer");
                }
            }
        }
        #endregion
        #region AccountSchemeName
        private string _accountSchemeName = string.Empty;
        public string AccountSchemeName
        {
            get
            {
                return _accountSchemeName;
            }
            set
            {
                if (_accountSchemeName != value)
                {
                    _accountSchemeName = value;
                    OnPropertyChanged("AccountSchemeName");
                }
            }
        }
        #endregion
        #region AccountTypeID
        /// <summary>
        /// Both a type identifier (AccountTypeID) and a type text (AccountType) are kept; nothing
        /// here keeps the two consistent, so one may change without the other.
        /// </summary>
        private string _accountTypeID = string.Empty;
        public string AccountTypeID
        {
            get
            {
                return _accountTypeID;
            }
            set
            {
                if (_accountTypeID != value)
                {
                    _accountTypeID = value;
                    OnPropertyChanged("AccountTypeID");
                }
            }
        }
        #endregion
        #region AccountType
        private string _accountType = string.Empty;
        public string AccountType
        {
            get
            {
                return _accountType;
            }
            set
            {
                if (_accountType != value)
                {
                    _accountType = value;
                    OnPropertyChanged("AccountType");
                }
            }
        }
        #endregion
        #region AccountHolderID
        /// <summary>
        /// AccountHolderID, AccountHolderTypeID and AccountHolderType follow the same split into
        /// identifier, type identifier and type text, each set on its own.
        /// </summary>
        private string _accountHolderID = string.Empty;
        public string AccountHolderID
        {
            get
            {
                return _accountHolderID;
            }
            set
            {
                if (_accountHolderID != value)
                {
                    _accountHolderID = value;
                    OnPropertyChanged("AccountHolderID");
                }
            }
        }
        #endregion
        #region AccountHolderTypeID
        /// <summary>
        /// AccountHolderTypeID defaults to an empty string, not to any particular type code.
        /// </summary>
        private string _accountHolderTypeID = string.Empty;
        public string AccountHolderTypeID
        {
            get
            {
                return _accountHolderTypeID;
            }
            set
            {
                if (_accountHolderTypeID != value)
                {
                    _accountHolderTypeID = value;
                    OnPropertyChanged("AccountHolderTypeID");
                }
            }
        }
        #endregion
        #region AccountHolderType
        private string _accountHolderType = string.Empty;
        public string AccountHolderType
        {
            get
            {
                return _accountHolderType;
            }
            set
            {
                if (_accountHolderType != value)
                {
                    _accountHolderType = value;
                    OnPropertyChanged("AccountHolderType");
                }
            }
        }
        #endregion
        #region AccountHolderDate
        /// <summary>
        /// AccountHolderDate is a string like the other dates here, so an empty value means not set
        /// rather than some default date.
        /// </summary>
        private string _accountHolderDate = string.Empty;
        public string AccountHolderDate
        {
            get
            {
                return _accountHolderDate;
            }
            set
            {
                if (_accountHolderDate != value)
                {
                    _accountHolderDate = value;
                    // The literal must equal the property name; if the two drift apart, listeners
                    // receive a name that matches no property.
                    OnPropertyChanged("AccountHolderDate");
                }
            }
        }

        #endregion
    }
}
