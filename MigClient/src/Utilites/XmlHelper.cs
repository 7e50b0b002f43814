/*
 * Converts model objects to and from XML with XmlSerializer. CreateXML serializes an object into
 * an XmlDocument. The two ReadXML overloads load XML from a file path or from bytes, strip
 * prefixes with ClearPrefix, and deserialize into a new object of the model's runtime type. Read
 * failures are logged, shown in a message box unless _robot is true, and returned as null.
 */
using System;
using System.IO;
using System.Xml;
using System.Reflection;
using System.Xml.Serialization;
using System.Windows;

namespace Valdeto.Mig.Utilites
{
    public static partial class XmlHelper
    {
        /// <summary>
        /// Сериализация
        /// </summary>
        /// <param name="_model">Модель</param>
        /// <returns></returns>
        public static XmlDocument CreateXML(object _model)
        {
            XmlDocument xDoc = new XmlDocument();
            // The serializer is built from the runtime type, so a null _model throws
            // NullReferenceException here; CreateXML has no catch, so the exception reaches the
            // caller.
            XmlSerializer xmlSer = new XmlSerializer(_model.GetType());

            using (MemoryStream tmpstm = new MemoryStream())
            {
                xmlSer.Serialize(tmpstm, _model);
                // Rewind after writing; without it Load would start at the end of the stream and
                // find no root element.
                tmpstm.Position = 0;
                xDoc.Load(tmpstm);
            }
            MemoryManagement.FlushMemory();

            return xDoc;
        }

        /// <summary>
        /// Десериализация
        /// </summary>
        /// <param name="_robot">Робот или нет</param>
        /// <param name="_xmlFile">Файл</param>
        /// <param name="_model">Модель</param>
        /// <returns></returns>
        public static object ReadXML(Boolean _robot, string _xmlFile, object _model)
        {
            XmlDocument xDoc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities that the file refers
            // to.
            xDoc.XmlResolver = null;
            String res = "";

            try
            {
                xDoc.Load(_xmlFile);
                XmlSerializer xmlSer = new XmlSerializer(_model.GetType());
                res = xDoc.OuterXml;
                // Strips the "av:" prefix from element and attribute names (text and values stay), so
                // prefixed names match the model's.
                res = ClearPrefix(res);

                // _model only supplies the target type; the deserialized result is a new object,
                // and it replaces _model as the return value.
                _model = xmlSer.Deserialize(new StringReader(res));
            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                if (!_robot)
                {
                    MessageBox.Show(ex.Message);
                }

                // Any failure, including a missing file, malformed XML or a null _model, returns
                // null after logging.
                _model = null;
            }

            return _model;
        }

        /// <summary>
        /// Десериализация
        /// </summary>
        /// <param name="_robot">Робот или нет</param>
        /// <param name="_content">Данные</param>
        /// <param name="_model">Модель</param>
        /// <returns></returns>
        public static object ReadXML(Boolean _robot, byte[] _content, object _model)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            String res = "";

            try
            {
                using (MemoryStream ms = new MemoryStream(_content))
                {
                    // StreamReader picks the encoding from a byte order mark and otherwise reads
                    // the bytes as UTF-8.
                    using (StreamReader sr = new StreamReader(ms))
                    {
                        xDoc.LoadXml(sr.ReadToEnd());
                    }
                }
                XmlSerializer xmlSer = new XmlSerializer(_model.GetType());
                res = xDoc.OuterXml;
                res = ClearPrefix(res);

                _model = xmlSer.Deserialize(new StringReader(res));
            }
            catch (Exception ex)
            {
                LogHelper.addLog(MethodBase.GetCurrentMethod().Name, ex);
                if (!_robot)
                {
                    MessageBox.Show(ex.Message);
                }

                // A null _content fails in the MemoryStream constructor inside the try, so it also
                // ends here with null.
                _model = null;
            }

            return _model;
        }
    }
}
