namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код формата MIG
	/// </summary>
	[System.Serializable]
	public enum codeFormatMIG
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
		///		Формат МИГ NFD
		/// </summary>
		NFD = 4
	}
}
