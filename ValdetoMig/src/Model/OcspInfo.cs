using System;
using System.Runtime.CompilerServices;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Информация о проверках клиенские подписей
    /// </summary>
    [Serializable()]
    public class OcspInfo : Valdeto.Mig.Common.ViewModelBase
    {
        /// <summary>
        /// These counters hold per-status tallies from a run of certificate checks; none is derived
        /// from the others, so their sum is only as consistent as the code that fills them in.
        /// </summary>
        public int Good
        {
            get { return _good; }
            set
            {
                if (_good != value)
                {
                    _good = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Good");
                }
            }
        }
        private int _good;

        public int Expired
        {
            get { return _expired; }
            set
            {
                if (_expired != value)
                {
                    _expired = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Expired");
                }
            }
        }
        private int _expired;

        public int Revoked
        {
            get { return _revoked; }
            set
            {
                if (_revoked != value)
                {
                    _revoked = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Revoked");
                }
            }
        }
        private int _revoked;

        public int Unknown
        {
            get { return _unknown; }
            set
            {
                if (_unknown != value)
                {
                    _unknown = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Unknown");
                }
            }
        }
        private int _unknown;

        /// <summary>
        /// This defaults to local construction time, not UTC, so comparing it with the UTC
        /// certificate dates in ClientInfo needs a conversion.
        /// </summary>
        public DateTime TimeRun
        {
            get { return _timeRun; }
            set
            {
                if (_timeRun != value)
                {
                    _timeRun = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("TimeRun");
                }
            }
        }
        private DateTime _timeRun = DateTime.Now;

        /// <summary>
        /// This counter sits beside the status counters and is filled in separately from them.
        /// </summary>
        public int Noactual
        {
            get { return _noactual; }
            set
            {
                if (_noactual != value)
                {
                    _noactual = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("Noactual");
                }
            }
        }
        private int _noactual;
    }
}
