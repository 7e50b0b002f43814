namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код типа соединения
	/// </summary>
	[System.Serializable]
	public enum codeConnect
	{
		/// <summary>
		///		Нет
		/// </summary>
		None = 0,
		/// <summary>
		///		Присоединение
		/// </summary>
		Connect = 1,
		/// <summary>
		///		Актуализация
		/// </summary>
		Update = 2,
	}
}
