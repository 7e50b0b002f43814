/*
 * Collects average and total operation counts for register keeping as bindable text properties,
 * one per kind of operation, such as account openings, court orders or mortgage certificate
 * issues. Every value is a string rather than a number, so whatever the user typed is kept without
 * parsing, rounding or range checks. Each setter compares by content and calls OnPropertyChanged
 * only when the text differs from the current value.
 */
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
	public class OperVolume : ViewModelBase
	{
        /// <summary>
        /// Starts as string.Empty, so an untouched figure reads as an empty string, not as zero or
        /// null. Any consumer that needs a number has to handle the empty case.
        /// </summary>
        private string _РеестрВладельцев = string.Empty;
        /// <summary>
        /// Среднее количество операций по ведению реестра владельцев ИЦБ
        /// </summary>
        [Description("")]
        public string РеестрВладельцев
        {
            get { return _РеестрВладельцев; }
            set
            {
                // Content comparison means re-entering the same digits is a no-op, while "5" and
                // "05" differ, so both get stored and notified.
                if (_РеестрВладельцев != value)
                {
                    _РеестрВладельцев = value;
                    // The notification name is a Cyrillic literal that has to match the property
                    // identifier character for character, including letter case.
                    OnPropertyChanged("РеестрВладельцев");
                }
            }
        }

        /// <summary>
        /// Although it holds a count, the value is text, so input such as "3,5" or "abc" is
        /// accepted unchanged.
        /// </summary>
        private string _КолРеестров = string.Empty;
        /// <summary>
        /// Количество ведимых реестров
        /// </summary>
        [Description("")]
        public string КолРеестров
        {
            get { return _КолРеестров; }
            set
            {
                if (_КолРеестров != value)
                {
                    _КолРеестров = value;
                    OnPropertyChanged("КолРеестров");
                }
            }
        }

        private string _ОперОткрСчета = string.Empty;
        /// <summary>
        /// Среднее количество операций по открытию и закрытию счетов
        /// </summary>
        [Description("")]
        public string ОперОткрСчета
        {
            get { return _ОперОткрСчета; }
            set
            {
                if (_ОперОткрСчета != value)
                {
                    _ОперОткрСчета = value;
                    OnPropertyChanged("ОперОткрСчета");
                }
            }
        }

        private string _ОперПредостИнф = string.Empty;
        /// <summary>
        /// Среднее количество операций по предоставлению информации
        /// </summary>
        [Description("")]
        public string ОперПредостИнф
        {
            get { return _ОперПредостИнф; }
            set
            {
                if (_ОперПредостИнф != value)
                {
                    _ОперПредостИнф = value;
                    OnPropertyChanged("ОперПредостИнф");
                }
            }
        }

        private string _ОперВРезСвершСделки = string.Empty;
        /// <summary>
        /// Среднее количество операций, производимых в результате совершения сделок
        /// </summary>
        [Description("")]
        public string ОперВРезСвершСделки
        {
            get { return _ОперВРезСвершСделки; }
            set
            {
                if (_ОперВРезСвершСделки != value)
                {
                    _ОперВРезСвершСделки = value;
                    OnPropertyChanged("ОперВРезСвершСделки");
                }
            }
        }

        /// <summary>
        /// Each of the average-count properties from here down follows the same compare, store,
        /// notify sequence with its own literal name.
        /// </summary>
        private string _ОперВРезНаслед = string.Empty;
        /// <summary>
        /// Среднее количество операций, производимых в результате наследования
        /// </summary>
        [Description("")]
        public string ОперВРезНаслед
        {
            get { return _ОперВРезНаслед; }
            set
            {
                if (_ОперВРезНаслед != value)
                {
                    _ОперВРезНаслед = value;
                    OnPropertyChanged("ОперВРезНаслед");
                }
            }
        }

        private string _ОперПоРешСуда = string.Empty;
        /// <summary>
        /// Среднее количество операций по решению суда
        /// </summary>
        [Description("")]
        public string ОперПоРешСуда
        {
            get { return _ОперПоРешСуда; }
            set
            {
                if (_ОперПоРешСуда != value)
                {
                    _ОперПоРешСуда = value;
                    OnPropertyChanged("ОперПоРешСуда");
                }
            }
        }

        /// <summary>
        /// Introduces the figures described as quantities rather than averages. Storage and change
        /// handling are the same as for the averages above.
        /// </summary>
        private string _ОперПогашИнвестПаев = string.Empty;
        /// <summary>
        /// Количество операций по погашению и обращению инвестиционных паев ПИФа+ПИФ иностранных инвестиций
        /// </summary>
        [Description("")]
        public string ОперПогашИнвестПаев
        {
            get { return _ОперПогашИнвестПаев; }
            set
            {
                if (_ОперПогашИнвестПаев != value)
                {
                    _ОперПогашИнвестПаев = value;
                    OnPropertyChanged("ОперПогашИнвестПаев");
                }
            }
        }

        /// <summary>
        /// Only exchange operations land here; redemptions and circulation share
        /// ОперПогашИнвестПаев above, and the class never sums the two.
        /// </summary>
        private string _ОперОбменИнвестПаев = string.Empty;
        /// <summary>
        /// Количество операций по обмену паев 
        /// </summary>
        [Description("")]
        public string ОперОбменИнвестПаев
        {
            get { return _ОперОбменИнвестПаев; }
            set
            {
                if (_ОперОбменИнвестПаев != value)
                {
                    _ОперОбменИнвестПаев = value;
                    OnPropertyChanged("ОперОбменИнвестПаев");
                }
            }
        }

        /// <summary>
        /// Issue and redemption of mortgage certificates are kept in separate properties; nothing
        /// derives one from the other or checks one against the other.
        /// </summary>
        private string _ОперВыдачИпотСерт = string.Empty;
        /// <summary>
        /// Количество операций по выдаче ипотечных сертификатов
        /// </summary>
        [Description("")]
        public string ОперВыдачИпотСерт
        {
            get { return _ОперВыдачИпотСерт; }
            set
            {
                if (_ОперВыдачИпотСерт != value)
                {
                    _ОперВыдачИпотСерт = value;
                    OnPropertyChanged("ОперВыдачИпотСерт");
                }
            }
        }

        /// <summary>
        /// Last figure in the set. Like the others, its only default is the empty string, and it
        /// has no link to the remaining properties.
        /// </summary>
        private string _ОперПогашИпотСерт = string.Empty;
        /// <summary>
        /// Количество операций по погашению ипотечных сертификатов
        /// </summary>
        [Description("")]
        public string ОперПогашИпотСерт
        {
            get { return _ОперПогашИпотСерт; }
            set
            {
                if (_ОперПогашИпотСерт != value)
                {
                    _ОперПогашИпотСерт = value;
                    // Called after the field assignment, so a handler reading ОперПогашИпотСерт
                    // during the notification gets the new text.
                    OnPropertyChanged("ОперПогашИпотСерт");
                }
            }
        }
	}
}
