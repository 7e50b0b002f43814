using System;
using System.Data;
using System.Runtime.CompilerServices;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Информация для инициализации работы приложения
    /// </summary>
    [Serializable()]
    public class InitInfo : Valdeto.Mig.Common.ViewModelBase
    {
        /// <summary>
        /// Setters in this class compare with the new value first; for strings this is a value
        /// comparison, and for DataSet and STAR properties a reference comparison.
        /// </summary>
        public string Version
        {
            get { return _version; }
            set
            {
                if (value != _version)
                {
                    _version = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Version");
                }
            }
        }
        private string _version = string.Empty;

        public int CertID
        {
            get { return _certID; }
            set
            {
                if (_certID != value)
                {
                    _certID = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("CertID");
                }
            }
        }
        /// <summary>
        /// Zero marks an ID that has not been assigned yet; the user and company IDs follow the
        /// same rule.
        /// </summary>
        private int _certID = 0;

        public int UserID
        {
            get { return _userID; }
            set
            {
                if (_userID != value)
                {
                    _userID = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("UserID");
                }
            }
        }
        private int _userID = 0;

        public int CompanyID
        {
            get { return _companyID; }
            set
            {
                if (_companyID != value)
                {
                    _companyID = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("CompanyID");
                }
            }
        }
        private int _companyID = 0;

        public string UserFio
        {
            get { return _userFio; }
            set
            {
                if (_userFio != value)
                {
                    _userFio = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("UserFio");
                }
            }
        }
        private string _userFio = string.Empty;

        public string UserCompany
        {
            get { return _userCompany; }
            set
            {
                if (_userCompany != value)
                {
                    _userCompany = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("UserCompany");
                }
            }
        }
        private string _userCompany = string.Empty;

        /// <summary>
        /// This flag is stored only; nothing in this class sets it from the state of a connection.
        /// </summary>
        public bool IsConnect
        {
            get { return _isConnect; }
            set
            {
                if (value != _isConnect)
                {
                    _isConnect = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("IsConnect");
                }
            }
        }
        private bool _isConnect = false;

        public string Extensions
        {
            get { return _extensions; }
            set
            {
                if (value != _extensions)
                {
                    _extensions = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Extensions");
                }
            }
        }
        private string _extensions = string.Empty;

        public string Filters
        {
            get { return _filters; }
            set
            {
                if (value != _filters)
                {
                    _filters = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Filters");
                }
            }
        }
        private string _filters = string.Empty;

        /// <summary>
        /// All feature switches start off, so a feature stays disabled unless the initialisation
        /// data turns it on explicitly.
        /// </summary>
        public bool EnableFcsm
        {
            get { return _enableFcsm; }
            set
            {
                if (_enableFcsm != value)
                {
                    _enableFcsm = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("EnableFcsm");
                }
            }
        }

        private bool _enableFcsm = false;

        public bool EnableNotary
        {
            get { return _enableNotary; }
            set
            {
                if (_enableNotary != value)
                {
                    _enableNotary = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("EnableNotary");
                }
            }
        }

        private bool _enableNotary = false;

        public bool EnableSTAR
        {
            get { return _enableSTAR; }
            set
            {
                if (_enableSTAR != value)
                {
                    _enableSTAR = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("EnableSTAR");
                }
            }
        }
        private bool _enableSTAR = false;

        public bool EnableSSP
        {
            get { return _enableSSP; }
            set
            {
                if (_enableSSP != value)
                {
                    _enableSSP = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("EnableSSP");
                }
            }
        }
        private bool _enableSSP = false;

        /// <summary>
        /// This is a separate flag from EnableSSP, and nothing here ties the two together, so each
        /// must be set on its own.
        /// </summary>
        public bool SelfSSP
        {
            get { return _selfSSP; }
            set
            {
                if (_selfSSP != value)
                {
                    _selfSSP = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("SelfSSP");
                }
            }
        }
        private bool _selfSSP = false;

        public bool EnableFraudCreate
        {
            get { return _enableFraudCreate; }
            set
            {
                if (_enableFraudCreate != value)
                {
                    _enableFraudCreate = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("EnableFraudCreate");
                }
            }
        }
        private bool _enableFraudCreate = false;

        public bool EnableFraudView
        {
            get { return _enableFraudView; }
            set
            {
                if (_enableFraudView != value)
                {
                    _enableFraudView = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("EnableFraudView");
                }
            }
        }
        private bool _enableFraudView = false;

        /// <summary>
        /// A new STAR object is created for every instance, so this is never null unless null is
        /// assigned.
        /// </summary>
        public STAR ReestrStar
        {
            get { return _reestrStar; }
            set
            {
                if (value != _reestrStar)
                {
                    _reestrStar = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("ReestrStar");
                }
            }
        }
        private STAR _reestrStar = new STAR();

        /// <summary>
        /// Each DataSet starts empty rather than null, so readers can enumerate its tables without
        /// a null check.
        /// </summary>
        public DataSet DataSetDocInCount
        {
            get { return _dsDocInCount; }
            // Adding or changing tables or rows in a DataSet raises no notification; only
            // assigning a different DataSet does.
            set
            {
                if (value != _dsDocInCount)
                {
                    _dsDocInCount = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("DataSetDocInCount");
                }
            }
        }
        private DataSet _dsDocInCount = new DataSet();

        public DataSet DataSetDocIn
        {
            get { return _dsDocIn; }
            set
            {
                if (value != _dsDocIn)
                {
                    _dsDocIn = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("DataSetDocIn");
                }
            }
        }
        private DataSet _dsDocIn = new DataSet();

        public DataSet DataSetTechIn
        {
            get { return _dsTechIn; }
            set
            {
                if (value != _dsTechIn)
                {
                    _dsTechIn = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("DataSetTechIn");
                }
            }
        }
        private DataSet _dsTechIn = new DataSet();

        public DataSet DataSetPartnerMIG
        {
            get { return _dsPartnerMIG; }
            set
            {
                if (value != _dsPartnerMIG)
                {
                    _dsPartnerMIG = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("DataSetPartnerMIG");
                }
            }
        }
        private DataSet _dsPartnerMIG = new DataSet();

        public DataSet DataSetGroupMIG
        {
            get { return _dsGroupMIG; }
            set
            {
                if (value != _dsGroupMIG)
                {
                    _dsGroupMIG = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("DataSetGroupMIG");
                }
            }
        }
        private DataSet _dsGroupMIG = new DataSet();

        public DataSet DataSetPartnerSTAR
        {
            get { return _dsPartnerSTAR; }
            set
            {
                if (value != _dsPartnerSTAR)
                {
                    _dsPartnerSTAR = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("DataSetPartnerSTAR");
                }
            }
        }
        private DataSet _dsPartnerSTAR = new DataSet();

        public DataSet DataSetGroupSTAR
        {
            get { return _dsGroupSTAR; }
            set
            {
                if (value != _dsGroupSTAR)
                {
                    _dsGroupSTAR = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("DataSetGroupSTAR");
                }
            }
        }
        private DataSet _dsGroupSTAR = new DataSet();

        public DataSet DataSetPartnerSSP
        {
            get { return _dsPartnerSSP; }
            set
            {
                if (value != _dsPartnerSSP)
                {
                    _dsPartnerSSP = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("DataSetPartnerSSP");
                }
            }
        }
        private DataSet _dsPartnerSSP = new DataSet();

        /// <summary>
        /// An empty string means no error; any other value, including whitespace, is a change that
        /// bound views will display.
        /// </summary>
        public string Error
        {
            get { return _error; }
            set
            {
                if (value != _error)
                {
                    _error = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Error");
                }
            }
        }
        private string _error = string.Empty;

        public InitInfo()
        {
        }
    }
}
