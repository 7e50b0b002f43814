/*
 * Holds one check setting: a codeSendReceive mode, a codeVerify value and a visibility flag, each
 * setter calling OnPropertyChanged only when the value changes.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Параметры проверки для документов из папок работы (UnworkFolders) и папок
    /// по умолчанию (InitFolders) для каждой из папок.
    /// </summary>
    public class SetVerifyInfo : ViewModelBase
    {
        #region Mode
        /// <summary>
        /// Mode starts as OutboxFormat, so assigning OutboxFormat to a new instance makes no call.
        /// </summary>
        private Valdeto.Mig.Enums.codeSendReceive _mode = Valdeto.Mig.Enums.codeSendReceive.OutboxFormat;
        public Valdeto.Mig.Enums.codeSendReceive Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                    OnPropertyChanged("Mode");
                }
            }
        }
        #endregion
        #region Verify
        /// <summary>
        /// Verify has no initializer and starts as the codeVerify member whose value is 0, or the
        /// bare 0 if no member has it.
        /// </summary>
        private Valdeto.Mig.Enums.codeVerify _verify;
        public Valdeto.Mig.Enums.codeVerify Verify
        {
            get
            {
                return _verify;
            }
            set
            {
                if (_verify != value)
                {
                    _verify = value;
                    OnPropertyChanged("Verify");
                }
            }
        }
        #endregion
        #region Visible
        /// <summary>
        /// Visible starts false.
        /// </summary>
        private bool _visible;
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                if (_visible != value)
                {
                    _visible = value;
                    OnPropertyChanged("Visible");
                }
            }
        }
        #endregion
    }
}
