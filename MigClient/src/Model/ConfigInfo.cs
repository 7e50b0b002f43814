/*
 * Keeps the user's settings as notifying properties: credentials, folder names for each format and
 * processing stage, and naming rules. Every setter stores the value and calls OnPropertyChanged
 * with the property's own name only when the value differs, so bound views refresh once per real
 * change. A property renamed without updating its string stops notifying. For formatter
 * serialization, which the Serializable mark enables, the private fields are what is written, so
 * renaming or retyping a field changes the stored form. Folder names come in two shapes: stage
 * folders wrapped in backslashes, and bare format or service names.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Valdeto.Mig.Common;
using Valdeto.Mig.Enums;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Настройки пользователя: папки документов, учётные данные Банка России, правила имён (хранятся в настройках пользователя).
    /// Путь папки собирается как Root + Docs + папка формата + папка контрагента + папка этапа;
    /// имена папок заданы по умолчанию, корневую папку (Root) пользователь выбирает в настройках.
    /// </summary>
    [Serializable]
    public class ConfigInfo : ViewModelBase
    {
        /// <summary>
        /// Starts empty, so unsaved settings carry no login. The setter stores the string exactly
        /// as given; no encoding or check happens in this class.
        /// </summary>
        private string _fcsmLogin = string.Empty;
        /// <summary>
        /// Логин Банка России (зашифрован, Base64)
        /// </summary>
        public string FcsmLogin
        {
            get { return _fcsmLogin; }
            set
            {
                if (_fcsmLogin != value)
                {
                    _fcsmLogin = value;
                    OnPropertyChanged("FcsmLogin");
                }
            }
        }

        /// <summary>
        /// Handled like the login: empty by default and stored unchanged, so any encoding the value
        /// carries is already in the string when it is assigned.
        /// </summary>
        private string _fcsmPassword = string.Empty;
        /// <summary>
        /// Пароль Банка России (зашифрован, Base64)
        /// </summary>
        public string FcsmPassword
        {
            get { return _fcsmPassword; }
            set
            {
                if (_fcsmPassword != value)
                {
                    _fcsmPassword = value;
                    OnPropertyChanged("FcsmPassword");
                }
            }
        }

        /// <summary>
        /// One of two folder settings that start empty, with AutoService. Until the user picks a
        /// root, a path built from it starts with the next part alone: "" + @"\Docs\" gives
        /// "\Docs\".
        /// </summary>
        private string _root = string.Empty;
        /// <summary>
        /// Корневая папка
        /// </summary>
        public string Root
        {
            get { return _root; }
            set
            {
                if (_root != value)
                {
                    _root = value;
                    OnPropertyChanged("Root");
                }
            }
        }

        /// <summary>
        /// Stage and top-level folders like this one carry a backslash on each side, so joining
        /// them as plain strings needs no extra separator: "C:\Mig" + @"\Docs\" gives
        /// "C:\Mig\Docs\".
        /// </summary>
        private string _docs = @"\Docs\";
        /// <summary>
        /// Папка документов
        /// </summary>
        public string Docs
        {
            get { return _docs; }
            set
            {
                if (_docs != value)
                {
                    _docs = value;
                    OnPropertyChanged("Docs");
                }
            }
        }

        /// <summary>
        /// Format and service names like this one have no backslashes, so they join directly onto a
        /// part that ends in one: "C:\Mig\Docs\" + "FCSM" gives "C:\Mig\Docs\FCSM". Whatever is
        /// appended next must supply its own leading backslash, as the stage folders do.
        /// </summary>
        private string _fCSM = "FCSM";
        /// <summary>
        /// Папка Банка России
        /// </summary>
        public string FCSM
        {
            get { return _fCSM; }
            set
            {
                if (_fCSM != value)
                {
                    _fCSM = value;
                    OnPropertyChanged("FCSM");
                }
            }
        }

        private string _inboxSign = @"\InboxSign\";
        /// <summary>
        /// Папка принятых подписанных файлов
        /// </summary>
        public string InboxSign
        {
            get { return _inboxSign; }
            set
            {
                if (_inboxSign != value)
                {
                    _inboxSign = value;
                    OnPropertyChanged("InboxSign");
                }
            }
        }

        /// <summary>
        /// A bare name, like the format folders. Values are not normalized here, so a user-entered
        /// name that contains its own backslashes is kept as typed.
        /// </summary>
        private string _temp = "Temp";
        /// <summary>
        /// Папка временных файлов
        /// </summary>
        public string Temp
        {
            get { return _temp; }
            set
            {
                // String != compares contents ordinally and case-sensitively, so changing "Temp"
                // to "temp" counts as a change and raises the event.
                if (_temp != value)
                {
                    _temp = value;
                    OnPropertyChanged("Temp");
                }
            }
        }

        private string _rKI = "RKI";
        /// <summary>
        /// Папка формата РКИ
        /// </summary>
        public string RKI
        {
            get { return _rKI; }
            set
            {
                if (_rKI != value)
                {
                    _rKI = value;
                    OnPropertyChanged("RKI");
                }
            }
        }

        private string _rND = "RND";
        /// <summary>
        /// Папка формата Регистраторы-НД-ЦД
        /// </summary>
        public string RND
        {
            get { return _rND; }
            set
            {
                if (_rND != value)
                {
                    _rND = value;
                    OnPropertyChanged("RND");
                }
            }
        }

        private string _tRF = "TRF";
        /// <summary>
        /// Папка формата TRF
        /// </summary>
        public string TRF
        {
            get { return _tRF; }
            set
            {
                if (_tRF != value)
                {
                    _tRF = value;
                    OnPropertyChanged("TRF");
                }
            }
        }

        private string _nFD = "NFD";
        /// <summary>
        /// Папка формата НФД
        /// </summary>
        public string NFD
        {
            get { return _nFD; }
            set
            {
                if (_nFD != value)
                {
                    _nFD = value;
                    OnPropertyChanged("NFD");
                }
            }
        }

        /// <summary>
        /// Each format has its own field and default. Changing one of RKI, RND, TRF, NFD, STAR or
        /// STARZenith leaves the others' names as they were.
        /// </summary>
        private string _sTAR = "STAR";
        /// <summary>
        /// Папка формата СТАР
        /// </summary>
        public string STAR
        {
            get { return _sTAR; }
            set
            {
                if (_sTAR != value)
                {
                    _sTAR = value;
                    OnPropertyChanged("STAR");
                }
            }
        }

        private string _sTARZenith = "STARZenith";
        /// <summary>
        /// Папка формата СТАР (Зенит)
        /// </summary>
        public string STARZenith
        {
            get { return _sTARZenith; }
            set
            {
                if (_sTARZenith != value)
                {
                    _sTARZenith = value;
                    OnPropertyChanged("STARZenith");
                }
            }
        }

        private string _sSP = "SSP";
        /// <summary>
        /// Папка судебных приставов
        /// </summary>
        public string SSP
        {
            get { return _sSP; }
            set
            {
                if (_sSP != value)
                {
                    _sSP = value;
                    OnPropertyChanged("SSP");
                }
            }
        }

        private string _iNFO = "INFO";
        /// <summary>
        /// Папка информационных сообщений
        /// </summary>
        public string INFO
        {
            get { return _iNFO; }
            set
            {
                if (_iNFO != value)
                {
                    _iNFO = value;
                    OnPropertyChanged("INFO");
                }
            }
        }

        /// <summary>
        /// The Unwork folders pair with the outbox stages: one for each step that can fail (format
        /// check, signing, encryption, sending). Each has the same backslash-wrapped shape.
        /// </summary>
        private string _unworkFormat = @"\UnworkFormat\";
        /// <summary>
        /// Папка файлов, не прошедших проверку формата
        /// </summary>
        public string UnworkFormat
        {
            get { return _unworkFormat; }
            set
            {
                if (_unworkFormat != value)
                {
                    _unworkFormat = value;
                    OnPropertyChanged("UnworkFormat");
                }
            }
        }

        private string _unworkSign = @"\UnworkSign\";
        /// <summary>
        /// Папка файлов, не прошедших подписание
        /// </summary>
        public string UnworkSign
        {
            get { return _unworkSign; }
            set
            {
                if (_unworkSign != value)
                {
                    _unworkSign = value;
                    OnPropertyChanged("UnworkSign");
                }
            }
        }

        private string _outboxSign = @"\OutboxSign\";
        /// <summary>
        /// Папка подписанных файлов
        /// </summary>
        public string OutboxSign
        {
            get { return _outboxSign; }
            set
            {
                if (_outboxSign != value)
                {
                    _outboxSign = value;
                    OnPropertyChanged("OutboxSign");
                }
            }
        }

        private string _unworkEncrypt = @"\UnworkEncrypt\";
        /// <summary>
        /// Папка файлов, не прошедших шифрование
        /// </summary>
        public string UnworkEncrypt
        {
            get { return _unworkEncrypt; }
            set
            {
                if (_unworkEncrypt != value)
                {
                    _unworkEncrypt = value;
                    OnPropertyChanged("UnworkEncrypt");
                }
            }
        }

        private string _outboxEncrypt = @"\OutboxEncrypt\";
        /// <summary>
        /// Папка зашифрованных файлов
        /// </summary>
        public string OutboxEncrypt
        {
            get { return _outboxEncrypt; }
            set
            {
                if (_outboxEncrypt != value)
                {
                    _outboxEncrypt = value;
                    OnPropertyChanged("OutboxEncrypt");
                }
            }
        }

        private string _unworkOther = @"\UnworkOther\";
        /// <summary>
        /// Папка файлов, не прошедших отправку
        /// </summary>
        public string UnworkOther
        {
            get { return _unworkOther; }
            set
            {
                if (_unworkOther != value)
                {
                    _unworkOther = value;
                    OnPropertyChanged("UnworkOther");
                }
            }
        }

        private string _outboxSend = @"\OutboxSend\";
        /// <summary>
        /// Папка отправленных файлов
        /// </summary>
        public string OutboxSend
        {
            get { return _outboxSend; }
            set
            {
                if (_outboxSend != value)
                {
                    _outboxSend = value;
                    OnPropertyChanged("OutboxSend");
                }
            }
        }

        /// <summary>
        /// Off by default because a bool field starts false. AutoService starts empty to match, and
        /// this class does not check the two against each other.
        /// </summary>
        private bool _isAutoService;
        /// <summary>
        /// Использовать в режиме робота отдельную служебную папку
        /// </summary>
        public bool IsAutoService
        {
            get { return _isAutoService; }
            set
            {
                if (_isAutoService != value)
                {
                    _isAutoService = value;
                    OnPropertyChanged("IsAutoService");
                }
            }
        }

        private string _autoService = string.Empty;
        /// <summary>
        /// Служебная папка режима робота
        /// </summary>
        public string AutoService
        {
            get { return _autoService; }
            set
            {
                if (_autoService != value)
                {
                    _autoService = value;
                    OnPropertyChanged("AutoService");
                }
            }
        }

        /// <summary>
        /// Has the same backslash-wrapped shape as the stage folders, whereas AutoService has no
        /// default at all.
        /// </summary>
        private string _service = @"\Service\";
        /// <summary>
        /// Служебная папка
        /// </summary>
        public string Service
        {
            get { return _service; }
            set
            {
                if (_service != value)
                {
                    _service = value;
                    OnPropertyChanged("Service");
                }
            }
        }

        /// <summary>
        /// Has no initializer, so a new instance starts at whatever codeDirectoryAuthor member has
        /// the value zero, or at plain 0 if no member does.
        /// </summary>
        private codeDirectoryAuthor _user;
        /// <summary>
        /// Правило имени папки участника
        /// </summary>
        public codeDirectoryAuthor User
        {
            get { return _user; }
            set
            {
                if (_user != value)
                {
                    _user = value;
                    OnPropertyChanged("User");
                }
            }
        }

        /// <summary>
        /// Likewise starts at codeFileName's zero value. Enums compare by value in the setter, so
        /// reassigning the current rule raises no event.
        /// </summary>
        private codeFileName _file;
        /// <summary>
        /// Правило имени файла
        /// </summary>
        public codeFileName File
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

        private string _outboxInit = @"\OutboxInit\";
        /// <summary>
        /// Папка исходных файлов для отправки
        /// </summary>
        public string OutboxInit
        {
            get { return _outboxInit; }
            set
            {
                if (_outboxInit != value)
                {
                    _outboxInit = value;
                    OnPropertyChanged("OutboxInit");
                }
            }
        }

        /// <summary>
        /// OptionalField lets formatter deserialization accept stored settings that lack this
        /// field. Such data does not run the field initializer, which is why Paths can come back
        /// null; every reader must check it for null before use.
        /// </summary>
        [OptionalField]
        private Dictionary<string, string> _paths = new Dictionary<string, string>();
        /// <summary>
        /// Папки форматов по этапам, выбранные на вкладках настройки папок: ключ - формат и папка
        /// этапа, как в образце настройки папок (например, "rki/init_out"), значение - путь; в
        /// настройках, сохраненных без этого поля, - null
        /// </summary>
        public Dictionary<string, string> Paths
        {
            get { return _paths; }
            set
            {
                // For the dictionary, != compares references. Assigning a new dictionary with the
                // same entries still raises the event, while adding or changing entries in the
                // current one raises none, so views see edits only after the whole dictionary is
                // reassigned.
                if (_paths != value)
                {
                    _paths = value;
                    OnPropertyChanged("Paths");
                }
            }
        }
    }
}
