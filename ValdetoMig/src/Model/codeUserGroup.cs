namespace Valdeto.Mig.Model
{
	/// <summary>
	///		Код типа группируемой сущности
	/// </summary>
	[System.Serializable]
	public enum codeUserGroup
	{
		/// <summary>
		///		Пользователь
		/// </summary>
		User = 0,
		/// <summary>
		///		Группа
		/// </summary>
		Group = 1,
	}
}
