using System;

namespace Valdeto.Mig.Model
{
	/// <summary>
	///		Статус
	/// </summary>
	public class status
	{
		private string _status_code = String.Empty; 
		/// <summary>
		///		Код статуса
		/// </summary>
		public string status_code
		{
			get
			{
				return _status_code??String.Empty;
			}
			set
			{
				_status_code = value;
			}
		}

		/// <summary>
		/// Stored as text, so no date format is enforced. Null reads back as empty.
		/// </summary>
		private string _status_datetime = String.Empty;
		/// <summary>
		///		Дата и время прохождения статуса
		/// </summary>
		public string status_datetime
		{
			get
			{
				return _status_datetime??String.Empty;
			}
			set
			{
				_status_datetime = value;
			}
		}
	}
}
