/*
 * Holds one person entry, Fio and Position, as strings that start empty and raise
 * OnPropertyChanged only when the value really differs.
 */
using System.ComponentModel;
using Valdeto.Anketa.Common;

namespace Valdeto.Anketa.Model
{
  public class Colleg : ViewModelBase
  {
    string _fio = string.Empty;
    [Description("")]
    public string Fio
    {
      get { return _fio; }
      set
      {
        if (_fio != value)
        {
          _fio = value;
          // This literal and the property name must change together.
          OnPropertyChanged("Fio");
        }
      }
    }
    string _position = string.Empty;
    [Description("")]
    public string Position
    {
      get { return _position; }
      set
      {
        if (_position != value)
        {
          _position = value;
          OnPropertyChanged("Position");
        }
      }
    }
  }
}
