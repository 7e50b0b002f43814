namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код формата SSP
	/// </summary>
	[System.Serializable]
	public enum codeFormatSSP
	{
		/// <summary>
		///		Нет
		/// </summary>
		None = 0,
		/// <summary>
		///		Формат МИГ при в СПФС 20-строчка
		/// </summary>
		SSP = 1,
	}
}
