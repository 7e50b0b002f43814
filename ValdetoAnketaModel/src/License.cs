using System;
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
	/// <summary>
	/// Данные о действующих лицензиях
	/// </summary>
	public class License : ViewModelBase
	{
		/// <summary>
        /// Код компании из таблицы COMPANY_BASE
		/// </summary>
        [Description("")]
        public int CompanyID { get; set; }

        /// <summary>
        /// Licence text fields start empty rather than null so the form binds to a value at once.
        /// </summary>
        private string _number = string.Empty;
        /// <summary>
        /// Номер лицензии
        /// </summary>
        [Description("")]
        public string Number
        {
			get { return _number; }
			set
			{
				if(_number!=value)
				{
					_number=value;
					OnPropertyChanged("Number");
				}
			}
		}

        private string _Date = string.Empty;
        /// <summary>
        /// Дата выдачи лицензии
        /// </summary>
        [Description("")]
        public string Date
        {
			get { return _Date; }
			set
			{
				if(_Date!=value)
				{
					_Date=value;
					OnPropertyChanged("Date");
				}
			}
		}

        /// <summary>
        /// Flag where 1 means the licence never expires; DateEnd may then stay empty.
        /// </summary>
        private int _Unlimit;
        /// <summary>
        /// 1 - Действует бессрочно
        /// </summary>
        [Description("")]
        public int Unlimit
        {
			get { return _Unlimit; }
			set
			{
				if(_Unlimit!=value)
				{
					_Unlimit=value;
					OnPropertyChanged("Unlimit");
				}
			}
		}

        private string _DateEnd = string.Empty;
        /// <summary>
        /// Дата окончания действия лицензии
        /// </summary>
        [Description("")]
        public string DateEnd
        {
			get { return _DateEnd; }
			set
			{
				if(_DateEnd!=value)
				{
					_DateEnd=value;
					OnPropertyChanged("DateEnd");
				}
			}
		}

        /// <summary>
        /// The inequality check on LicenseRCB compares with != semantics of that type, which for a
        /// class is reference equality unless it defines otherwise.
        /// </summary>
        private LicenseRCB _type;
        /// <summary>
        /// Вид деятельности <see cref="Valdeto.Anketa.Model.LicenseRCB"/>
        /// </summary>
        [Description("")]
        public LicenseRCB Type
        {
            get { return _type; }
			set
			{
			    if(_type !=value)
			    {
			        _type =value;
					OnPropertyChanged("Type");
				}
			}
        }

        /// <summary>
        /// Stop and Annul are separate 1/0 flags, so nothing here stops both being set at once.
        /// </summary>
        private int _stop;
        /// <summary>
        /// Действие лицензии приостановлено: 1 - Да
        /// </summary>
        [Description("")]
        public int Stop
        {
			get { return _stop; }
			set
			{
				if(_stop!=value)
				{
					_stop=value;
					OnPropertyChanged("Stop");
				}
			}
		}

        private int _annul;
        /// <summary>
        /// Лицензия аннулирована: 1 - лицензия Аннулирована
        /// </summary>
        [Description("")]
        public int Annul
        {
			get { return _annul; }
			set
			{
				if(_annul!=value)
				{
					_annul=value;
					OnPropertyChanged("Annul");
				}
			}
		}

        /// <summary>
        /// When set to 1 the details are expected in OtherText; the two fields are not linked in
        /// code.
        /// </summary>
        private int _other;
        /// <summary>
        /// 1 - имеется иная лицензия. Подробности в дополнительной информации
        /// </summary>
        [Description("")]
        public int Other
        {
			get { return _other; }
			set
			{
				if(_other!=value)
				{
					_other=value;
					OnPropertyChanged("Other");
				}
			}
		}

        private string _otherText = string.Empty;
        /// <summary>
        /// Дополнительная информация - имеется иная лицензия
        /// </summary>
        [Description("")]
        public string OtherText
        {
			get { return _otherText; }
			set
			{
				if(_otherText!=value)
				{
					_otherText=value;
					OnPropertyChanged("OtherText");
				}
			}
		}
	}
}
