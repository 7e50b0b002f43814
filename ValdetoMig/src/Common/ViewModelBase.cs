using System;
using System.ComponentModel;

namespace Valdeto.Mig.Common
{
    /// <summary>
    /// Общая база моделей: извещает привязки об изменении свойства.
    /// Модели передаются по сети в упакованном виде, поэтому событие не сериализуется.
    /// </summary>
    [Serializable]
    public class ViewModelBase : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
