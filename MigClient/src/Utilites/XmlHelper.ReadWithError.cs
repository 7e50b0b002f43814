using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using System.Windows;

namespace Valdeto.Mig.Utilites
{
    public static partial class XmlHelper
    {
        /// <summary>
        /// Десериализация; текст ошибки возвращается вызывающему, который сам пишет его в протокол
        /// </summary>
        /// <param name="_robot">Робот или нет</param>
        /// <param name="_content">Данные</param>
        /// <param name="_model">Модель</param>
        /// <param name="_error">Текст ошибки (пустой при успехе)</param>
        /// <returns></returns>
        public static object ReadXML(Boolean _robot, byte[] _content, object _model, out string _error)
        {
            XmlDocument xDoc = new XmlDocument();
            xDoc.XmlResolver = null;
            String res = "";
            _error = string.Empty;

            try
            {
                using (MemoryStream ms = new MemoryStream(_content))
                {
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
                _error = ex.Message;
                if (ex.InnerException != null) { _error += " " + ex.InnerException.Message; }

                if (!_robot)
                {
                    ShowMessage(_error);
                }

                _model = null;
            }

            return _model;
        }

        /// <summary>
        /// Снятие префикса "av:" с имен элементов и атрибутов (текст и значения не меняются)
        /// </summary>
        private static string ClearPrefix(string _xml)
        {
            return Regex.Replace(_xml, @"(</?|\s)av:(?=[^<>]*>)", "$1");
        }

        /// <summary>
        /// Сообщение пользователю; отдельный метод, чтобы WPF загружался только при показе
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void ShowMessage(string _text)
        {
            MessageBox.Show(_text);
        }
    }
}
