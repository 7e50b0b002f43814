/*
 * Carries a print flag, the document bytes and a number, each setter calling OnPropertyChanged
 * only when the value changes.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    public class PrintInfo : ViewModelBase
    {
        /// <summary>
        /// Print starts false and Doc starts null until assigned.
        /// </summary>
        private bool _print;
        private byte[] _doc;
        public bool Print
        {
            get
            {
                return _print;
            }
            set
            {
                if (_print != value)
                {
                    _print = value;
                    OnPropertyChanged("Print");
                }
            }
        }
        public byte[] Doc
        {
            get
            {
                return _doc;
            }
            set
            {
                // Arrays compare by reference here: a new array with identical bytes still
                // notifies, while changing bytes inside the stored array notifies nothing.
                if (_doc != value)
                {
                    _doc = value;
                    OnPropertyChanged("Doc");
                }
            }
        }
        #region number
        private string _number = string.Empty;
        public string Number
        {
            get
            {
                return _number;
            }
            set
            {
                if (_number != value)
                {
                    _number = value;
                    OnPropertyChanged("Number");
                }
            }
        }
        #endregion
    }
}
