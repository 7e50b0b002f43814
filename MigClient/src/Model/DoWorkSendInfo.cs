/*
 * Gathers what is needed to send one file: display name, file name, full path, creation date, hash
 * text, the recipient list, the group, section and form, four format codes, the user-or-group
 * choice and the message theme. Nothing is computed here. The hash, date and path are kept exactly
 * as callers set them, and nothing ties them to each other or to a file on disk. Each setter
 * stores the value and calls OnPropertyChanged with a literal equal to the property name, and only
 * when the value differs.
 */
using System;
using System.Collections.Generic;
using Valdeto.Mig.Common;
using Valdeto.Mig.Enums;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Параметры отправки документа
    /// </summary>
    public class DoWorkSendInfo : ViewModelBase
    {
        private string _name = string.Empty;
        /// <summary>
        /// Наименование документа
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        /// <summary>
        /// File and FileFullPath are separate fields; setting one does not update the other, so
        /// keeping them in step is left to the caller.
        /// </summary>
        private string _file = string.Empty;
        /// <summary>
        /// Имя файла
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
        /// Holds the DateTime default, DateTime.MinValue, until assigned.
        /// </summary>
        private DateTime _fileDate;
        /// <summary>
        /// Дата создания файла
        /// </summary>
        public DateTime FileDate
        {
            get { return _fileDate; }
            set
            {
                // DateTime equality compares ticks only, so assigning the same moment with a
                // different DateTimeKind counts as no change and the old Kind is kept.
                if (_fileDate != value)
                {
                    _fileDate = value;
                    OnPropertyChanged("FileDate");
                }
            }
        }

        /// <summary>
        /// The setter neither computes nor checks the hash's format or length. Comparison is
        /// ordinal through string !=, so the same digits in different letter case count as a
        /// change.
        /// </summary>
        private string _sha256 = string.Empty;
        /// <summary>
        /// Хэш SHA-256 файла
        /// </summary>
        public string Sha256
        {
            get { return _sha256; }
            set
            {
                if (_sha256 != value)
                {
                    _sha256 = value;
                    OnPropertyChanged("Sha256");
                }
            }
        }

        private string _fileFullPath = string.Empty;
        /// <summary>
        /// Полный путь к файлу
        /// </summary>
        public string FileFullPath
        {
            get { return _fileFullPath; }
            set
            {
                if (_fileFullPath != value)
                {
                    _fileFullPath = value;
                    OnPropertyChanged("FileFullPath");
                }
            }
        }

        /// <summary>
        /// Null until assigned, not an empty list.
        /// </summary>
        private List<Partner> _listPartner;
        /// <summary>
        /// Получатели
        /// </summary>
        public List<Partner> ListPartner
        {
            get { return _listPartner; }
            set
            {
                // List<Partner> compares by reference here, so adding or removing partners in the
                // existing list raises no notification; only assigning a different list instance
                // does.
                if (_listPartner != value)
                {
                    _listPartner = value;
                    OnPropertyChanged("ListPartner");
                }
            }
        }

        /// <summary>
        /// GroupID and Group are independent: changing one leaves the other as it was.
        /// </summary>
        private int _groupID;
        /// <summary>
        /// ИД группы
        /// </summary>
        public int GroupID
        {
            get { return _groupID; }
            set
            {
                if (_groupID != value)
                {
                    _groupID = value;
                    OnPropertyChanged("GroupID");
                }
            }
        }

        private string _group = string.Empty;
        /// <summary>
        /// Наименование группы
        /// </summary>
        public string Group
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

        /// <summary>
        /// This and the other enum-typed fields below start at the enum's zero value until
        /// assigned. Their setters accept any value of the underlying type, including ones with no
        /// named member.
        /// </summary>
        private codeMode _mode;
        /// <summary>
        /// Раздел
        /// </summary>
        public codeMode Mode
        {
            get { return _mode; }
            set
            {
                if (_mode != value)
                {
                    _mode = value;
                    OnPropertyChanged("Mode");
                }
            }
        }

        private int _formID;
        /// <summary>
        /// ИД формы
        /// </summary>
        public int FormID
        {
            get { return _formID; }
            set
            {
                if (_formID != value)
                {
                    _formID = value;
                    OnPropertyChanged("FormID");
                }
            }
        }

        /// <summary>
        /// All four format codes are kept independently of Mode and of each other; nothing in this
        /// class reads them or chooses between them.
        /// </summary>
        private codeFormatMIG _formatMIG;
        /// <summary>
        /// Формат МИГ
        /// </summary>
        public codeFormatMIG FormatMIG
        {
            get { return _formatMIG; }
            set
            {
                if (_formatMIG != value)
                {
                    _formatMIG = value;
                    OnPropertyChanged("FormatMIG");
                }
            }
        }

        private codeFormatSTAR _formatSTAR;
        /// <summary>
        /// Формат СТАР
        /// </summary>
        public codeFormatSTAR FormatSTAR
        {
            get { return _formatSTAR; }
            set
            {
                if (_formatSTAR != value)
                {
                    _formatSTAR = value;
                    OnPropertyChanged("FormatSTAR");
                }
            }
        }

        private codeFormatSSP _formatSSP;
        /// <summary>
        /// Формат ССП
        /// </summary>
        public codeFormatSSP FormatSSP
        {
            get { return _formatSSP; }
            set
            {
                if (_formatSSP != value)
                {
                    _formatSSP = value;
                    OnPropertyChanged("FormatSSP");
                }
            }
        }

        private codeFormatINFO _formatINFO;
        /// <summary>
        /// Формат ИНФО
        /// </summary>
        public codeFormatINFO FormatINFO
        {
            get { return _formatINFO; }
            set
            {
                if (_formatINFO != value)
                {
                    _formatINFO = value;
                    OnPropertyChanged("FormatINFO");
                }
            }
        }

        private codeSenderGroup _senderGroup;
        /// <summary>
        /// Отправка пользователю или группе
        /// </summary>
        public codeSenderGroup SenderGroup
        {
            get { return _senderGroup; }
            set
            {
                if (_senderGroup != value)
                {
                    _senderGroup = value;
                    OnPropertyChanged("SenderGroup");
                }
            }
        }

        private codeThemeValdeto _themeValdeto;
        /// <summary>
        /// Тема сообщения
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
