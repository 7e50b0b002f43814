using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Информация о сессиях
    /// </summary>
    [Serializable()]
    public class ClientSessionInfo : Valdeto.Mig.Common.ViewModelBase
    {
        /// <summary>
        /// The setter compares strings by value, so assigning an equal string raises no
        /// notification.
        /// </summary>
        public string SerialNumber
        {
            get { return _serialNumber; }
            set
            {
                if (_serialNumber != value)
                {
                    _serialNumber = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("SerialNumber");
                }
            }
        }
        private string _serialNumber = string.Empty;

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

        /// <summary>
        /// Adding to or removing from this list raises no notification; bound views refresh only
        /// when a new list is assigned.
        /// </summary>
        public List<SessionInfo> Session
        {
            get { return _session; }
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
        private List<SessionInfo> _session = new List<SessionInfo>();
    }
}
