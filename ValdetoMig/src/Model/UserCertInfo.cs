/*
 * Change-notifying view model for a user certificate record. It holds numeric identifiers, name
 * and company details, location and e-mail, a set of boolean flags, the certificate itself with
 * text forms of its serial number, thumbprint, content and extensions, and an optional validity
 * window. Setters store and notify only when the value differs: strings compare by content, bools,
 * ints and nullable dates by value, and the certificate by reference. Defaults are false, 0, an
 * empty string or null, so an unfilled record has every flag false and no dates. The certificate's
 * text fields are filled independently of X509, and nothing here derives them from it.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using Valdeto.Mig.Common;


namespace Valdeto.Mig.Model
{
    [Serializable]
    public class UserCertInfo : ViewModelBase
    {
        /// <summary>
        /// Mig is a plain flag with no link to any other member of this class.
        /// </summary>
        private bool _mig = false;
        public bool Mig
        {
            get { return _mig; }
            set
            {
                if (_mig != value)
                {
                    _mig = value;
                    OnPropertyChanged("Mig");
                }
            }
        }

        /// <summary>
        /// ID, CertID and CompanyID all start at 0 and stay there until each is set. Nothing here
        /// stops two records from sharing a value.
        /// </summary>
        private int _id = 0;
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

        private int _certID = 0;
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

        private int _companyID = 0;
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
        /// Name, Company and CompanyFull are separate strings, and CompanyFull is not built from
        /// Company.
        /// </summary>
        private string _name = string.Empty;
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

        private string _company = string.Empty;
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

        private string _companyFull = string.Empty;
        public string CompanyFull
        {
            get { return _companyFull; }
            set
            {
                if (_companyFull != value)
                {
                    _companyFull = value;
                    OnPropertyChanged("CompanyFull");
                }
            }
        }

        /// <summary>
        /// City and Region are independent, with no pairing or lookup done here.
        /// </summary>
        private string _city = string.Empty;
        public string City
        {
            get { return _city; }
            set
            {
                if (_city != value)
                {
                    _city = value;
                    OnPropertyChanged("City");
                }
            }
        }

        private string _region = string.Empty;
        public string Region
        {
            get { return _region; }
            set
            {
                if (_region != value)
                {
                    _region = value;
                    OnPropertyChanged("Region");
                }
            }
        }

        private string _email = string.Empty;
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }

        /// <summary>
        /// IsSSPCompany and IsSSPCert are separate flags, and setting one leaves the other
        /// unchanged.
        /// </summary>
        private bool _isSSPCompany = false;
        public bool IsSSPCompany
        {
            get { return _isSSPCompany; }
            set
            {
                if (_isSSPCompany != value)
                {
                    _isSSPCompany = value;
                    OnPropertyChanged("IsSSPCompany");
                }
            }
        }

        /// <summary>
        /// IsVALDETO, IsFcsm and IsNotary are independent booleans, so this class allows any number
        /// of them to be true at once.
        /// </summary>
        private bool _isVALDETO = false;
        public bool IsVALDETO
        {
            get { return _isVALDETO; }
            set
            {
                if (_isVALDETO != value)
                {
                    _isVALDETO = value;
                    OnPropertyChanged("IsVALDETO");
                }
            }
        }

        /// <summary>
        /// IsActive is stored as given and is not computed from DateStartUTC or DateEndUTC.
        /// </summary>
        private bool _isActive = false;
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    OnPropertyChanged("IsActive");
                }
            }
        }

        /// <summary>
        /// SerialNumber and ThumbPrint are text copies. Assigning or clearing X509 leaves them as
        /// they were.
        /// </summary>
        private string _serialNumber = string.Empty;
        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    OnPropertyChanged("SerialNumber");
                }
            }
        }

        private string _thumbPrint = string.Empty;
        public string ThumbPrint
        {
            get { return _thumbPrint; }
            set
            {
                if (_thumbPrint != value)
                {
                    _thumbPrint = value;
                    OnPropertyChanged("ThumbPrint");
                }
            }
        }

        /// <summary>
        /// Compared by reference, so assigning a different X509Certificate2 object for the same
        /// certificate still raises a notification.
        /// </summary>
        private X509Certificate2 _x509;
        public X509Certificate2 X509
        {
            get { return _x509; }
            set
            {
                if (_x509 != value)
                {
                    _x509 = value;
                    OnPropertyChanged("X509");
                }
            }
        }

        /// <summary>
        /// X509Content and X509Extensions hold text supplied by the caller, and their format is not
        /// checked here.
        /// </summary>
        private string _x509Content = string.Empty;
        public string X509Content
        {
            get { return _x509Content; }
            set
            {
                if (_x509Content != value)
                {
                    _x509Content = value;
                    OnPropertyChanged("X509Content");
                }
            }
        }

        private string _x509Extensions = string.Empty;
        public string X509Extensions
        {
            get { return _x509Extensions; }
            set
            {
                if (_x509Extensions != value)
                {
                    _x509Extensions = value;
                    OnPropertyChanged("X509Extensions");
                }
            }
        }

        /// <summary>
        /// Nullable comparison: null to null is equal and stays silent, while null to a value, or a
        /// value back to null, notifies. The setter does no UTC conversion and keeps the Kind
        /// passed in.
        /// </summary>
        private DateTime? _dateStartUTC = null;
        public DateTime? DateStartUTC
        {
            get { return _dateStartUTC; }
            set
            {
                if (_dateStartUTC != value)
                {
                    _dateStartUTC = value;
                    OnPropertyChanged("DateStartUTC");
                }
            }
        }

        /// <summary>
        /// DateEndUTC follows the same rules, and nothing checks that it falls after DateStartUTC.
        /// </summary>
        private DateTime? _dateEndUTC = null;
        public DateTime? DateEndUTC
        {
            get { return _dateEndUTC; }
            set
            {
                if (_dateEndUTC != value)
                {
                    _dateEndUTC = value;
                    OnPropertyChanged("DateEndUTC");
                }
            }
        }

        private bool _isFcsm = false;
        public bool IsFcsm
        {
            get { return _isFcsm; }
            set
            {
                if (_isFcsm != value)
                {
                    _isFcsm = value;
                    OnPropertyChanged("IsFcsm");
                }
            }
        }

        private bool _isNotary = false;
        public bool IsNotary
        {
            get { return _isNotary; }
            set
            {
                if (_isNotary != value)
                {
                    _isNotary = value;
                    OnPropertyChanged("IsNotary");
                }
            }
        }

        private bool _isSSPCert = false;
        public bool IsSSPCert
        {
            get { return _isSSPCert; }
            set
            {
                if (_isSSPCert != value)
                {
                    _isSSPCert = value;
                    OnPropertyChanged("IsSSPCert");
                }
            }
        }

        /// <summary>
        /// Ogrn is text, so leading zeros survive, and no length or check digit is enforced.
        /// </summary>
        private string _ogrn = string.Empty;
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
        /// IsCheck starts false and changes only through its setter.
        /// </summary>
        private bool _isCheck = false;
        public bool IsCheck
        {
            get { return _isCheck; }
            set
            {
                if (_isCheck != value)
                {
                    _isCheck = value;
                    OnPropertyChanged("IsCheck");
                }
            }
        }
    }
}
