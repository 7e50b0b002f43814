namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код формата
	/// </summary>
	[System.Serializable]
	public enum codeFormat
	{
		/// <summary>
		///		Нет
		/// </summary>
		None = 0,
		/// <summary>
		///		Формат МИГ при Реестре
		/// </summary>
		RKI = 1,
		/// <summary>
		///		Формат МИГ при Анкете
		/// </summary>
		RND = 2,
		/// <summary>
		///		Формат МИГ TRF
		/// </summary>
		TRF = 3,
		/// <summary>
		///		Формат МИГ при в СПФС 20-строчка
		/// </summary>
		SSP = 4,
		/// <summary>
		///		Формат STAR
		/// </summary>
		STAR = 5,
		/// <summary>
		///		Формат ИНФО
		/// </summary>
		INFO = 6,
		/// <summary>
		///		Формат МИГ NFD
		/// </summary>
		NFD = 7,
		/// <summary>
		///		Формат FCSM
		/// </summary>
		FCSM = 8,
		/// <summary>
		///		Формат STARZenith
		/// </summary>
		STARZenith = 9,
	}
}
