using System;
using System.Xml.Serialization;

namespace Valdeto.Mig.Model
{
	/// <summary>
	///		Заголовок сообщения
	/// </summary>
	public class header
	{
		/// <summary>
		/// The getter never returns null. A null that is set reads back as an empty string, so
		/// callers and the XML output always see a string.
		/// </summary>
		private string _doc_num = String.Empty;
		/// <summary>
		///		Номер сообщения
		/// </summary>
		public string doc_num
		{
			get
			{
				return _doc_num??String.Empty;
			}
			set
			{
				_doc_num = value;
			}
		}

		private string _doc_date = String.Empty;  
		/// <summary>
		///		Дата составления сообщения
		/// </summary>
		public string doc_date
		{
			get
			{
				return _doc_date??String.Empty;
			}
			set
			{
				_doc_date = value;
			}
		}

		private link _link = new link();
		/// <summary>
		///		Связь
		/// </summary>
		public link link
		{
			get
			{
				// If link is set to null, each read returns a new link that is not stored, so
				// edits made through it are lost.
				return _link??new link();
			}
			set
			{
				_link = value;
			}
		}

		private general _general = new general();
		/// <summary>
		///		Общая информация
		/// </summary>
		public general general
		{
			get
			{
				return _general??new general();
			}
			set
			{
				_general = value;
			}
		}
	}
}
