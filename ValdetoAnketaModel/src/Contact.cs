/*
 * Stores the contact details phone, fax, email, internet and an extra contact line as strings that
 * start empty and report changes through ViewModelBase. No format checks are made: any text,
 * including null, is accepted and stored as given. Each setter follows the same pattern of
 * comparing, storing, then notifying, so adding a field means copying it with its own backing
 * field and a matching literal event name.
 */
using System.ComponentModel;
using Valdeto.Anketa.Common;

namespace Valdeto.Anketa.Model
{
  public class Contact : ViewModelBase
  {
    private string _Phone = string.Empty;
    [Description("")]
    public string Phone
    {
      get { return _Phone; }
      set
      {
        // An equal value leaves the field as it is and raises nothing, so a binding that writes
        // back the same text causes no further notification.
        if (_Phone != value)
        {
          _Phone = value;
          OnPropertyChanged("Phone");
        }
      }
    }
    private string _Fax = string.Empty;
    [Description("")]
    public string Fax
    {
      get { return _Fax; }
      set
      {
        if (_Fax != value)
        {
          _Fax = value;
          OnPropertyChanged("Fax");
        }
      }
    }
    private string _Email = string.Empty;
    [Description("")]
    public string Email
    {
      get { return _Email; }
      set
      {
        if (_Email != value)
        {
          _Email = value;
          OnPropertyChanged("Email");
        }
      }
    }
    private string _Internet = string.Empty;
    [Description("")]
    public string Internet
    {
      get { return _Internet; }
      set
      {
        if (_Internet != value)
        {
          _Internet = value;
          OnPropertyChanged("Internet");
        }
      }
    }
    private string _AddContact = string.Empty;
    [Description("")]
    public string AddContact
    {
      get { return _AddContact; }
      set
      {
        if (_AddContact != value)
        {
          _AddContact = value;
          OnPropertyChanged("AddContact");
        }
      }
    }
  }
}
