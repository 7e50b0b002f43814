/*
 * Holds the sender and the recipient list of a message header; XmlElement writes each recipient as
 * a separate repeated recipient element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valdeto.Mig.Model
{
	/// <summary>
	///		Общая информация
	/// </summary>
	public class general
	{
		private person _sender = new person();
		/// <summary>
		///		Отправитель
		/// </summary>
		public person sender
		{
			get
			{
				// When the field is null, each read returns a new person that is never stored, so
				// edits made to it are not kept.
				return _sender??new person();
			}
			set
			{
				_sender = value;
			}
		}

		private List<person> _recipient = new List<person>();
		/// <summary>
		///		Получатель
		/// </summary>
		[XmlElement("recipient")]
		public List<person> recipient
		{
			get
			{
				return _recipient??new List<person>();
			}
			set
			{
				_recipient = value;
			}
		}
	}
}
