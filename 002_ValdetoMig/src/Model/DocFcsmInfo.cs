using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Пакет, отправленный в Банк России
    /// </summary>
    public class DocFcsmInfo : ViewModelBase
    {
        private int _iD;
        /// <summary>
        /// ИД пакета
        /// </summary>
        public int ID
        {
            get { return _iD; }
            set
            {
                if (_iD != value)
                {
                    _iD = value;
                    OnPropertyChanged("ID");
                }
            }
        }
    }
}
