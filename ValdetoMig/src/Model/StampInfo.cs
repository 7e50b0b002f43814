/*
 * Pairs an X509Certificate2 with a time kept as text. The certificate starts null and is compared
 * by reference, so assigning another object for the same certificate still notifies.
 */
using System;
using System.Security.Cryptography.X509Certificates;

using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    [Serializable]
    public class StampInfo : ViewModelBase
    {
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

        private string _dateTime = string.Empty;
        /// <summary>
        /// Inside this class, the simple name DateTime in an expression resolves to this string
        /// property, so the system type has to be written as System.DateTime.
        /// </summary>
        public string DateTime
        {
            get { return _dateTime; }
            set
            {
                if (_dateTime != value)
                {
                    _dateTime = value;
                    OnPropertyChanged("DateTime");
                }
            }
        }
    }
}
