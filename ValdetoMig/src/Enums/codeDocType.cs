namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код типа сообщения
	/// </summary>
	[System.Serializable]
	public enum codeDocType
	{
		/// <summary>
		///		Документ
		/// </summary>
		Document = 0,
		/// <summary>
		///		Техническое сообщение
		/// </summary>
		TechMessage = 1,
	}
}
