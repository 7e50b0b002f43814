/*
 * Holds one insurance contract record as a set of bindable properties. Each setter compares the
 * incoming value with its backing field and, only when they differ, stores it and then calls
 * OnPropertyChanged from ViewModelBase with the property name as a string literal. Text fields
 * start as string.Empty and numeric ones at zero, so a fresh instance reads as blank rather than
 * null. No setter validates, converts or cross-checks values: dates, codes and flags are kept
 * exactly as given.
 */
using System.ComponentModel;
using Valdeto.Anketa.Common;

namespace Valdeto.Anketa.Model
{
	 /// <summary>
    /// Данные о страховке
    /// </summary>  
	public class Insur : ViewModelBase
	{
        /// <summary>
        /// Initialized to string.Empty, so the getter returns a non-null string until a caller
        /// explicitly assigns null. Assigning null afterwards differs from the empty string, so it
        /// is stored and notified.
        /// </summary>
        private string _name = string.Empty;
        /// <summary>
        /// Наименование
        /// </summary>
        [Description("")]
        public string name
        {
            get { return _name; }
            set
            {
                // String != compares contents, not references. Assigning an equal string built
                // elsewhere is therefore a no-op and raises no notification, and repeated
                // identical assignments never re-notify.
                if (_name != value)
                {
                    _name = value;
                    // The literal must match the property name exactly; a rename that leaves this
                    // string behind would notify a name that no longer exists.
                    OnPropertyChanged("name");
                }
            }
        }

        private string _risks = string.Empty;
        /// <summary>
        /// Описание рисков
        /// </summary>
        [Description("")]
        public string risks
        {
            get { return _risks; }
            set
            {
                if (_risks != value)
                {
                    _risks = value;
                    OnPropertyChanged("risks");
                }
            }
        }


        /// <summary>
        /// Stored as a plain int with no lookup or range check, so any value is accepted, including
        /// zero, the default for a new instance.
        /// </summary>
        private int _TypeID;
        /// <summary>
        /// Вид страхования
        /// </summary>
        [Description("")]
        public int TypeID
        {
            get { return _TypeID; }
            set
            {
                if (_TypeID != value)
                {
                    _TypeID = value;
                    OnPropertyChanged("TypeID");
                }
            }
        }

        /// <summary>
        /// This and the following risk fields are independent ints. None of the setters enforces a
        /// 0/1 range or keeps them consistent with each other or with insurrisk.
        /// </summary>
        private int _errors;
        /// <summary>
        /// Покрывает риск "Ошибки и недобросовестные действия"
        /// </summary>
        [Description("")]
        public int errors
        {
            get { return _errors; }
            set
            {
                if (_errors != value)
                {
                    _errors = value;
                    OnPropertyChanged("errors");
                }
            }
        }

        private int _falsedoc;
        /// <summary>
        /// Покрывает риск "Подделка и фальсификация документов, распоряжений, писем по факсу от имени страхователя"
        /// </summary>
        [Description("")]
        public int falsedoc
        {
            get { return _falsedoc; }
            set
            {
                if (_falsedoc != value)
                {
                    _falsedoc = value;
                    OnPropertyChanged("falsedoc");
                }
            }
        }

        private int _antiact;
        /// <summary>
        /// Покрывает риск "Противоправные действия третьих лиц, работников страхователя"
        /// </summary>
        [Description("")]
        public int antiact
        {
            get { return _antiact; }
            set
            {
                if (_antiact != value)
                {
                    _antiact = value;
                    OnPropertyChanged("antiact");
                }
            }
        }

        private int _compcrime;
        /// <summary>
        /// Покрывает риск "Компьютерные преступления (хищение в системах электронной обработки данных)"
        /// </summary>
        [Description("")]
        public int compcrime
        {
            get { return _compcrime; }
            set
            {
                if (_compcrime != value)
                {
                    _compcrime = value;
                    OnPropertyChanged("compcrime");
                }
            }
        }

        private int _insurrisk;
        /// <summary>
        /// Страхуемые риски
        /// </summary>
        [Description("")]
        public int insurrisk
        {
            get { return _insurrisk; }
            set
            {
                if (_insurrisk != value)
                {
                    _insurrisk = value;
                    OnPropertyChanged("insurrisk");
                }
            }
        }

