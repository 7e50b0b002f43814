/*
 * Serializable envelope made of a version, a document code and three nested parts. Getters fall
 * back to an empty string or a fresh part object when a field is null. Those fallbacks are not
 * stored, so edits made to them are lost unless the object is assigned back.
 */
using System;
using System.Xml.Serialization;


namespace Valdeto.Mig.Model
{
    [Serializable]
    public class STATUS_PROCESSING_ADVICE
    {
        private string _version = string.Empty;
        private string _document_code = string.Empty;
        private header _header = new header();
        private service _service = new service();
        private status _status = new status();

        public string version { get { return _version??string.Empty; } set { _version = value; } }
        public string document_code { get { return _document_code ?? string.Empty; } set { _document_code = value; } }
        public header header { get { return _header ?? new header(); } set { _header = value; } }
        public service service { get { return _service ?? new service(); } set { _service = value; } }
        public status status { get { return _status ?? new status(); } set { _status = value; } }

        
    }
}
