/*
 * Holds three text values and a TrulyObservableCollection of FinanceResult rows, all as properties
 * that notify through ViewModelBase when their value is replaced.
 */
using System.Xml.Serialization;
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
  public class FinanceResults : ViewModelBase
  {

    private string _DateStart = string.Empty;
    [Description("")]
    public string DateStart
    {
      get { return _DateStart; }
      set
      {
        if (_DateStart != value)
        {
          _DateStart = value;
          OnPropertyChanged("DateStart");
        }
      }
    }

    private string _DateEnd = string.Empty;
    [Description("")]
    public string DateEnd
    {
      get { return _DateEnd; }
      set
      {
        if (_DateEnd != value)
        {
          _DateEnd = value;
          OnPropertyChanged("DateEnd");
        }
      }
    }

    private string _Date = string.Empty;
    [Description("")]
    public string Date
    {
      get { return _Date; }
      set
      {
        if (_Date != value)
        {
          _Date = value;
          OnPropertyChanged("Date");
        }
      }
    }

    /// <summary>
    /// In this type argument the name resolves to the FinanceResult class, not to the property of
    /// the same name, because only types are looked up there.
    /// </summary>
    private TrulyObservableCollection<FinanceResult> _FinanceResult = new TrulyObservableCollection<FinanceResult>();

    [Description("")]
    public TrulyObservableCollection<FinanceResult> FinanceResult
    {
      get { return _FinanceResult; }
      set
      {
        // Only replacing the collection reaches this setter. Adding or removing rows changes the
        // existing collection and raises no FinanceResult notification from here.
        if (_FinanceResult != value)
        {
          _FinanceResult = value;
          OnPropertyChanged("FinanceResult");
        }
      }
    }
  }
}
