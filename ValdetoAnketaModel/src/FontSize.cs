/*
 * Holds three text settings as plain auto-properties; they raise no change notification and start
 * as null.
 */
using System.Xml.Serialization;
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
  public class FontSize
  {
    [Description("")]
    public string DefaultFontSize { get; set; }
    [Description("")]
    public string MarginBorderDefault { get; set; }
    [Description("")]
    public string MarginBorderHeader { get; set; }
  }
}
