namespace Valdeto.Mig.Enums
{
	/// <summary>
	///		Код правила имени папки участника
	/// </summary>
	[System.Serializable]
	public enum codeDirectoryAuthor
	{
		/// <summary>
		///		ИД пользователя
		/// </summary>
		User = 0,
		/// <summary>
		///		ФИО и ИД пользователя
		/// </summary>
		UserLastFistMiddle = 1,
		/// <summary>
		///		Организация и ИД пользователя
		/// </summary>
		UserCompany = 2,
		/// <summary>
		///		ФИО, организация и ИД пользователя
		/// </summary>
		UserLastFistMiddleCompany = 3,
		/// <summary>
		///		Организация, ФИО и ИД пользователя
		/// </summary>
		CompanyUserLastFistMiddle = 4,
	}
}
