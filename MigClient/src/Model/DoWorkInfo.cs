/*
 * Bundles the settings for processing one document in the background: the robot flag, the
 * document's direction, and the send and receive parameter sets. Each setter raises
 * PropertyChanged only when the value differs.
 */
using Valdeto.Mig.Common;
using Valdeto.Mig.Enums;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Параметры фоновой обработки документа
    /// </summary>
    public class DoWorkInfo : ViewModelBase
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
        /// Has no initializer, so a new instance reports codeForm's zero value until Form is
        /// assigned.
        /// </summary>
        private codeForm _form;
        /// <summary>
        /// Входящий или исходящий документ
        /// </summary>
        public codeForm Form
        {
            get { return _form; }
            set
            {
                if (_form != value)
                {
                    _form = value;
                    OnPropertyChanged("Form");
                }
            }
        }

        /// <summary>
        /// Holds a reference, and the setter compares references. Changing a field inside the
        /// current DoWorkSendInfo raises nothing here; only assigning another object does. Starts
        /// null until set.
        /// </summary>
        private DoWorkSendInfo _sendInfo;
        /// <summary>
        /// Параметры отправки
        /// </summary>
        public DoWorkSendInfo SendInfo
        {
            get { return _sendInfo; }
            set
            {
                if (_sendInfo != value)
                {
                    _sendInfo = value;
                    OnPropertyChanged("SendInfo");
                }
            }
        }

        private DoWorkReceiveInfo _receiveInfo;
        /// <summary>
        /// Параметры приема
        /// </summary>
        public DoWorkReceiveInfo ReceiveInfo
        {
            get { return _receiveInfo; }
            set
            {
                if (_receiveInfo != value)
                {
                    _receiveInfo = value;
                    OnPropertyChanged("ReceiveInfo");
                }
            }
        }
    }
}
