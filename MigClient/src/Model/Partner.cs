/*
 * Describes one recipient of an outgoing document: user and company identifiers, certificate
 * identifier and certificate object, full name, company name and notification e-mail. Every
 * property follows one pattern: the setter compares the new value with the stored one and, only on
 * a difference, stores it and calls OnPropertyChanged with the property's name. Assigning an equal
 * value therefore raises nothing.
 */
using System.Security.Cryptography.X509Certificates;
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Получатель отправляемого документа
    /// </summary>
    public class Partner : ViewModelBase
    {
        /// <summary>
        /// Integer identifiers stay 0 until assigned, so assigning 0 to a fresh object raises no
        /// change notice.
        /// </summary>
        private int _id;
        /// <summary>
        /// ИД пользователя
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
        /// Null until a certificate is assigned.
        /// </summary>
        private X509Certificate2 _x509;
        /// <summary>
        /// Сертификат получателя (для шифрования)
        /// </summary>
        public X509Certificate2 X509
        {
            get { return _x509; }
            set
            {
                // X509Certificate2 has no == overload, so this compares references. A new instance
                // of the same certificate still counts as a change and is stored and announced.
                if (_x509 != value)
                {
                    _x509 = value;
                    OnPropertyChanged("X509");
                }
            }
        }

        /// <summary>
        /// Text fields start as empty strings. Assigning null is treated as a change and leaves the
        /// field null.
        /// </summary>
        private string _fio = string.Empty;
        /// <summary>
        /// ФИО получателя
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
        /// Организация получателя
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
    }
}
