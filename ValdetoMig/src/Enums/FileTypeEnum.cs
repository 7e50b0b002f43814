namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Тип файла
	/// </summary>
	[System.Serializable]
	public enum FileTypeEnum
	{
		/// <summary>
		///		Общий файл
		/// </summary>
		Generic = 0,
	}
}
