/*
 * Checks that ExcelHelper.SaveTable writes a DataTable as a SpreadsheetML workbook. The workbook
 * must have the mso-application instruction, a named worksheet, a header row and typed cells. Also
 * checks that LogHelper keeps its entries in call order and that Clear drops them.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Valdeto.Mig.Utilites;
using Xunit;

namespace Valdeto.Mig.Tests
{
  public class JournalTests
  {
    /// <summary>
    /// SpreadsheetML namespace; every Worksheet, Table, Row, Cell and Data element the test reads
    /// is in it.
    /// </summary>
    private static readonly XNamespace _ss = "urn:schemas-microsoft-com:office:spreadsheet";

    [Fact]
    public void SaveTableWritesHeaderAndRowsWithTypes()
    {
      DataTable _table = new DataTable();
      _table.Columns.Add("Дата", typeof(DateTime));
      _table.Columns.Add("Документ");
      _table.Columns.Add("Размер", typeof(long));
      _table.Rows.Add(new DateTime(2024, 3, 1, 10, 20, 30), "Отчет <1> & \"2\"", 1536L);
      // A null date in the second row checks the empty-value case: that row still has three Cell
      // elements, but its first one has no Data child.
      _table.Rows.Add(null, "Пустая дата", 0L);

      string _file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
      try
      {
        new ExcelHelper().SaveTable(_table, "Журнал МИГ входящие", _file);

        XDocument _xml = XDocument.Load(_file);
        Assert.Equal("mso-application", _xml.Nodes().OfType<XProcessingInstruction>().Single().Target);
        XElement _sheet = _xml.Root.Element(_ss + "Worksheet");
        Assert.Equal("Журнал МИГ входящие", (string)_sheet.Attribute(_ss + "Name"));

        var _rows = _sheet.Element(_ss + "Table").Elements(_ss + "Row")
          .Select(r => r.Elements(_ss + "Cell").Select(c => c.Element(_ss + "Data")).ToList()).ToList();
        Assert.Equal(3, _rows.Count);
        Assert.Equal(new[] { "Дата", "Документ", "Размер" }, _rows[0].Select(d => d.Value));
        // Every row, the header included, must have exactly one Cell per column.
        Assert.All(_rows, r => Assert.Equal(3, r.Count));

        Assert.Equal("DateTime", (string)_rows[1][0].Attribute(_ss + "Type"));
        // DateTime cells are expected in ISO form with milliseconds; for example, 10:20:30 is
        // written as 10:20:30.000.
        Assert.Equal("2024-03-01T10:20:30.000", _rows[1][0].Value);
        // The text holds <, & and quotes. It must come back unchanged after XDocument.Load, so
        // SaveTable has to escape them.
        Assert.Equal("Отчет <1> & \"2\"", _rows[1][1].Value);
        Assert.Equal("Number", (string)_rows[1][2].Attribute(_ss + "Type"));
        Assert.Equal("1536", _rows[1][2].Value);
        // пустое значение - ячейка без данных
        Assert.Null(_rows[2][0]);
      }
      finally
      {
        // Runs even when an assert fails, so the temp file is always removed.
        File.Delete(_file);
      }
    }

    [Fact]
    public void LogTextAndClear()
    {
      // другие тесты могут писать в тот же протокол одновременно: строки этого теста - по метке
      string _marker = Guid.NewGuid().ToString();
      LogHelper.addLog("Первый", _marker + " 1");
      LogHelper.addLog("Второй", _marker + " 2");

      // The log is split into lines and only lines carrying this test's marker are kept.
      string[] _lines = LogHelper.GetLog().Split(new[] { Environment.NewLine }, StringSplitOptions.None)
        .Where(l => l.Contains(_marker)).ToArray();
      Assert.Equal(2, _lines.Length);
      // Each line must end with the source in square brackets followed by the text, in call order;
      // the prefix before it is not checked.
      Assert.EndsWith(" [Первый] " + _marker + " 1", _lines[0]);
      Assert.EndsWith(" [Второй] " + _marker + " 2", _lines[1]);

      LogHelper.Clear();
      Assert.DoesNotContain(_marker, LogHelper.GetLog());
    }
  }
}
