/*
 * Change-notifying view model gathering the fields of one document. It holds the document's own
 * number, date and time as text, a message type and text, and a reference to another document. It
 * also holds an organisation's names, Ogrn and address parts, lists of registration data, phones,
 * e-mails and issuers, and account and account-holder descriptors. Every setter compares with the
 * stored value, stores the new one, then calls OnPropertyChanged with the property name. Unlike
 * the STAR model classes, getters return the field as is, so a null assigned to a string or list
 * reads back as null. Collections notify only when replaced, not when their contents change.
 */
using System;
using System.Collections.Generic;
using Valdeto.Mig.Common;


namespace Valdeto.Mig.Model
{
    [Serializable]
    public class StarInfo : ViewModelBase
    {
        /// <summary>
        /// Version is free text, and nothing here checks it against any format.
        /// </summary>
        string _version = string.Empty;
        public string Version
        {
            get { return _version; }
            set
            {
                if (_version != value)
                {
                    _version = value;
                    OnPropertyChanged("Version");
                }
            }
        }

        /// <summary>
        /// DocNumber, DocDate and DocTime are three separate unparsed strings. Combining and
        /// validating date and time is left to the code that fills or reads them.
        /// </summary>
        string _docNumber = string.Empty;
        public string DocNumber
        {
            get { return _docNumber; }
            set
            {
                if (_docNumber != value)
                {
                    _docNumber = value;
                    OnPropertyChanged("DocNumber");
                }
            }
        }

        string _docDate = string.Empty;
        public string DocDate
        {
            get { return _docDate; }
            set
            {
                if (_docDate != value)
                {
                    _docDate = value;
                    OnPropertyChanged("DocDate");
                }
            }
        }

        string _docTime = string.Empty;
        public string DocTime
        {
            get { return _docTime; }
            set
            {
                if (_docTime != value)
                {
                    _docTime = value;
                    OnPropertyChanged("DocTime");
                }
            }
        }

        /// <summary>
        /// MessageType and MessageText are independent, and setting one neither clears nor updates
        /// the other.
        /// </summary>
        string _messageType = string.Empty;
        public string MessageType
        {
            get { return _messageType; }
            set
            {
                if (_messageType != value)
                {
                    _messageType = value;
                    OnPropertyChanged("MessageType");
                }
            }
        }

        string _messageText = string.Empty;
        public string MessageText
        {
            get { return _messageText; }
            set
            {
                if (_messageText != value)
                {
                    _messageText = value;
                    OnPropertyChanged("MessageText");
                }
            }
        }

        /// <summary>
        /// Changes made inside an AddInfo item are not reported by this class, only replacement of
        /// the whole list.
        /// </summary>
        List<AddInfo> _listAddInfo = new List<AddInfo>();
        public List<AddInfo> ListAddInfo
        {
            get { return _listAddInfo; }
            set
            {
                if (_listAddInfo != value)
                {
                    _listAddInfo = value;
                    OnPropertyChanged("ListAddInfo");
                }
            }
        }


        /// <summary>
        /// The RefDoc properties mirror DocNumber, DocDate and DocTime for a referenced document
        /// and, like them, stay as unparsed text.
        /// </summary>
        string _refDocNumber = string.Empty;
        public string RefDocNumber
        {
            get { return _refDocNumber; }
            set
            {
                if (_refDocNumber != value)
                {
                    _refDocNumber = value;
                    OnPropertyChanged("RefDocNumber");
                }
            }
        }

        string _refDocDate = string.Empty;
        public string RefDocDate
        {
            get { return _refDocDate; }
            set
            {
                if (_refDocDate != value)
                {
                    _refDocDate = value;
                    OnPropertyChanged("RefDocDate");
                }
            }
        }

        string _refDocTime = string.Empty;
        public string RefDocTime
        {
            get { return _refDocTime; }
            set
            {
                if (_refDocTime != value)
                {
                    _refDocTime = value;
                    OnPropertyChanged("RefDocTime");
                }
            }
        }

        /// <summary>
        /// RefDocName has no counterpart among the document's own fields.
        /// </summary>
        string _refDocName = string.Empty;
        public string RefDocName
        {
            get { return _refDocName; }
            set
            {
                if (_refDocName != value)
                {
                    _refDocName = value;
                    OnPropertyChanged("RefDocName");
                }
            }
        }

        /// <summary>
        /// ListRegID holds IdInfo items, the same type as AccountID, but the two are not linked: an
        /// ID placed in one does not appear in the other.
        /// </summary>
        List<IdInfo> _listRegID = new List<IdInfo>();
        public List<IdInfo> ListRegID
        {
            get { return _listRegID; }
            set
            {
                if (_listRegID != value)
                {
                    _listRegID = value;
                    OnPropertyChanged("ListRegID");
                }
            }
        }

        /// <summary>
        /// FullName and ShortName are stored separately, and ShortName is not derived from
        /// FullName.
        /// </summary>
        string _fullName = string.Empty;
        public string FullName
        {
            get { return _fullName; }
            set
            {
                if (_fullName != value)
                {
                    _fullName = value;
                    OnPropertyChanged("FullName");
                }
            }
        }

        string _shortName = string.Empty;
        public string ShortName
        {
            get { return _shortName; }
            set
            {
                if (_shortName != value)
                {
                    _shortName = value;
                    OnPropertyChanged("ShortName");
                }
            }
        }

        /// <summary>
        /// Ogrn is a string, so leading zeros and any length are kept unchanged.
        /// </summary>
        string _ogrn = string.Empty;
        public string Ogrn
        {
            get { return _ogrn; }
            set
            {
                if (_ogrn != value)
                {
                    _ogrn = value;
                    OnPropertyChanged("Ogrn");
                }
            }
        }

