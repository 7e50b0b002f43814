using System;
using System.Xml.Serialization;

namespace Valdeto.Mig.Model
{
	/// <summary>
	///		Связь
	/// </summary>
	public class link
	{
		private string _out_doc_num = String.Empty;
		/// <summary>
		///		Номер исходного сообщения
		/// </summary>
		public string out_doc_num
		{
			get
			{
				// Null reads back as empty, so XmlSerializer writes an empty element instead of
				// leaving it out.
				return _out_doc_num??String.Empty;
			}
			set
			{
				_out_doc_num = value;
			}
		}

		private string _in_doc_num = String.Empty;
		/// <summary>
		///		Номер обрабатываемого сообщения
		/// </summary>
		public string in_doc_num
		{
			get
			{
				return _in_doc_num??String.Empty;
			}
			set
			{
				_in_doc_num = value;
			}
		}

		private string _out_doc_date = String.Empty;
		/// <summary>
		///		Дата составления исходного сообщения
		/// </summary>
		public string out_doc_date
		{
			get
			{
				return _out_doc_date??String.Empty;
			}
			set
			{
				_out_doc_date = value;
			}
		}

		private string _out_doc_file_name = String.Empty;
		/// <summary>
		///		Имя файла исходного сообщения
		/// </summary>
		public string out_doc_file_name
		{
			get
			{
				return _out_doc_file_name??String.Empty;
			}
			set
			{
				_out_doc_file_name = value;
			}
		}

		/// <summary>
		/// Size, date-time and hash are kept as plain text and are not parsed or checked here. Any
		/// number or date format is the caller's job.
		/// </summary>
		private string _out_doc_file_size = String.Empty;
		/// <summary>
		///		Размер файла исходного сообщения
		/// </summary>
		public string out_doc_file_size
		{
			get
			{
				return _out_doc_file_size??String.Empty;
			}
			set
			{
				_out_doc_file_size = value;
			}
		}

		private string _out_doc_file_datetime = String.Empty;
		/// <summary>
		///		Дата и время файла исходного сообщения
		/// </summary>
		public string out_doc_file_datetime
		{
			get
			{
				return _out_doc_file_datetime??String.Empty;
			}
			set
			{
				_out_doc_file_datetime = value;
			}
		}

		/// <summary>
		/// The digest is stored only as text. The class never computes or compares it against the
		/// file.
		/// </summary>
		private string _out_doc_file_content_sha256 = String.Empty;
		/// <summary>
		///		Хэш-сумма содержимого файла исходного сообщения
		/// </summary>
		public string out_doc_file_content_sha256
		{
			get
			{
				return _out_doc_file_content_sha256??String.Empty;
			}
			set
			{
				_out_doc_file_content_sha256 = value;
			}
		}
	}
}
