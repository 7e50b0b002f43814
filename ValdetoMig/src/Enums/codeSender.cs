namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код отправителя/получателя
	/// </summary>
	[System.Serializable]
	public enum codeSender
	{
		/// <summary>
		///		Пользователь
		/// </summary>
		User = 1,
		/// <summary>
		///		Получатель
		/// </summary>
		Recipient = 2,
	}
}
