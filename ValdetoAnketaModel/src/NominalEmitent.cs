using Valdeto.Anketa.Common;
using System.ComponentModel;


namespace Valdeto.Anketa.Model
{
    /// <summary>
    /// Данные об эмитентах, включенных в список приостановки, список индикаторов, и т.д.
    /// </summary>
    public class NominalEmitent : ViewModelBase
    {
        /// <summary>
        /// ЦИФРОВОЙ ИДЕНТИФИКАТОР П/П
        /// </summary>
        [Description("")]
        public int id { get; set; }

        /// <summary>
        /// КОМПАНИЯ, ИЗ КОТОРОЙ УДАЛЕНО ЛЮБОЕ ИСТОРИЧЕСКОЕ ИМЯ (КОД ИЗ COMPANY_BASE)
        /// </summary>
        [Description("")]
        public int company_id { get; set; }

        /// <summary>
        /// КОД УЧАСТНИКА, ИСТОРИЧЕСКИМ ИМЕНЕМ КОТОРОГО ЯВЛЯЕТСЯ ДАННАЯ КОМПАНИЯ.
        /// </summary>
        [Description("")]
        public int comp_id { get; set; }

        /// <summary>
        /// КОД ЭМИТЕНТА (ESSENCE)
        /// </summary>
        [Description("")]
        public int factory_id { get; set; }

        /// <summary>
        /// КОД НОРМАТИВНОГО ДОКУМЕНТА, УСТАНОВИВШЕГО ОГРАНИЧЕНИЯ НА СДЕЛКИ С ДАННОЙ КОМПАНИЕЙ
        /// </summary>
        [Description("")]
        public int nd_id { get; set; }

        /// <summary>
        /// КОД ЦБ, ЭМИССИЕЙ КОТОРОЙ ДЕЛАЮТ ОГРАНИЧЕНИЯ ЭМИТЕНТА (ESSENCE)
        /// </summary>
        [Description("")]
        public int fact_id { get; set; }

        /// <summary>
        /// The issue registration number is held as a long, so any leading zeros in it are not
        /// kept.
        /// </summary>
        private long _number;
        /// <summary>
        /// РЕГИСТРАЦИОННЫЙ НОМЕР ВЫПУСКА ЦБ, ЭМИССИЕЙ КОТОРОЙ ДЕЛАЮТ ОГРАНИЧЕНИЯ ЭМИТЕНТА
        /// </summary>
        [Description("")]
        public long number
        {
            get { return _number; }
            set
            {
                if (_number != value)
                {
                    _number = value;
                    OnPropertyChanged("number");
                }
            }
        }

        /// <summary>
        /// Nominal value of the security; zero until set.
        /// </summary>
        private decimal _value;
        /// <summary>
        /// НОМИНАЛЬНАЯ СТОИМОСТЬ ЦБ
        /// </summary>
        [Description("")]
        public decimal value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
                    _value = value;
                    OnPropertyChanged("value");
                }
            }
        }
    }
}
