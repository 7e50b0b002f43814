using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Информация о подпись клиента
    /// </summary>
    [Serializable()]
    public class ClientInfo : Valdeto.Mig.Common.ViewModelBase
    {
        /// <summary>
        /// The setter raises the notification only when the value actually changes, so assigning
        /// the same ID again leaves bound views untouched.
        /// </summary>
        public int ID
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("ID");
                }
            }
        }
        private int _id;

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
        private int _certID;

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
        private int _companyID;

        public bool BlockCompany
        {
            get { return _blockCompany; }
            set
            {
                if (_blockCompany != value)
                {
                    _blockCompany = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("BlockCompany");
                }
            }
        }
        private bool _blockCompany;

        public bool BlockUser
        {
            get { return _blockUser; }
            set
            {
                if (_blockUser != value)
                {
                    _blockUser = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("BlockUser");
                }
            }
        }
        private bool _blockUser;

        public bool BlockCert
        {
            get { return _blockCert; }
            set
            {
                if (_blockCert != value)
                {
                    _blockCert = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("BlockCert");
                }
            }
        }
        private bool _blockCert;

        /// <summary>
        /// Equality here is by reference, so assigning a different object that holds the same
        /// certificate still raises a change notification.
        /// </summary>
        public X509Certificate2 CertX509
        {
            get { return _certX509; }
            set
            {
                if (this._certX509 != value)
                {
                    this._certX509 = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("CertX509");
                }
            }
        }
        private X509Certificate2 _certX509;

        /// <summary>
        /// This flag is only stored; nothing in this class derives it from CertStatus, CertExpired
        /// or the blocking flags, so whoever sets those must keep it consistent.
        /// </summary>
        public bool CertValid
        {
            get { return _certValid; }
            set
            {
                if (_certValid != value)
                {
                    _certValid = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("CertValid");
                }
            }
        }
        private bool _certValid;

        /// <summary>
        /// A new instance starts as Unknown rather than the enum's default member, so a client
        /// counts as unchecked until a status is assigned.
        /// </summary>
        public Valdeto.Mig.Enums.codeOCSP CertStatus
        {
            get { return _certStatus; }
            set
            {
                if (_certStatus != value)
                {
                    _certStatus = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("CertStatus");
                }
            }
        }
        /// <summary>
        /// Initialised explicitly so that zero, the enum's default, is never read as a real check
        /// result.
        /// </summary>
        private Valdeto.Mig.Enums.codeOCSP _certStatus = Valdeto.Mig.Enums.codeOCSP.Unknown;

        public DateTime CertExpired
        {
            get { return _certExpired; }
            set
            {
                if (_certExpired != value)
                {
                    _certExpired = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("CertExpired");
                }
            }
        }
        /// <summary>
        /// This defaults to the moment of construction in UTC, so a freshly created object looks as
        /// if it expires now until the real date is set.
        /// </summary>
        private DateTime _certExpired = DateTime.UtcNow;

        public DateTime CertLast
        {
            get { return _certLast; }
            set
            {
                if (_certLast != value)
                {
                    _certLast = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("CertLast");
                }
            }
        }
        /// <summary>
        /// This starts one day before construction in UTC, so a new object reads as last checked a
        /// day ago, which any staleness test comparing against a one-day window will treat as due.
        /// </summary>
        private DateTime _certLast = DateTime.UtcNow.AddDays(-1);

        public string Fio
        {
            get { return _fio; }
            set
            {
                if (_fio != value)
                {
                    _fio = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Fio");
                }
            }
        }
        private string _fio = string.Empty;

        public string Company
        {
            get { return _company; }
            set
            {
                if (_company != value)
                {
                    _company = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Company");
                }
            }
        }
        private string _company = string.Empty;

        public string NoticeEmail
        {
            get { return _noticeEmail; }
            set
            {
                if (_noticeEmail != value)
                {
                    _noticeEmail = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("NoticeEmail");
                }
            }
        }
        private string _noticeEmail = string.Empty;

        /// <summary>
        /// The sessions are keyed by Guid, so adding a second entry with the same key through Add
        /// throws, while the indexer replaces the existing one.
        /// </summary>
        public Dictionary<Guid, SessionInfo> Session
        {
            get { return _session; }
            // Changing the contents of the dictionary raises no notification; only replacing the
            // whole dictionary does.
            set
            {
                if (this._session != value)
                {
                    this._session = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Session");
                }
            }
        }
        private Dictionary<Guid, SessionInfo> _session = new Dictionary<Guid, SessionInfo>();

        public DateTime LastSession
        {
            get { return _lastSession; }
            set
            {
                if (_lastSession != value)
                {
                    _lastSession = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("LastSession");
                }
            }
        }
        /// <summary>
        /// Unlike the certificate dates this one uses local time, so comparing it with CertExpired
        /// or CertLast mixes local time and UTC.
        /// </summary>
        private DateTime _lastSession = DateTime.Now;

        public bool CertActual
        {
            get { return _certActual; }
            set
            {
                if (_certActual != value)
                {
                    _certActual = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("CertActual");
                }
            }
        }
        /// <summary>
        /// New clients start as actual; the flag must be cleared explicitly.
        /// </summary>
        private bool _certActual = true;

        public ClientInfo()
        {
        }
    }
}
