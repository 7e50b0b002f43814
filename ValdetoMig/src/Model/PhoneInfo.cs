using System;
using System.Runtime.CompilerServices;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Информация о телефонах
    /// </summary>
    [Serializable()]
    public class PhoneInfo : Valdeto.Mig.Common.ViewModelBase
    {
        /// <summary>
        /// Both values are stored as strings without validation, so any formatting rules must be
        /// enforced by the caller.
        /// </summary>
        public string Phone
        {
            get { return _phone; }
            set
            {
                if (_phone != value)
                {
                    _phone = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Phone");
                }
            }
        }
        private string _phone = string.Empty;

        public string PhoneID
        {
            get { return _phoneID; }
            set
            {
                if (_phoneID != value)
                {
                    _phoneID = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("PhoneID");
                }
            }
        }
        private string _phoneID = string.Empty;
    }
}
