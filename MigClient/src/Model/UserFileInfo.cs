using Valdeto.Mig.Common;
using Valdeto.Mig.Enums;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Поля, описывающие информацию о файле из списка самостоятельно созданных файлов из Ассистента
    /// </summary>
    public class UserFileInfo : ViewModelBase
    {
        string _file = string.Empty;
        /// <summary>
        /// Полный путь к файлу
        /// </summary>
        public string File
        {
            get { return _file; }
            set
            {
                if (_file != value)
                {
                    _file = value;
                    OnPropertyChanged("File");
                }
            }
        }

        /// <summary>
        /// Partner and Group start as empty UserInfo objects so bindings to their members do not
        /// hit null on a new instance.
        /// </summary>
        private UserInfo _partner=new UserInfo();
        /// <summary>
        /// Контрагент
        /// </summary>
        public UserInfo Partner
        {
            get { return _partner; }
            set
            {
                // For UserInfo, != compares references unless that type overloads it, so assigning
                // a different object with the same data still raises the notification.
                if (_partner != value)
                {
                    _partner = value;
                    OnPropertyChanged("Partner");
                }
            }
        }

        private UserInfo _group=new UserInfo();
        /// <summary>
        /// Группа
        /// </summary>
        public UserInfo Group
        {
            get { return _group; }
            set
            {
                if (_group != value)
                {
                    _group = value;
                    OnPropertyChanged("Group");
                }
            }
        }

        private codeFormat _format;
        /// <summary>
        /// Формат файла
        /// </summary>
        public codeFormat Format
        {
            get { return _format; }
            set
            {
                if (_format != value)
                {
                    _format = value;
                    OnPropertyChanged("Format");
                }
            }
        }

        /// <summary>
        /// ThemeValdeto is the message subject chosen for the file; like Format, it starts at the
        /// enum's default value.
        /// </summary>
        private codeThemeValdeto _themeValdeto;
        /// <summary>
        /// Тема письма
        /// </summary>
        public codeThemeValdeto ThemeValdeto
        {
            get { return _themeValdeto; }
            set
            {
                if (_themeValdeto != value)
                {
                    _themeValdeto = value;
                    OnPropertyChanged("ThemeValdeto");
                }
            }
        }
        
    }
}
