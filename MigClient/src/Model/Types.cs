/*
 * Defines the XML-serializable parts used by the message model: file lists, the document header,
 * dates, references, parties and contacts, account and identifier details, addresses, and
 * registration and personal document data. Most properties pair a private field with a getter that
 * replaces null, returning an empty string for text or a fresh object or list for nested parts, so
 * callers and XmlSerializer rarely meet null. Only ref_doc_date and e_mail lack that guard and
 * start null. A substitute returned for null is not stored back, so changes made to it are lost.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valdeto.Mig.Model
{
    #region any_t
    #region files
    /// <summary>
    /// any_t wraps the file list one level down, so files are written as a files element holding
    /// file elements under the element that carries this object.
    /// </summary>
    public class any_t
    {
        private files_t _files = new files_t();
        public files_t files
        {
            get
            {
                // After files is set to null, each read builds a new empty files_t, so
                // x.files.file.Add(f) adds f to a temporary object and the file is lost.
                return _files ?? new files_t();
            }
            set
            {
                _files = value;
            }
        }
    }

    public class files_t
    {
        /// <summary>
        /// The list starts empty rather than null, so Add works on a new files_t without setup.
        /// </summary>
        private List<file_t> _file =new List<file_t>();
        /// <summary>
        /// The attribute writes each entry as a sibling file element inside files, with no extra
        /// wrapper; an empty list writes no file elements, only the empty files element.
        /// </summary>
        [XmlElement("file")]
        public List<file_t> file
        {
            get
            {
                return _file ?? new List<file_t>();
            }
            set
            {
                _file = value;
            }
        }
    }
    #endregion
    #endregion
    #region header
    public class header
    {
        #region doc_num
        /// <summary>
        /// doc_num returns "" when set to null, so a header always writes a doc_num element, empty
        /// if unset.
        /// </summary>
        private string _doc_num = string.Empty;
        public string doc_num
        {
            get
            {
                return _doc_num ?? string.Empty;
            }
            set
            {
                _doc_num = value;
            }
        }
        #endregion
        #region doc_date
        /// <summary>
        /// doc_date starts as a new object and is guarded, so a header always writes a doc_date
        /// element, even when both of its strings are empty.
        /// </summary>
        private date_or_datetime_t _doc_date = new date_or_datetime_t();
        public date_or_datetime_t doc_date
        {
            get
            {
                return _doc_date ?? new date_or_datetime_t();
            }
            set
            {
                _doc_date = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// date and datetime are independent strings; filling one does not clear the other, and with
    /// the null guards both are always written, empty if unset.
    /// </summary>
    public class date_or_datetime_t
    {
        #region date
        private string _date = string.Empty;
        public string date
        {
            get
            {
                return _date ?? string.Empty;
            }
            set
            {
                _date = value;
            }
        }
        #endregion
        #region datetime
        private string _datetime = string.Empty;
        public string datetime
        {
            get
            {
                return _datetime ?? string.Empty;
            }
            set
            {
                _datetime = value;
            }
        }
        #endregion
    }
    #endregion
    #region ref_dtls_t
    public class ref_dtls_t
    {
        #region ref_doc_num
        /// <summary>
        /// ref_doc_num and ref_name are guarded like the other strings and write an empty element
        /// when unset.
        /// </summary>
        private string _ref_doc_num = string.Empty;
        public string ref_doc_num
        {
            get
            {
                return _ref_doc_num ?? string.Empty;
            }
            set
            {
                _ref_doc_num = value;
            }
        }
        #endregion
        #region ref_doc_date
        /// <summary>
        /// Unlike header.doc_date, ref_doc_date has no initializer or guard: it stays null until
        /// assigned, is then omitted from the XML, and must be checked before reading its date or
        /// datetime.
        /// </summary>
        private date_or_datetime_t _ref_doc_date;
        public date_or_datetime_t ref_doc_date
        {
            get
            {
                return _ref_doc_date;
            }
            set
            {
                _ref_doc_date = value;
            }
        }
        #endregion
        #region ref_name
        private string _ref_name = string.Empty;
        public string ref_name
        {
            get
            {
                return _ref_name ?? string.Empty;
            }
            set
            {
                _ref_name = value;
            }
        }
        #endregion
    }
    #endregion
    #region party_dtls_contacts_t
    public class party_dtls_contacts_t
    {
        #region party_dtls
        /// <summary>
        /// party_dtls and contacts both start as new objects, so a fresh party_dtls_contacts_t
        /// writes both elements.
        /// </summary>
        private party_dtls_t _party_dtls = new party_dtls_t();
        public party_dtls_t party_dtls
        {
            get
            {
                return _party_dtls ?? new party_dtls_t();
            }
            set
            {
                _party_dtls = value;
            }
        }
        #endregion
        #region contacts
        /// <summary>
        /// contacts starts with an empty phone list but a null e_mail list, as party_contacts_t
        /// below shows.
        /// </summary>
        private party_contacts_t _contacts = new party_contacts_t();
        public party_contacts_t contacts
        {
            get
            {
                return _contacts ?? new party_contacts_t();
            }
            set
            {
                _contacts = value;
            }
        }
        #endregion
    }
    #endregion
    #region account_dtls_v02_t
    public class account_dtls_v02_t
    {
        #region account_id
        /// <summary>
        /// account_id and account_type are created eagerly, so an account_dtls_v02_t written with
        /// nothing set still carries both elements with empty strings inside.
        /// </summary>
        private id_t _account_id = new id_t();
        public id_t account_id
        {
            get
            {
                return _account_id ?? new id_t();
            }
            set
            {
                _account_id = value;
            }
        }
        #endregion
        #region account_type
        private account_type_t _account_type = new account_type_t();
        public account_type_t account_type
        {
            get
            {
                return _account_type ?? new account_type_t();
            }
            set
            {
                _account_type = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// account_type_t pairs a code with a narrative text; both default to empty and neither is
    /// checked.
    /// </summary>
    public class account_type_t
    {
        #region account_type_code
        private string _account_type_code = string.Empty;
        public string account_type_code
        {
            get
            {
                return _account_type_code ?? string.Empty;
            }
            set
            {
                _account_type_code = value;
            }
        }
        #endregion
        #region narrative
        private string _narrative = string.Empty;
        public string narrative
        {
            get
            {
                return _narrative ?? string.Empty;
            }
            set
            {
                _narrative = value;
            }
        }
        #endregion
    }
    #endregion
    #region party_identification_t
    public class party_identification_t
    {
        #region id_2
        /// <summary>
        /// id_2 holds an id, its id_type and a narrative; id_date sits beside it as a separate
        /// string rather than inside id_type_t.
        /// </summary>
        private id_type_t _id_2 = new id_type_t();
        public id_type_t id_2
        {
            get
            {
                return _id_2 ?? new id_type_t();
            }
            set
            {
                _id_2 = value;
            }
        }
        #endregion
        #region id_date
        /// <summary>
        /// id_date is a string, so any text layout is accepted and no date is parsed.
        /// </summary>
        private string _id_date = string.Empty;
        public string id_date
        {
            get
            {
                return _id_date ?? string.Empty;
            }
            set
            {
                _id_date = value;
            }
        }
        #endregion
    }
    public class id_type_t
    {
        #region id
        private string _id = string.Empty;
        public string id
        {
            get
            {
                return _id ?? string.Empty;
            }
            set
            {
                _id = value;
            }
        }
        #endregion
        #region id_type
        private string _id_type = string.Empty;
        public string id_type
        {
            get
            {
                return _id_type ?? string.Empty;
            }
            set
            {
                _id_type = value;
            }
        }
        #endregion
        #region narrative
        private string _narrative = string.Empty;
        public string narrative
        {
            get
            {
                return _narrative ?? string.Empty;
            }
            set
            {
                _narrative = value;
            }
        }
        #endregion
    }
    #endregion
    #region party_contacts_t
    public class party_contacts_t
    {
        #region phone_or_fax
        private List<phone_t> _phone_or_fax = new List<phone_t>();
        /// <summary>
        /// Each phone_t is written as a repeated phone_or_fax element directly under the contacts
        /// element.
        /// </summary>
        [XmlElement("phone_or_fax")]
        public List<phone_t> phone_or_fax
        {
            get
            {
                // Reading phone_or_fax after it was set to null returns a throwaway empty list;
                // entries added to it vanish.
                return _phone_or_fax ?? new List<phone_t>();
            }
            set
            {
                _phone_or_fax = value;
            }
        }
        #endregion
        #region e_mail
        /// <summary>
        /// e_mail has no initializer or guard, so on a new object it is null and
        /// contacts.e_mail.Add(x) throws NullReferenceException; assign a list first. A null list
        /// writes no e_mail elements.
        /// </summary>
        private List<string> _e_mail;
        [XmlElement("e_mail")]
        public List<string> e_mail
        {
            get
            {
                return _e_mail;
            }
            set
            {
                _e_mail = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// phone_num and phone_type are free text; no format or set of allowed type values is enforced.
    /// </summary>
    public class phone_t
    {
        #region phone_num
        private string _phone_num = string.Empty;
        public string phone_num
        {
            get
            {
                return _phone_num ?? string.Empty;
            }
            set
            {
                _phone_num = value;
            }
        }
        #endregion
        #region phone_type
        private string _phone_type = string.Empty;
        public string phone_type
        {
            get
            {
                return _phone_type ?? string.Empty;
            }
            set
            {
                _phone_type = value;
            }
        }
        #endregion
    }
    #endregion
    #region id_t
    /// <summary>
    /// id_t differs from id_type_t: it carries an issuer and scheme_name instead of an id_type and
    /// narrative.
    /// </summary>
    public class id_t
    {
        #region id
        private string _id = string.Empty;
        public string id
        {
            get
            {
                return _id ?? string.Empty;
            }
            set
            {
                _id = value;
            }
        }
        #endregion
        #region issuer
        private string _issuer = string.Empty;
        public string issuer
        {
            get
            {
                return _issuer ?? string.Empty;
            }
            set
            {
                _issuer = value;
            }
        }
        #endregion
        #region scheme_name
        private string _scheme_name = string.Empty;
        /// <summary>
        /// scheme_name is written even when empty, since the getter turns null into an empty
        /// string.
        /// </summary>
        public string scheme_name
        {
            get
            {
                return _scheme_name ?? string.Empty;
            }
            set
            {
                _scheme_name = value;
            }
        }
        #endregion
    }
    #endregion
    #region address_t
    public class address_t
    {
        #region valdeto
        /// <summary>
        /// valdeto starts as a new object, so address_t always writes both the structured part and
        /// plain, even if only one was filled.
        /// </summary>
        private address_valdeto_t _valdeto =new address_valdeto_t();
        public address_valdeto_t valdeto
        {
            get
            {
                return _valdeto ?? new address_valdeto_t();
            }
            set
            {
                _valdeto = value;
            }
        }
        #endregion
        #region plain
        /// <summary>
        /// plain defaults to empty and is kept separate from valdeto; nothing merges or derives one
        /// from the other.
        /// </summary>
        private string _plain = string.Empty;
        public string plain
        {
            get
            {
                return _plain ?? string.Empty;
            }
            set
            {
                _plain = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// country, index and address are stored as given; index is text, so leading zeros are kept.
    /// </summary>
    public class address_valdeto_t
    {
        #region country
        private string _country = string.Empty;
        public string country
        {
            get
            {
                return _country ?? string.Empty;
            }
            set
            {
                _country = value;
            }
        }
        #endregion
        #region index
        private string _index = string.Empty;
        public string index
        {
            get
            {
                return _index ?? string.Empty;
            }
            set
            {
                _index = value;
            }
        }
        #endregion
        #region address
        private string _address = string.Empty;
        public string address
        {
            get
            {
                return _address ?? string.Empty;
            }
            set
            {
                _address = value;
            }
        }
        #endregion
    }
    #endregion
    #region entity_reg_dtls_t
    public class entity_reg_dtls_t
    {
        #region reg_doc_type
        /// <summary>
        /// reg_doc_type is created eagerly like the other nested parts; reg_num, reg_doc_part,
        /// date_of_incorporation and reg_org are plain strings with no format checks.
        /// </summary>
        private entity_reg_doc_type_t _reg_doc_type = new entity_reg_doc_type_t();
        public entity_reg_doc_type_t reg_doc_type
        {
            get
            {
                return _reg_doc_type ?? new entity_reg_doc_type_t();
            }
            set
            {
                _reg_doc_type = value;
            }
        }
        #endregion
        #region reg_num
        private string _reg_num = string.Empty;
        public string reg_num
        {
            get
            {
                return _reg_num ?? string.Empty;
            }
            set
            {
                _reg_num = value;
            }
        }
        #endregion
        #region reg_doc_part
        private string _reg_doc_part = string.Empty;
        public string reg_doc_part
        {
            get
            {
                return _reg_doc_part ?? string.Empty;
            }
            set
            {
                _reg_doc_part = value;
            }
        }
        #endregion
        #region date_of_incorporation
        private string _date_of_incorporation = string.Empty;
        public string date_of_incorporation
        {
            get
            {
                return _date_of_incorporation ?? string.Empty;
            }
            set
            {
                _date_of_incorporation = value;
            }
        }
        #endregion
        #region reg_org
        private string _reg_org = string.Empty;
        public string reg_org
        {
            get
            {
                return _reg_org ?? string.Empty;
            }
            set
            {
                _reg_org = value;
            }
        }
        #endregion
    }

    public class individual_document_t
    {
        #region doc_type
        /// <summary>
        /// doc_type starts as a new individual_document_type_t; the remaining fields, including
        /// doc_date, are strings, so no date parsing happens here.
        /// </summary>
        private individual_document_type_t _doc_type = new individual_document_type_t();
        public individual_document_type_t doc_type
        {
            get
            {
                return _doc_type ?? new individual_document_type_t();
            }
            set
            {
                _doc_type = value;
            }
        }
        #endregion
        #region doc_ser
        /// <summary>
        /// doc_ser and doc_num are kept as two separate strings; nothing here joins them.
        /// </summary>
        private string _doc_ser = string.Empty;
        public string doc_ser
        {
            get
            {
                return _doc_ser ?? string.Empty;
            }
            set
            {
                _doc_ser = value;
            }
        }
        #endregion
        #region doc_num
        private string _doc_num = string.Empty;
        public string doc_num
        {
            get
            {
                return _doc_num ?? string.Empty;
            }
            set
            {
                _doc_num = value;
            }
        }
        #endregion
        #region doc_date
        private string _doc_date = string.Empty;
        public string doc_date
        {
            get
            {
                return _doc_date ?? string.Empty;
            }
            set
            {
                _doc_date = value;
            }
        }
        #endregion
        #region org
        private string _org = string.Empty;
        public string org
        {
            get
            {
                return _org ?? string.Empty;
            }
            set
            {
                _org = value;
            }
        }
        #endregion
        #region place
        private string _place = string.Empty;
        public string place
        {
            get
            {
                return _place ?? string.Empty;
            }
            set
            {
                _place = value;
            }
        }
        #endregion
    }
    /// <summary>
    /// This class and individual_document_type_t share a shape, a code plus a narrative, but are
    /// distinct types, so XmlSerializer writes their codes under different element names.
    /// </summary>
    public class entity_reg_doc_type_t
    {
        #region entity_reg_doc_type_code
        private string _entity_reg_doc_type_code = string.Empty;
        public string entity_reg_doc_type_code
        {
            get
            {
                return _entity_reg_doc_type_code ?? string.Empty;
            }
            set
            {
                _entity_reg_doc_type_code = value;
            }
        }
        #endregion
        #region narrative
        private string _narrative = string.Empty;
        public string narrative
        {
            get
            {
                return _narrative ?? string.Empty;
            }
            set
            {
                _narrative = value;
            }
        }
        #endregion
    }
    public class individual_document_type_t
    {
        #region individual_document_type_code
        private string _individual_document_type_code = string.Empty;
        public string individual_document_type_code
        {
            get
            {
                return _individual_document_type_code ?? string.Empty;
            }
            set
            {
                _individual_document_type_code = value;
            }
        }
        #endregion
        #region narrative
        private string _narrative = string.Empty;
        public string narrative
        {
            get
            {
                return _narrative ?? string.Empty;
            }
            set
            {
                _narrative = value;
            }
        }
        #endregion
    }
    #endregion
}
