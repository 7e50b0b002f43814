/*
 * Carries the outcome of background processing of a document: a robot-mode flag and a PrintInfo
 * object, each exposed through a setter that calls OnPropertyChanged only when the value changes.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Результат фоновой обработки документа
    /// </summary>
    public class DoWorkResultInfo : ViewModelBase
    {
        private bool _robot;
        /// <summary>
        /// Режим робота
        /// </summary>
        public bool Robot
        {
            get { return _robot; }
            set
            {
                if (_robot != value)
                {
                    _robot = value;
                    OnPropertyChanged("Robot");
                }
            }
        }

        /// <summary>
        /// Null until assigned; changes made inside the referenced PrintInfo do not pass through
        /// this setter and raise nothing here.
        /// </summary>
        private PrintInfo _printInfo;
        /// <summary>
        /// Документ для печати
        /// </summary>
        public PrintInfo PrintInfo
        {
            get { return _printInfo; }
            set
            {
                if (_printInfo != value)
                {
                    _printInfo = value;
                    OnPropertyChanged("PrintInfo");
                }
            }
        }
    }
}
