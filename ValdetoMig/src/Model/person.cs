using Valdeto.Mig.Enums;

namespace Valdeto.Mig.Model
{
	/// <summary>
	///		Участник обмена
	/// </summary>
	public class person
	{
		/// <summary>
		/// Zero is the default and stays after deserialization if the element is absent.
		/// </summary>
		private int _user_id;
		/// <summary>
		///		user_id
		/// </summary>
		public int user_id
		{
			get
			{
				return _user_id;
			}
			set
			{
				_user_id = value;
			}
		}

		private int _company_id;
		/// <summary>
		///		id компаний
		/// </summary>
		public int company_id
		{
			get
			{
				return _company_id;
			}
			set
			{
				_company_id = value;
			}
		}
	}
}
