using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using Valdeto.Mig.Enums;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Проверка формата документа перед подписанием.
    /// XML-форматы: МИГ (RKI, RND, TRF), СТАР (STAR, STARZenith), SSP, INFO.
    /// Схемы лежат в папке Schemas рядом с программой. Схема проверяет сообщения, которые она
    /// объявляет; документ с корнем, которого в схеме нет, и документ формата без схемы
    /// проверяются только как правильный XML.
    /// </summary>
    public static class FormatHelper
    {
        /// <summary>
        /// Схема сообщений СТАР
        /// </summary>
        private const string XsdSTAR = "FCDR_13_01.xsd";

        /// <summary>
        /// XML-формат или нет
        /// </summary>
        public static bool IsFormat(codeMode _mode, codeFormatMIG _formatMig, codeFormatSTAR _formatStar, codeFormatSSP _formatSsp, codeFormatINFO _formatInfo)
        {
            switch (_mode)
            {
                case codeMode.MIG:
                    return (_formatMig == codeFormatMIG.RKI) || (_formatMig == codeFormatMIG.RND) || (_formatMig == codeFormatMIG.TRF);
                case codeMode.STAR:
                    return (_formatStar == codeFormatSTAR.STAR) || (_formatStar == codeFormatSTAR.STARZenith);
                case codeMode.SSP:
                    return _formatSsp == codeFormatSSP.SSP;
                case codeMode.INFO:
                    return _formatInfo == codeFormatINFO.INFO;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Проверка документа по схеме его формата
        /// </summary>
        /// <param name="_content">Документ</param>
        /// <param name="_docTech">Документ или техническое сообщение (схемы у них общие)</param>
        /// <param name="_error">Текст ошибок (пустой при успехе)</param>
        /// <param name="_xsd">Имя схемы (пустое для формата без схемы); по нему TrustHelper.XmlSign выбирает место ЭП</param>
        /// <returns>Документ соответствует формату</returns>
        public static bool VerifyFormat(byte[] _content, codeDocTech _docTech, codeMode _mode,
            codeFormatMIG _formatMig, codeFormatSTAR _formatStar, codeFormatSSP _formatSsp, codeFormatINFO _formatInfo,
            out string _error, out string _xsd)
        {
            _error = string.Empty;
            _xsd = string.Empty;

            if (!IsFormat(_mode, _formatMig, _formatStar, _formatSsp, _formatInfo))
            {
                _error = "Формат документа не XML ...";
                return false;
            }

            if (_mode == codeMode.STAR)
            {
                _xsd = XsdSTAR;
            }

            List<string> _errors = new List<string>();

            try
            {
                XmlReaderSettings _settings = new XmlReaderSettings();
                _settings.XmlResolver = null;
                _settings.DtdProcessing = DtdProcessing.Prohibit;

                if (_xsd.Length > 0)
                {
                    XmlSchemaSet _schemas = new XmlSchemaSet();
                    _schemas.XmlResolver = null;
                    using (XmlReader _xsdReader = XmlReader.Create(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Schemas", _xsd)))
                    {
                        _schemas.Add(null, _xsdReader);
                    }
                    _schemas.Compile();

                    // Корень, которого схема не объявляет, проверяется только как XML
                    if (_schemas.GlobalElements.Contains(GetRootName(_content)))
                    {
                        _settings.ValidationType = ValidationType.Schema;
                        _settings.Schemas = _schemas;
                        _settings.ValidationEventHandler += (s, e) =>
                        {
                            if (e.Severity == XmlSeverityType.Error)
                            {
                                _errors.Add("[" + e.Exception.LineNumber + ":" + e.Exception.LinePosition + "] " + e.Message);
                            }
                        };
                    }
                }

                using (MemoryStream _ms = new MemoryStream(_content))
                {
                    using (XmlReader _reader = XmlReader.Create(_ms, _settings))
                    {
                        while (_reader.Read()) { }
                    }
                }
            }
            catch (Exception ex)
            {
                _errors.Add(ex.Message);
            }

            if (_errors.Count > 0)
            {
                _error = "Документ не соответствует формату" + (_xsd.Length > 0 ? " (схема " + _xsd + ")" : string.Empty) + ":" +
                    Environment.NewLine + string.Join(Environment.NewLine, _errors);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Имя корневого элемента документа
        /// </summary>
        private static XmlQualifiedName GetRootName(byte[] _content)
        {
            XmlReaderSettings _settings = new XmlReaderSettings();
            _settings.XmlResolver = null;
            _settings.DtdProcessing = DtdProcessing.Prohibit;

            using (MemoryStream _ms = new MemoryStream(_content))
            {
                using (XmlReader _reader = XmlReader.Create(_ms, _settings))
                {
                    _reader.MoveToContent();
                    return new XmlQualifiedName(_reader.LocalName, _reader.NamespaceURI);
                }
            }
        }
    }
}
