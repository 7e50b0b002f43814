using System;
using System.IO;
using System.Text;
using System.Xml;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Текст документа для печати в формате RTF (поле MainClient.rtf; печатает его
    /// RichTextBoxPrintCtrl)
    /// </summary>
    public class RtfHelper
    {
        /// <summary>
        /// Документ для печати: заголовок полужирным, затем текст документа моноширинным шрифтом.
        /// XML печатается с отступами; документ, который не читается как XML, - как текст UTF-8.
        /// </summary>
        public string GetRtf(string _title, byte[] _doc)
        {
            StringBuilder _rtf = new StringBuilder();
            _rtf.Append(@"{\rtf1\ansi\ansicpg1251\deff0{\fonttbl{\f0\fswiss Arial;}{\f1\fmodern Courier New;}}");
            _rtf.Append(@"\f0\fs24\b ").Append(GetRtfText(_title)).Append(@"\b0\par\par");
            _rtf.Append(@"\f1\fs18 ").Append(GetRtfText(GetText(_doc)));
            _rtf.Append("}");

            return _rtf.ToString();
        }

        /// <summary>
        /// Текст документа: XML с отступами или, если это не XML, байты как UTF-8
        /// </summary>
        private static string GetText(byte[] _doc)
        {
            if (_doc == null || _doc.Length == 0) { return string.Empty; }

            try
            {
                XmlDocument _xml = new XmlDocument();
                _xml.XmlResolver = null;
                using (MemoryStream _ms = new MemoryStream(_doc))
                {
                    _xml.Load(_ms);
                }

                StringBuilder _text = new StringBuilder();
                XmlWriterSettings _settings = new XmlWriterSettings();
                _settings.Indent = true;
                _settings.OmitXmlDeclaration = true;
                using (XmlWriter _writer = XmlWriter.Create(_text, _settings))
                {
                    _xml.Save(_writer);
                }

                return _text.ToString();
            }
            catch (XmlException)
            {
                return Encoding.UTF8.GetString(_doc);
            }
        }

        /// <summary>
        /// Текст в RTF: служебные символы экранируются, строки - абзацы, символы вне ASCII -
        /// \uN (N - код символа со знаком, 16 бит)
        /// </summary>
        private static string GetRtfText(string _text)
        {
            StringBuilder _rtf = new StringBuilder();

            foreach (char c in _text ?? string.Empty)
            {
                if (c == '\\' || c == '{' || c == '}') { _rtf.Append('\\').Append(c); }
                else if (c == '\n') { _rtf.Append(@"\par").Append(Environment.NewLine); }
                else if (c == '\r') { }
                else if (c == '\t') { _rtf.Append(@"\tab "); }
                else if (c > 127) { _rtf.Append(@"\u").Append((short)c).Append('?'); }
                else { _rtf.Append(c); }
            }

            return _rtf.ToString();
        }
    }
}
