namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код правила имени файла
	/// </summary>
	[System.Serializable]
	public enum codeFileName
	{
		/// <summary>
		///		Исходное имя
		/// </summary>
		Origin = 0,
		/// <summary>
		///		Дата и время
		/// </summary>
		Datetime = 1,
		/// <summary>
		///		Дата и время и исходное имя
		/// </summary>
		DatetimeOrigin = 2,
	}
}
