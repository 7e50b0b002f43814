/*
 * Holds one entry of the participant and group lists. The same shape serves both a user and a
 * group, told apart by UserGroup; for a group, ID and Name mean the group's identifier and title.
 * Besides identity, certificate and e-mail, it carries three counters of unprocessed items. Every
 * setter compares with the stored value and, only on a difference, stores it and calls
 * OnPropertyChanged with the property's own name.
 */
using System.Security.Cryptography.X509Certificates;
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Участник ЭДО или группа в списках участников и групп
    /// </summary>
    public class UserInfo : ViewModelBase
    {
        /// <summary>
        /// Also used for group identifiers, so an ID value alone does not say whether a user or a
        /// group is meant; read it together with UserGroup.
        /// </summary>
        private int _id;
        /// <summary>
        /// ИД пользователя (для группы - ИД группы)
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

        private int _certID;
        /// <summary>
        /// ИД сертификата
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

        /// <summary>
        /// Null until assigned. The setter compares references, so assigning another instance of
        /// the same certificate is still reported as a change.
        /// </summary>
        private X509Certificate2 _x509;
        /// <summary>
        /// Сертификат пользователя
        /// </summary>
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

        private string _name = string.Empty;
        /// <summary>
        /// ФИО пользователя (для группы - наименование группы)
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

        private string _company = string.Empty;
        /// <summary>
        /// Организация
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
        /// Starts empty, but assigning null counts as a change and leaves the field null, so
        /// readers may see null here.
        /// </summary>
        private string _email = string.Empty;
        /// <summary>
        /// Адрес электронной почты для уведомлений
        /// </summary>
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
        /// Holds the default value of codeUserGroup until assigned; assigning that same value
        /// raises no notice.
        /// </summary>
        private codeUserGroup _userGroup;
        /// <summary>
        /// Пользователь или группа
        /// </summary>
        public codeUserGroup UserGroup
        {
            get { return _userGroup; }
            set
            {
                if (_userGroup != value)
                {
                    _userGroup = value;
                    OnPropertyChanged("UserGroup");
                }
            }
        }

        /// <summary>
        /// The counters are plain stored integers with no range check, so a negative value is
        /// accepted as given.
        /// </summary>
        private int _rawDoc;
        /// <summary>
        /// Количество необработанных документов
        /// </summary>
        public int RawDoc
        {
            get { return _rawDoc; }
            set
            {
                if (_rawDoc != value)
                {
                    _rawDoc = value;
                    OnPropertyChanged("RawDoc");
                }
            }
        }

        private int _rawTech;
        /// <summary>
        /// Количество необработанных технических сообщений
        /// </summary>
        public int RawTech
        {
            get { return _rawTech; }
            set
            {
                if (_rawTech != value)
                {
                    _rawTech = value;
                    OnPropertyChanged("RawTech");
                }
            }
        }

        /// <summary>
        /// Stored independently: setting RawDoc or RawTech does not update this value. For example,
        /// with RawDoc 3 and RawTech 2 it keeps whatever was last assigned until someone explicitly
        /// sets it to 5.
        /// </summary>
        private int _rawDocTech;
        /// <summary>
        /// Количество необработанных документов и технических сообщений
        /// </summary>
        public int RawDocTech
        {
            get { return _rawDocTech; }
            set
            {
                if (_rawDocTech != value)
                {
                    _rawDocTech = value;
                    OnPropertyChanged("RawDocTech");
                }
            }
        }
    }
}
