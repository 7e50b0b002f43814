namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код формата STAR
	/// </summary>
	[System.Serializable]
	public enum codeFormatSTAR
	{
		/// <summary>
		///		Нет
		/// </summary>
		None = 0,
		/// <summary>
		///		Формат STAR
		/// </summary>
		STAR = 1,
		/// <summary>
		///		Формат STARZenith
		/// </summary>
		STARZenith = 2,
	}
}
