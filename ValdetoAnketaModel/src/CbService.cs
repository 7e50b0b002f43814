/*
 * Models one securities row with a number, name, inn, registration number, kind and three decimal
 * amounts, each a property that reports changes through ViewModelBase.OnPropertyChanged. Every
 * setter compares the new value with the stored one and raises nothing when they are equal.
 * Strings start as empty strings and numbers at zero.
 */
using System.ComponentModel;
using Valdeto.Anketa.Common;

namespace Valdeto.Anketa.Model
{
  /// <summary>
  /// Rows of this type fill the CbService1 to CbService4 lists of AnketaRCB.
  /// </summary>
  public class CbService : ViewModelBase
  {
    int _num;
    [Description("")]
    public int num
    {
      get { return _num; }
      set
      {
        if (_num != value)
        {
          _num = value;
          // The event name is a literal that must match the property name; if the property is
          // renamed without this string, listeners for num miss the change.
          OnPropertyChanged("num");
        }
      }
    }
    string _name = string.Empty;
    [Description("")]
    public string name
    {
      get { return _name; }
      set
      {
        // String != compares text, so a new string instance with the same text raises no event,
        // while assigning null over an empty field does raise one and stores null.
        if (_name != value)
        {
          _name = value;
          OnPropertyChanged("name");
        }
      }
    }
    string _inn = string.Empty;
    [Description("")]
    public string inn
    {
      get { return _inn; }
      set
      {
        if (_inn != value)
        {
          _inn = value;
          OnPropertyChanged("inn");
        }
      }
    }
    string _regnumber = string.Empty;
    [Description("")]
    public string regnumber
    {
      get { return _regnumber; }
      set
      {
        if (_regnumber != value)
        {
          _regnumber = value;
          OnPropertyChanged("regnumber");
        }
      }
    }
    string _kindcb = string.Empty;
    [Description("")]
    public string kindcb
    {
      get { return _kindcb; }
      set
      {
        if (_kindcb != value)
        {
          _kindcb = value;
          OnPropertyChanged("kindcb");
        }
      }
    }
    decimal _cball;
    [Description("")]
    public decimal cball
    {
      get { return _cball; }
      set
      {
        // Decimal equality ignores trailing zeros, so setting 1.00m when 1.0m is stored counts as
        // no change and the field keeps 1.0m.
        if (_cball != value)
        {
          _cball = value;
          OnPropertyChanged("cball");
        }
      }
    }
    decimal _cbhran;
    [Description("")]
    public decimal cbhran
    {
      get { return _cbhran; }
      set
      {
        if (_cbhran != value)
        {
          _cbhran = value;
          OnPropertyChanged("cbhran");
        }
      }
    }
    decimal _costpaket;
    [Description("")]
    public decimal costpaket
    {
      get { return _costpaket; }
      set
      {
        if (_costpaket != value)
        {
          _costpaket = value;
          OnPropertyChanged("costpaket");
        }
      }
    }
  }
}
