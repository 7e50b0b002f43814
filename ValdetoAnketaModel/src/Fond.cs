/*
 * Holds six values of one record as ViewModelBase properties. Each setter stores and notifies only
 * when the value differs, and every field starts at zero or string.Empty.
 */
using System.Xml.Serialization;
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
  public class Fond : ViewModelBase
  {
    /// <summary>
    /// An int with no range check. Since 0 is the initial value, assigning 0 to a new object raises
    /// no notification.
    /// </summary>
    private int _num = 0;
    [Description("")]
    public int num
    {
      get { return _num; }
      set
      {
        if (_num != value)
        {
          _num = value;
          OnPropertyChanged("num");
        }
      }
    }

    private string _deponent = string.Empty;
    [Description("")]
    public string deponent
    {
      get { return _deponent; }
      set
      {
        if (_deponent != value)
        {
          _deponent = value;
          OnPropertyChanged("deponent");
        }
      }
    }

    private string _uprav = string.Empty;
    [Description("")]
    public string uprav
    {
      get { return _uprav; }
      set
      {
        if (_uprav != value)
        {
          _uprav = value;
          OnPropertyChanged("uprav");
        }
      }
    }

    /// <summary>
    /// numdate is text, not a number or a date; no parsing or format check happens, so any string
    /// is stored.
    /// </summary>
    private string _numdate = string.Empty;
    [Description("")]
    public string numdate
    {
      get { return _numdate; }
      set
      {
        if (_numdate != value)
        {
          _numdate = value;
          OnPropertyChanged("numdate");
        }
      }
    }

    private int _numoper = 0;
    [Description("")]
    public int numoper
    {
      get { return _numoper; }
      set
      {
        if (_numoper != value)
        {
          _numoper = value;
          OnPropertyChanged("numoper");
        }
      }
    }

    /// <summary>
    /// Decimal equality ignores scale. With 5.0m stored, assigning 5.00m is not a change, so the
    /// field keeps 5.0m.
    /// </summary>
    private decimal _actives = 0;
    [Description("")]
    public decimal actives
    {
      get { return _actives; }
      set
      {
        if (_actives != value)
        {
          _actives = value;
          OnPropertyChanged("actives");
        }
      }
    }
  }
}
