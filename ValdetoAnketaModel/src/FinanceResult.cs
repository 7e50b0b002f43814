/*
 * Holds one row of five text values as properties that notify through ViewModelBase on change.
 * Each setter stores and notifies only when the new string differs by content.
 */
using System.Xml.Serialization;
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
  public class FinanceResult : ViewModelBase
  {

    /// <summary>
    /// Defaults to string.Empty, so a new row reads as empty text rather than null.
    /// </summary>
    private string _Note = string.Empty;
    [Description("")]
    public string Note
    {
      get { return _Note; }
      set
      {
        if (_Note != value)
        {
          _Note = value;
          OnPropertyChanged("Note");
        }
      }
    }

    private string _Code = string.Empty;
    [Description("")]
    public string Code
    {
      get { return _Code; }
      set
      {
        if (_Code != value)
        {
          _Code = value;
          OnPropertyChanged("Code");
        }
      }
    }

    /// <summary>
    /// Current and Previous are strings, so no number is parsed or checked. "10" and "10.0" differ
    /// here, and assigning one over the other notifies.
    /// </summary>
    private string _Current = string.Empty;
    [Description("")]
    public string Current
    {
      get { return _Current; }
      set
      {
        if (_Current != value)
        {
          _Current = value;
          OnPropertyChanged("Current");
        }
      }
    }

    private string _Previous = string.Empty;
    [Description("")]
    public string Previous
    {
      get { return _Previous; }
      set
      {
        if (_Previous != value)
        {
          _Previous = value;
          OnPropertyChanged("Previous");
        }
      }
    }

    private string _Comment = string.Empty;
    [Description("")]
    public string Comment
    {
      get { return _Comment; }
      set
      {
        if (_Comment != value)
        {
          _Comment = value;
          OnPropertyChanged("Comment");
        }
      }
    }

  }
}