        /// <summary>
        /// AddressID starts at 1 rather than 0, so an object that never had it set reports 1.
        /// </summary>
        int _addressID = 1;
        public int AddressID
        {
            get { return _addressID; }
            set
            {
                if (_addressID != value)
                {
                    _addressID = value;
                    OnPropertyChanged("AddressID");
                }
            }
        }

        /// <summary>
        /// Country, Index, Address and PlainAddress are independent strings, and PlainAddress is
        /// not built from the other parts here.
        /// </summary>
        string _country = string.Empty;
        public string Country
        {
            get { return _country; }
            set
            {
                if (_country != value)
                {
                    _country = value;
                    OnPropertyChanged("Country");
                }
            }
        }

        string _index = string.Empty;
        public string Index
        {
            get { return _index; }
            set
            {
                if (_index != value)
                {
                    _index = value;
                    OnPropertyChanged("Index");
                }
            }
        }

        string _address = string.Empty;
        public string Address
        {
            get { return _address; }
            set
            {
                if (_address != value)
                {
                    _address = value;
                    OnPropertyChanged("Address");
                }
            }
        }

        string _plainAddress = string.Empty;
        public string PlainAddress
        {
            get { return _plainAddress; }
            set
            {
                if (_plainAddress != value)
                {
                    _plainAddress = value;
                    OnPropertyChanged("PlainAddress");
                }
            }
        }

        /// <summary>
        /// ListRegData, ListPhone, ListEmail and ListIssuer start as empty lists, so loops over
        /// them need no null check until a caller assigns null through a setter.
        /// </summary>
        List<RegDataInfo> _listRegData = new List<RegDataInfo>();
        public List<RegDataInfo> ListRegData
        {
            get { return _listRegData; }
            set
            {
                if (_listRegData != value)
                {
                    _listRegData = value;
                    OnPropertyChanged("ListRegData");
                }
            }
        }

        List<PhoneInfo> _listPhone = new List<PhoneInfo>();
        public List<PhoneInfo> ListPhone
        {
            get { return _listPhone; }
            set
            {
                if (_listPhone != value)
                {
                    _listPhone = value;
                    OnPropertyChanged("ListPhone");
                }
            }
        }

        List<EmailInfo> _listEmail = new List<EmailInfo>();
        public List<EmailInfo> ListEmail
        {
            get { return _listEmail; }
            set
            {
                if (_listEmail != value)
                {
                    _listEmail = value;
                    OnPropertyChanged("ListEmail");
                }
            }
        }

        /// <summary>
        /// Issuers here are IssuerInfo objects, a different type from the Issuer class used by the
        /// STAR model.
        /// </summary>
        List<IssuerInfo> _listIssuer = new List<IssuerInfo>();
        public List<IssuerInfo> ListIssuer
        {
            get { return _listIssuer; }
            set
            {
                if (_listIssuer != value)
                {
                    _listIssuer = value;
                    OnPropertyChanged("ListIssuer");
                }
            }
        }

        /// <summary>
        /// AccountID starts as a fresh IdInfo instead of null, so its members can be read straight
        /// away.
        /// </summary>
        IdInfo _accountID = new IdInfo();
        public IdInfo AccountID
        {
            get { return _accountID; }
            set
            {
                if (_accountID != value)
                {
                    _accountID = value;
                    OnPropertyChanged("AccountID");
                }
            }
        }

        /// <summary>
        /// AccountTypeID and AccountType sit side by side as text, and nothing here checks that
        /// they agree.
        /// </summary>
        string _accountTypeID = string.Empty;
        public string AccountTypeID
        {
            get { return _accountTypeID; }
            set
            {
                if (_accountTypeID != value)
                {
                    _accountTypeID = value;
                    OnPropertyChanged("AccountTypeID");
                }
            }
        }

        string _accountType = string.Empty;
        public string AccountType
        {
            get { return _accountType; }
            set
            {
                if (_accountType != value)
                {
                    _accountType = value;
                    OnPropertyChanged("AccountType");
                }
            }
        }

        /// <summary>
        /// AccountHolderID, AccountHolderTypeID and AccountHolderType follow the same unchecked
        /// side-by-side pattern for the holder.
        /// </summary>
        string _accountHolderID = string.Empty;
        public string AccountHolderID
        {
            get { return _accountHolderID; }
            set
            {
                if (_accountHolderID != value)
                {
                    _accountHolderID = value;
                    OnPropertyChanged("AccountHolderID");
                }
            }
        }

        string _accountHolderTypeID = string.Empty;
        public string AccountHolderTypeID
        {
            get { return _accountHolderTypeID; }
            set
            {
                if (_accountHolderTypeID != value)
                {
                    _accountHolderTypeID = value;
                    OnPropertyChanged("AccountHolderTypeID");
                }
            }
        }

        string _accountHolderType = string.Empty;
        public string AccountHolderType
        {
            get { return _accountHolderType; }
            set
            {
                if (_accountHolderType != value)
                {
                    _accountHolderType = value;
                    OnPropertyChanged("AccountHolderType");
                }
            }
        }

        /// <summary>
        /// AccountHolderDate is text, so no date format is enforced.
        /// </summary>
        string _accountHolderDate = string.Empty;
        public string AccountHolderDate
        {
            get { return _accountHolderDate; }
            set
            {
                if (_accountHolderDate != value)
                {
                    _accountHolderDate = value;
                    OnPropertyChanged("AccountHolderDate");
                }
            }
        }
    }
}
