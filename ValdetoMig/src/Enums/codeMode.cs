namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код режима обмена
	/// </summary>
	[System.Serializable]
	[System.Flags]
	public enum codeMode
	{
		/// <summary>
		///		Нет
		/// </summary>
		None = 0,
		/// <summary>
		///		Обмен в формате STAR
		/// </summary>
		STAR = 1,
		/// <summary>
		///		Обмен в формате МИГ
		/// </summary>
		MIG = 2,
		/// <summary>
		///		Обмен в формате SSP
		/// </summary>
		SSP = 4,
		/// <summary>
		///		Обмен в формате INFO
		/// </summary>
		INFO = 8,
		/// <summary>
		///		Обмен в формате FCSM
		/// </summary>
		FCSM = 16,
	}
}
