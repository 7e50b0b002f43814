namespace Valdeto.Mig.Model
{
	/// <summary>
	///		Код операции БД 
	/// </summary>
	[System.Serializable]
	public enum codeSql
	{
		/// <summary>
		///		Выбрать данные
		/// </summary>
		Select = 0,
		/// <summary>
		///		Изменить данные
		/// </summary>
		Update = 1,
		/// <summary>
		///		Добавить данные
		/// </summary>
		Insert = 2,
		/// <summary>
		///		Удалить данные
		/// </summary>
		Delete = 3,
	}
}
