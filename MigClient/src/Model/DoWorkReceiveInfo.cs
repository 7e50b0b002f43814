/*
 * Carries the inputs for receiving one document: its identifier and number, a technical message
 * identifier, and two switches for changing the status and printing. Every property follows one
 * pattern. A private field is returned by the getter. The setter stores a new value and calls the
 * inherited OnPropertyChanged with the property's own name, skipping both when the value is
 * unchanged.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Параметры приема документа
    /// </summary>
    public class DoWorkReceiveInfo : ViewModelBase
    {
        /// <summary>
        /// Starts at 0, and the setter accepts any long, negative values included, since no check
        /// is made.
        /// </summary>
        private long _docID;
        /// <summary>
        /// ИД документа
        /// </summary>
        public long DocID
        {
            get { return _docID; }
            set
            {
                // Guarding on inequality means assigning the value already held raises no
                // notification, so repeated assignment of the same identifier is silent.
                if (_docID != value)
                {
                    _docID = value;
                    OnPropertyChanged("DocID");
                }
            }
        }

        /// <summary>
        /// Initialised empty, but the setter stores null if given null, since null differs from the
        /// held text, so readers cannot assume a non-null number.
        /// </summary>
        private string _number = string.Empty;
        /// <summary>
        /// Номер документа
        /// </summary>
        public string Number
        {
            get { return _number; }
            set
            {
                if (_number != value)
                {
                    _number = value;
                    OnPropertyChanged("Number");
                }
            }
        }

        private int _techID;
        /// <summary>
        /// ИД технического сообщения
        /// </summary>
        public int TechID
        {
            get { return _techID; }
            set
            {
                if (_techID != value)
                {
                    _techID = value;
                    OnPropertyChanged("TechID");
                }
            }
        }

        private bool _statusMustBeChanged;
        /// <summary>
        /// Изменить статус документа
        /// </summary>
        public bool StatusMustBeChanged
        {
            get { return _statusMustBeChanged; }
            set
            {
                if (_statusMustBeChanged != value)
                {
                    _statusMustBeChanged = value;
                    OnPropertyChanged("StatusMustBeChanged");
                }
            }
        }

        private bool _print;
        /// <summary>
        /// Печатать документ
        /// </summary>
        public bool Print
        {
            get { return _print; }
            set
            {
                if (_print != value)
                {
                    _print = value;
                    OnPropertyChanged("Print");
                }
            }
        }
    }
}
