using System;
using System.Runtime.CompilerServices;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Информация регистрационных данных документа
    /// </summary>
    [Serializable()]
    public class RegDataInfo : Valdeto.Mig.Common.ViewModelBase
    {
        public string RegTypeID
        {
            get { return _regTypeID; }
            set
            {
                if (_regTypeID != value)
                {
                    _regTypeID = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("RegTypeID");
                }
            }
        }
        private string _regTypeID = string.Empty;

        public string RegType
        {
            get { return _regType; }
            set
            {
                if (_regType != value)
                {
                    _regType = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("RegType");
                }
            }
        }
        private string _regType = string.Empty;

        public string RegNumber
        {
            get { return _regNumber; }
            set
            {
                if (_regNumber != value)
                {
                    _regNumber = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("RegNumber");
                }
            }
        }
        private string _regNumber = string.Empty;

        public string RegSeries
        {
            get { return _regSeries; }
            set
            {
                if (_regSeries != value)
                {
                    _regSeries = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("RegSeries");
                }
            }
        }
        private string _regSeries = string.Empty;

        /// <summary>
        /// The date is stored as text, so sorting or comparing it follows string order rather than
        /// date order unless it is parsed first.
        /// </summary>
        public string RegDate
        {
            get { return _regDate; }
            set
            {
                if (_regDate != value)
                {
                    _regDate = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("RegDate");
                }
            }
        }
        private string _regDate = string.Empty;

        public string RegOrgan
        {
            get { return _regOrgan; }
            set
            {
                if (_regOrgan != value)
                {
                    _regOrgan = value;
                    // Сигнализирует на то, что изменилось такое-то свойство, для его обновления в представлениях
                    OnPropertyChanged("RegOrgan");
                }
            }
        }
        private string _regOrgan = string.Empty;
    }
}