        private int _insursd;
        /// <summary>
        /// Один расчетный депозитарий будет указан среди выгодоприобретателей
        /// </summary>
        [Description("")]
        public int insursd
        {
            get { return _insursd; }
            set
            {
                if (_insursd != value)
                {
                    _insursd = value;
                    OnPropertyChanged("insursd");
                }
            }
        }

        /// <summary>
        /// The property is named value, the same word C# uses for a setter's implicit parameter.
        /// Inside the accessor below, value therefore means the incoming argument, not this
        /// property.
        /// </summary>
        private decimal _value;
        /// <summary>
        /// При наступлении страхового случая страховщик обязуется выплатить страхователю сумму в размере
        /// </summary>
        [Description("")]
        public decimal value
        {
            get { return _value; }
            set
            {
                // Decimal != compares numerically, so 100.0m and 100.00m count as equal. After
                // setting 100.0m, assigning 100.00m is skipped and the stored value keeps one
                // decimal place.
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged("value");
                }
            }
        }

        /// <summary>
        /// Kept as free text; nothing here ties it to Course or checks it against a list of
        /// currencies.
        /// </summary>
        private string _CurrencyID = string.Empty;
        /// <summary>
        /// Код валюты
        /// </summary>
        [Description("")]
        public string CurrencyID
        {
            get { return _CurrencyID; }
            set
            {
                if (_CurrencyID != value)
                {
                    _CurrencyID = value;
                    OnPropertyChanged("CurrencyID");
                }
            }
        }

        /// <summary>
        /// Dates here and in dateend and regdate are raw strings. No parsing, format check or
        /// start-before-end ordering happens on assignment.
        /// </summary>
        private string _datestart = string.Empty;
        /// <summary>
        /// Дата начала действия договора страхования
        /// </summary>
        [Description("")]
        public string datestart
        {
            get { return _datestart; }
            set
            {
                if (_datestart != value)
                {
                    _datestart = value;
                    OnPropertyChanged("datestart");
                }
            }
        }

        private string _dateend = string.Empty;
        /// <summary>
        /// Дата окончания действия договора страхования
        /// </summary>
        [Description("")]
        public string dateend
        {
            get { return _dateend; }
            set
            {
                if (_dateend != value)
                {
                    _dateend = value;
                    OnPropertyChanged("dateend");
                }
            }
        }

        /// <summary>
        /// Holds only a numeric code; the setter does not look it up or resolve it to a name.
        /// </summary>
        private int _RegInsurID;
        /// <summary>
        /// Код страховщика
        /// </summary>
        [Description("")]
        public int RegInsurID
        {
            get { return _RegInsurID; }
            set
            {
                if (_RegInsurID != value)
                {
                    _RegInsurID = value;
                    OnPropertyChanged("RegInsurID");
                }
            }
        }



        private string _regdate = string.Empty;
        /// <summary>
        /// Дата регистрации договора
        /// </summary>
        [Description("")]
        public string regdate
        {
            get { return _regdate; }
            set
            {
                if (_regdate != value)
                {
                    _regdate = value;
                    OnPropertyChanged("regdate");
                }
            }
        }

        private string _regorgan = string.Empty;
        /// <summary>
        /// Наименование регистрирующего органа
        /// </summary>
        [Description("")]
        public string regorgan
        {
            get { return _regorgan; }
            set
            {
                if (_regorgan != value)
                {
                    _regorgan = value;
                    OnPropertyChanged("regorgan");
                }
            }
        }

        /// <summary>
        /// The field and property names differ in case (_course vs Course), and the notification
        /// below uses the property's capitalized name.
        /// </summary>
        private decimal _course;
        /// <summary>
        /// Курс
        /// </summary>
        [Description("")]
        public decimal Course
        {
            get { return _course; }
            set
            {
                if (_course != value)
                {
                    _course = value;
                    // Raised after the field is updated, so any handler that reads Course during
                    // the notification sees the new value.
                    OnPropertyChanged("Course");
                }
            }
        }
	}
}
