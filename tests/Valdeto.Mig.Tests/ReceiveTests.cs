/*
 * Checks that RtfHelper.GetRtf builds RTF from a title and document bytes: well-formed XML is
 * re-indented and loses its declaration, other bytes print as UTF-8 text, and non-ASCII and RTF
 * control characters are escaped.
 */
using System.Text;
using Valdeto.Mig.Utilites;
using Xunit;

namespace Valdeto.Mig.Tests
{
  public class ReceiveTests
  {
    // Печать принятого документа: XML с отступами, заголовок, кириллица и служебные символы RTF
    [Fact]
    public void RtfOfXmlDocumentIsIndentedAndEscaped()
    {
      byte[] _doc = Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"UTF-8\"?><doc><a>Да {x}\\</a></doc>");

      string _rtf = new RtfHelper().GetRtf("Документ № 3/2024/РКИ", _doc);

      Assert.StartsWith(@"{\rtf1", _rtf);
      Assert.EndsWith("}", _rtf);
      // "Д" = 1044, "№" = 8470
      Assert.Contains(@"\b \u1044?\u1086?\u1082?", _rtf);
      Assert.Contains(@"\u8470? 3/2024/", _rtf);
      Assert.Contains(@"<doc>\par", _rtf);
      // Nesting adds two spaces of indent, and braces and the backslash each get a backslash
      // before them.
      Assert.Contains(@"  <a>\u1044?\u1072? \{x\}\\</a>\par", _rtf);
      Assert.DoesNotContain("<?xml", _rtf);
    }

    // Документ, который не читается как XML, печатается как текст
    [Fact]
    public void RtfOfNonXmlDocumentIsItsText()
    {
      string _rtf = new RtfHelper().GetRtf("1", Encoding.UTF8.GetBytes("строка 1\r\nline\t2"));

      Assert.Contains(@"\u1089?\u1090?\u1088?\u1086?\u1082?\u1072? 1\par", _rtf);
      // The CRLF became \par and the tab became \tab, but the last line ends straight at the
      // closing brace with no \par.
      Assert.Contains(@"line\tab 2}", _rtf);
    }
  }
}
