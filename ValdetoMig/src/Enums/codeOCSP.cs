namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код OCSP
	/// </summary>
	[System.Serializable]
	public enum codeOCSP
	{
		/// <summary>
		///		Хорош
		/// </summary>
		Good = 0,
		/// <summary>
		///		Срок действия истек
		/// </summary>
		Expired = 1,
		/// <summary>
		///		Отозван
		/// </summary>
		Revoked = 2,
		/// <summary>
		///		Неизвестен
		/// </summary>
		Unknown = 3,
	}
}
