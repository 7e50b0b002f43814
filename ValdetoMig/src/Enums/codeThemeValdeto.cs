using System.ComponentModel.DataAnnotations;

namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код темы сообщения
	/// </summary>
	[System.Serializable]
	public enum codeThemeValdeto
	{
		/// <summary>
		///		Пусто для инициализации
		/// </summary>
		[Display(Name = "")]
			None = 0,
		/// <summary>
		///		Сведения в Реестр членов ПАРТАД
		/// </summary>
		[Display(Name = "Сведения в Реестр членов ПАРТАД")]
			Reestr = 1,
		/// <summary>
		///		Отчетность в Банк России
		/// </summary>
		[Display(Name = "Отчетность в Банк России")]
			Fcsm = 2,
		/// <summary>
		///		Анкета ПАРТАД
		/// </summary>
		[Display(Name = "Анкета ПАРТАД")]
			Anketa = 3,
		/// <summary>
		///		Документы по проверкам ПАРТАД
		/// </summary>
		[Display(Name = "Документы по проверкам ПАРТАД")]
			Audit = 4,
		/// <summary>
		///		Совет директоров ПАРТАД
		/// </summary>
		[Display(Name = "Совет директоров ПАРТАД")]
			SovDir = 5,
		/// <summary>
		///		Общее собрание членов ПАРТАД
		/// </summary>
		[Display(Name = "Общее собрание членов ПАРТАД")]
			GeneralMeeting = 6,
		/// <summary>
		///		Секретариат ПАРТАД
		/// </summary>
		[Display(Name = "Секретариат ПАРТАД")]
			Secretariat = 7,
		/// <summary>
		///		Аттестация ПАРТАД
		/// </summary>
		[Display(Name = "Аттестация ПАРТАД")]
			Attestation = 8,
		/// <summary>
		///		Переданные реестры
		/// </summary>
		[Display(Name = "Переданные реестры")]
			Registry = 9,
		/// <summary>
		///		Прочее
		/// </summary>
		[Display(Name = "Прочее")]
			Other = 100
	}
}
