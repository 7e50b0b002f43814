/*
 * Holds one free-format message as a tree of XML-serializable objects: a version, a header, a
 * message type, an optional reference to another document, a registrar, issuers, account and
 * holder details, free text and attached files. The version, message_type and text strings and the
 * header are null-guarded in their getters, so reading them never yields null. The other members
 * start null and stay so until assigned. Under XmlSerializer a null member writes no element,
 * while a guarded string always writes one, empty if unset.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Valdeto.Mig.Model
{
    public class FREE_FORMAT_MESSAGE_V02
    {
        #region version
        private string _version = string.Empty;
        public string version
        {
            get
            {
                return _version ?? string.Empty;
            }
            set
            {
                _version = value;
            }
        }
        #endregion
        #region header
        /// <summary>
        /// A null assignment is not kept as a default: the getter then builds a new header on each
        /// read, so edits made through the returned object, such as header.doc_num = "7", are lost.
        /// </summary>
        private header _header = new header();
        public header header
        {
            get
            {
                return _header ?? new header();
            }
            set
            {
                _header = value;
            }
        }
        #endregion
        #region message_type
        private string _message_type = string.Empty;
        public string message_type
        {
            get
            {
                return _message_type ?? string.Empty;
            }
            set
            {
                _message_type = value;
            }
        }
        #endregion
        #region doc_link
        /// <summary>
        /// doc_link, registrar, account_dtls, account_holder and add_info have no initializer and
        /// no null guard, so callers must check or assign them before reaching inside.
        /// </summary>
        private ref_dtls_t _doc_link;
        public ref_dtls_t doc_link
        {
            get
            {
                return _doc_link;
            }
            set
            {
                _doc_link = value;
            }
        }
        #endregion
        #region registrar
        private party_dtls_contacts_t _registrar;
        public party_dtls_contacts_t registrar
        {
            get
            {
                return _registrar;
            }
            set
            {
                _registrar = value;
            }
        }
        #endregion
        #region issuer
        private List<party_id_name_t> _issuer;
        /// <summary>
        /// Each list entry is written as its own issuer element directly under the message, without
        /// a wrapping element; a null list writes no issuer elements.
        /// </summary>
        [XmlElement("issuer")]
        public List<party_id_name_t> issuer
        {
            get
            {
                return _issuer;
            }
            set
            {
                _issuer = value;
            }
        }
        #endregion
        #region account_dtls
        private account_dtls_v02_t _account_dtls;
        public account_dtls_v02_t account_dtls
        {
            get
            {
                return _account_dtls;
            }
            set
            {
                _account_dtls = value;
            }
        }
        #endregion
        #region account_holder
        private party_identification_t _account_holder;
        public party_identification_t account_holder
        {
            get
            {
                return _account_holder;
            }
            set
            {
                _account_holder = value;
            }
        }
        #endregion
        #region text
        private string _text = string.Empty;
        public string text
        {
            get
            {
                return _text ?? string.Empty;
            }
            set
            {
                _text = value;
            }
        }
        #endregion
        #region add_info
        private any_t _add_info;
        public any_t add_info
        {
            get
            {
                return _add_info;
            }
            set
            {
                _add_info = value;
            }
        }
        #endregion
    }
}
