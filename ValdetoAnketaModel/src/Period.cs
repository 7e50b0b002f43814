/*
 * Holds a reporting period together with the preparer's contact details as bindable properties,
 * with each setter storing and notifying only on a real change. The quarter and year setters also
 * push the new value into shared state reached through Utilites.VarsHelper before notifying, so
 * code reading that state follows the most recent assignment made by any Period instance. Defaults
 * come from field initializers, which bypass the setters.
 */
using System;
using System.ComponentModel;
using Valdeto.Anketa.Common;

namespace Valdeto.Anketa.Model
{
    /// <summary>
    /// Отчетный период
    /// </summary>
    /// <remarks>Таблица: COMMON</remarks>
    public class Period : ViewModelBase
    {
        private int _id;
        /// <summary>
        /// Идентификатор отчетного периода
        /// </summary>
        [Description("")]
        public int ID
        {
            get { return _id; }
            set
            {
                if (_id != value)
                {
                    _id = value;
                    OnPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// Defaults to 1 with no range check, so 0 or 5 would be stored as given. Because the
        /// initializer skips the setter, a new instance does not write its default to VarsHelper.
        /// Assigning 1 to it afterwards is also skipped by the equality check, leaving the shared
        /// value untouched.
        /// </summary>
        private int _quarter=1;
        /// <summary>
        /// Квартал
        /// </summary>
        [Description("")]
        public int quarter
        {
            get { return _quarter; }
            set
            {
                if (_quarter != value)
                {
                    _quarter = value;
                    // Written before OnPropertyChanged, so handlers that read the shared value see
                    // the same quarter as this instance.
                    Utilites.VarsHelper._quarter = value;
                    OnPropertyChanged("quarter");
                }
            }
        }

        /// <summary>
        /// Taken from the local clock each time an instance is constructed, so an object created on
        /// the last day of a year and one created the next morning get different defaults. As with
        /// quarter, this default is not copied to VarsHelper.
        /// </summary>
        private int _year = DateTime.Now.Year;
        /// <summary>
        /// Год
        /// </summary>
        [Description("")]
        public int year
        {
            get { return _year; }
            set
            {
                if (_year != value)
                {
                    _year = value;
                    // When several Period objects exist, whichever one last changes its year
                    // decides the shared value.
                    Utilites.VarsHelper._year = value;
                    OnPropertyChanged("year");
                }
            }
        }

        /// <summary>
        /// A plain string; no date format is enforced, and nothing in this class fills it in.
        /// </summary>
        private string _savedate = string.Empty;
        /// <summary>
        /// Дата сохранения отчетности
        /// </summary>
        [Description("")]
        public string savedate
        {
            get { return _savedate; }
            set
            {
                if (_savedate != value)
                {
                    _savedate = value;
                    OnPropertyChanged("savedate");
                }
            }
        }

        private string _fio = string.Empty;
        /// <summary>
        /// Фамилия, имя, отчество составителя отчетности
        /// </summary>
        [Description("")]
        public string fio
        {
            get { return _fio; }
            set
            {
                if (_fio != value)
                {
                    _fio = value;
                    OnPropertyChanged("fio");
                }
            }
        }

        private string _position = string.Empty;
        /// <summary>
        /// Должность составителя отчетности
        /// </summary>
        [Description("")]
        public string position
        {
            get { return _position; }
            set
            {
                if (_position != value)
                {
                    _position = value;
                    OnPropertyChanged("position");
                }
            }
        }

        private string _phone = string.Empty;
        /// <summary>
        /// Телефон составителя отчетности
        /// </summary>
        [Description("")]
        public string phone
        {
            get { return _phone; }
            set
            {
                if (_phone != value)
                {
                    _phone = value;
                    OnPropertyChanged("phone");
                }
            }
        }

        private string _email = string.Empty;
        /// <summary>
        /// Адрес электронной почты составителя отчетности
        /// </summary>
        [Description("")]
        public string email
        {
            get { return _email; }
            set
            {
                if (_email != value)
                {
                    _email = value;
                    OnPropertyChanged("email");
                }
            }
        }

        private string _addinfo = string.Empty;
        /// <summary>
        /// Дополнительная информация
        /// </summary>
        [Description("")]
        public string addinfo
        {
            get { return _addinfo; }
            set
            {
                if (_addinfo != value)
                {
                    _addinfo = value;
                    OnPropertyChanged("addinfo");
                }
            }
        }

        /// <summary>
        /// A free-form string with no format check; the default is an empty string.
        /// </summary>
        private string _version = string.Empty;
        /// <summary>
        /// Версия
        /// </summary>
        [Description("")]
        public string version
        {
            get { return _version; }
            set
            {
                if (_version != value)
                {
                    _version = value;
                    OnPropertyChanged("version");
                }
            }
        }
    }
}
