/*
 * Gathers the text pieces for a notice about a document: group flag, sender, receiver, recipient
 * email, document name, date and number, section in full and short form, and status. Every value,
 * the date and the group flag included, is a string. Formatting therefore happens before
 * assignment, and the text is stored exactly as given. Each setter passes its own property name to
 * OnPropertyChanged, and only when the new text differs ordinally from the old.
 */
using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Сведения о документе для текста уведомления
    /// </summary>
    public class NoticeDocInfo : ViewModelBase
    {
        /// <summary>
        /// Holds the yes/no answer as text rather than a bool, so any string is accepted and none
        /// is checked here.
        /// </summary>
        private string _group = string.Empty;
        /// <summary>
        /// Отправка группе (да/нет)
        /// </summary>
        public string Group
        {
            get { return _group; }
            set
            {
                // Null is stored if assigned, because null differs from the initial empty string.
                if (_group != value)
                {
                    _group = value;
                    OnPropertyChanged("Group");
                }
            }
        }

        private string _sender = string.Empty;
        /// <summary>
        /// Отправитель
        /// </summary>
        public string Sender
        {
            get { return _sender; }
            set
            {
                if (_sender != value)
                {
                    _sender = value;
                    OnPropertyChanged("Sender");
                }
            }
        }

        private string _receiver = string.Empty;
        /// <summary>
        /// Получатель
        /// </summary>
        public string Receiver
        {
            get { return _receiver; }
            set
            {
                if (_receiver != value)
                {
                    _receiver = value;
                    OnPropertyChanged("Receiver");
                }
            }
        }

        /// <summary>
        /// Stored without any format check; an empty or null address is kept as it is.
        /// </summary>
        private string _email = string.Empty;
        /// <summary>
        /// Адрес электронной почты получателя
        /// </summary>
        public string Email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("Email");
                }
            }
        }

        private string _nameDoc = string.Empty;
        /// <summary>
        /// Название документа
        /// </summary>
        public string NameDoc
        {
            get { return _nameDoc; }
            set
            {
                if (_nameDoc != value)
                {
                    _nameDoc = value;
                    OnPropertyChanged("NameDoc");
                }
            }
        }

        /// <summary>
        /// A preformatted string rather than a DateTime, so the format and culture are whatever the
        /// caller used to build it.
        /// </summary>
        private string _dateDoc = string.Empty;
        /// <summary>
        /// Дата создания документа
        /// </summary>
        public string DateDoc
        {
            get { return _dateDoc; }
            set
            {
                if (_dateDoc != value)
                {
                    _dateDoc = value;
                    OnPropertyChanged("DateDoc");
                }
            }
        }

        private string _numberDoc = string.Empty;
        /// <summary>
        /// Номер документа
        /// </summary>
        public string NumberDoc
        {
            get { return _numberDoc; }
            set
            {
                if (_numberDoc != value)
                {
                    _numberDoc = value;
                    OnPropertyChanged("NumberDoc");
                }
            }
        }

        /// <summary>
        /// Type and TypeShort are separate fields; setting one does not fill in the other.
        /// </summary>
        private string _type = string.Empty;
        /// <summary>
        /// Раздел
        /// </summary>
        public string Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    _type = value;
                    OnPropertyChanged("Type");
                }
            }
        }

        private string _typeShort = string.Empty;
        /// <summary>
        /// Раздел (кратко)
        /// </summary>
        public string TypeShort
        {
            get { return _typeShort; }
            set
            {
                if (_typeShort != value)
                {
                    _typeShort = value;
                    OnPropertyChanged("TypeShort");
                }
            }
        }

        /// <summary>
        /// Plain text, unlike the codeStatus value in DocInfo; nothing here converts between the
        /// two.
        /// </summary>
        private string _status = string.Empty;
        /// <summary>
        /// Статус документа
        /// </summary>
        public string Status
        {
            get { return _status; }
            set
            {
                if (_status != value)
                {
                    _status = value;
                    OnPropertyChanged("Status");
                }
            }
        }
    }
}
