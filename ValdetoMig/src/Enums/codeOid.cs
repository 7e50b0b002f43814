namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код OID
	/// </summary>
	[System.Serializable]
	public enum codeOid
	{
		/// <summary>
		///		Администратор
		/// </summary>
		Admin = 0,
		/// <summary>
		///		Пользователь
		/// </summary>
		User = 1,
	}
}
