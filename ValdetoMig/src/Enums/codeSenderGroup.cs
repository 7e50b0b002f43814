namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код созданий на пользователя/группу
	/// </summary>
	[System.Serializable]
	public enum codeSenderGroup
	{
		/// <summary>
		///		Отсутсвует
		/// </summary>
		None = 0,
		/// <summary>
		///		Пользователь
		/// </summary>
		One = 1,
		/// <summary>
		///		Группа
		/// </summary>
		Many = 2,
	}
}
