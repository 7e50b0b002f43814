/*
 * Writes a DataTable as an XML Spreadsheet 2003 workbook using only XmlWriter. SaveTable emits the
 * workbook header and two named styles, then one worksheet whose first row holds the column
 * captions, followed by one row per data row. WriteCell produces every cell and chooses the Data
 * type from the .NET value. Elements are opened and closed strictly in nesting order, so each
 * WriteEndElement must match an earlier WriteStartElement.
 */
using System;
using System.Data;
using System.Text;
using System.Xml;

namespace Valdeto.Mig.Utilites
{
    /// <summary>
    /// Выгрузка в Excel (поле MainClient._Excel): таблица пишется в файл XML Spreadsheet 2003,
    /// который открывают Excel и другие табличные программы; офисная программа для записи не нужна.
    /// </summary>
    public class ExcelHelper
    {
        /// <summary>
        /// Every element and every ss-prefixed attribute uses this namespace.
        /// </summary>
        private const string _ns = "urn:schemas-microsoft-com:office:spreadsheet";

        /// <summary>
        /// Запись таблицы на один лист: первая строка - имена столбцов, затем строки таблицы.
        /// Даты и числа пишутся своими типами, остальное - текстом, пустое значение - пустой
        /// ячейкой. Имя листа - не длиннее 31 знака и без знаков : \ / ? * [ ].
        /// </summary>
        /// <param name="_table">Таблица</param>
        /// <param name="_sheet">Имя листа</param>
        /// <param name="_fileName">Файл (создается или перезаписывается)</param>
        public void SaveTable(DataTable _table, string _sheet, string _fileName)
        {
            XmlWriterSettings _settings = new XmlWriterSettings();
            _settings.Indent = true;
            // UTF-8 without a byte order mark; Cyrillic captions and values are stored as UTF-8
            // bytes.
            _settings.Encoding = new UTF8Encoding(false);

            using (XmlWriter _xml = XmlWriter.Create(_fileName, _settings))
            {
                _xml.WriteStartDocument();
                // The mso-application instruction marks the .xml file as an Excel spreadsheet.
                _xml.WriteProcessingInstruction("mso-application", "progid=\"Excel.Sheet\"");
                _xml.WriteStartElement("", "Workbook", _ns);
                // Binds the ss prefix to the same namespace, so the attributes below come out as
                // ss:ID, ss:Type and so on.
                _xml.WriteAttributeString("xmlns", "ss", null, _ns);

                //стили: заголовок и дата
                _xml.WriteStartElement("", "Styles", _ns);
                _xml.WriteStartElement("", "Style", _ns);
                // Style IDs h and d are referenced later through WriteCell, for the bold header
                // and the date format.
                _xml.WriteAttributeString("ss", "ID", _ns, "h");
                _xml.WriteStartElement("", "Font", _ns);
                _xml.WriteAttributeString("ss", "Bold", _ns, "1");
                _xml.WriteEndElement();
                _xml.WriteEndElement();
                _xml.WriteStartElement("", "Style", _ns);
                _xml.WriteAttributeString("ss", "ID", _ns, "d");
                _xml.WriteStartElement("", "NumberFormat", _ns);
                _xml.WriteAttributeString("ss", "Format", _ns, "General Date");
                _xml.WriteEndElement();
                _xml.WriteEndElement();
                _xml.WriteEndElement();

                _xml.WriteStartElement("", "Worksheet", _ns);
                _xml.WriteAttributeString("ss", "Name", _ns, _sheet);
                _xml.WriteStartElement("", "Table", _ns);

                _xml.WriteStartElement("", "Row", _ns);
                foreach (DataColumn _column in _table.Columns)
                {
                    // Caption falls back to ColumnName when no caption was set, so a column
                    // without a caption still gets a header.
                    WriteCell(_xml, "h", "String", _column.Caption);
                }
                _xml.WriteEndElement();

                foreach (DataRow _row in _table.Rows)
                {
                    _xml.WriteStartElement("", "Row", _ns);
                    foreach (DataColumn _column in _table.Columns)
                    {
                        object _value = _row[_column];
                        // Database nulls become a Cell with no Data child, which keeps the
                        // following cells in their own columns.
                        if (_value == DBNull.Value)
                        {
                            WriteCell(_xml, null, null, null);
                        }
                        else if (_value is DateTime)
                        {
                            // Written in ISO form with milliseconds and no time zone. The d style
                            // then displays it as a general date.
                            WriteCell(_xml, "d", "DateTime", ((DateTime)_value).ToString("yyyy-MM-ddTHH:mm:ss.fff"));
                        }
                        else if (_value is int || _value is long || _value is decimal || _value is double)
                        {
                            // Invariant culture keeps a dot as the decimal separator, so 1234.5 is
                            // not written as 1234,5 under a Russian locale. Types not listed here,
                            // such as float, short and byte, fall through to text.
                            WriteCell(_xml, null, "Number", Convert.ToString(_value, System.Globalization.CultureInfo.InvariantCulture));
                        }
                        else
                        {
                            WriteCell(_xml, null, "String", _value.ToString());
                        }
                    }
                    _xml.WriteEndElement();
                }

                // Closes Table, Worksheet and Workbook, in that order.
                _xml.WriteEndElement();
                _xml.WriteEndElement();
                _xml.WriteEndElement();
                _xml.WriteEndDocument();
            }
        }

        private static void WriteCell(XmlWriter _xml, string _style, string _type, string _text)
        {
            _xml.WriteStartElement("", "Cell", _ns);
            // The style is optional; only header and date cells pass one.
            if (_style != null)
            {
                _xml.WriteAttributeString("ss", "StyleID", _ns, _style);
            }
            if (_type != null)
            {
                _xml.WriteStartElement("", "Data", _ns);
                _xml.WriteAttributeString("ss", "Type", _ns, _type);
                _xml.WriteString(_text);
                _xml.WriteEndElement();
            }
            _xml.WriteEndElement();
        }
    }
}
