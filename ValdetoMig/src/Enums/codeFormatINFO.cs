namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код формата INFO
	/// </summary>
	[System.Serializable]
	public enum codeFormatINFO
	{
		/// <summary>
		///		Нет
		/// </summary>
		None = 0,
		/// <summary>
		///		Формат ИНФО при Реестре
		/// </summary>
		INFO = 1,
	}
}
