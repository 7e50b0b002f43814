/*
 * Holds four text values of one entry as ViewModelBase properties. Each setter stores and notifies
 * only when the string differs by content, and all four start as string.Empty.
 */
using System.Xml.Serialization;
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
  public class Founder : ViewModelBase
  {
    private string _fio = string.Empty;
    /// <summary>
    /// The notification text is the capitalised property name Fio, not the field's spelling.
    /// Because it is a literal, it must be changed along with any rename.
    /// </summary>
    [Description("")]
    public string Fio
    {
      get { return _fio; }
      set
      {
        if (_fio != value)
        {
          _fio = value;
          OnPropertyChanged("Fio");
        }
      }
    }

    private string _fullname = string.Empty;
    [Description("")]
    public string FullName
    {
      get { return _fullname; }
      set
      {
        if (_fullname != value)
        {
          _fullname = value;
          OnPropertyChanged("FullName");
        }
      }
    }

    private string _inn = string.Empty;
    [Description("")]
    public string Inn
    {
      get { return _inn; }
      set
      {
        if (_inn != value)
        {
          _inn = value;
          OnPropertyChanged("Inn");
        }
      }
    }

    private string _address = string.Empty;
    [Description("")]
    public string Address
    {
      get { return _address; }
      set
      {
        if (_address != value)
        {
          _address = value;
          OnPropertyChanged("Address");
        }
      }
    }
  }
}
