using System;
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Результат операции сервера: данные и текст ошибки (передаётся с сервера)
    /// </summary>
    [Serializable]
    public class ByteInfo : ViewModelBase
    {
        private string _error = string.Empty;
        /// <summary>
        /// Текст ошибки (пусто - ошибок нет)
        /// </summary>
        public string Error
        {
            get { return _error; }
            set
            {
                if (_error != value)
                {
                    _error = value;
                    OnPropertyChanged("Error");
                }
            }
        }

        private byte[] _result;
        /// <summary>
        /// Данные
        /// </summary>
        public byte[] Result
        {
            get { return _result; }
            set
            {
                if (_result != value)
                {
                    _result = value;
                    OnPropertyChanged("Result");
                }
            }
        }
    }
}
