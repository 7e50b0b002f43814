/*
 * Holds one record's values as notifying properties on ViewModelBase, using the same compare,
 * store and notify setter throughout. The three int keys at the top are auto-properties that never
 * notify. String fields start as string.Empty and numeric ones at zero. The three AddressFull
 * values and the Contact are created with the object, each as a separate instance.
 */
using System.Xml.Serialization;
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
  public class Filial : ViewModelBase
  {
    [Description("")]
    public int id { get; set; }
    [Description("")]
    public int company_id { get; set; }
    [Description("")]
    public int filial_id { get; set; }
    private string _company = string.Empty;
    [Description("")]
    public string company
    {
      get { return _company; }
      set
      {
        if (_company != value)
        {
          _company = value;
          OnPropertyChanged("company");
        }
      }
    }

    private string _filname = string.Empty;
    [Description("")]
    public string filname
    {
      get { return _filname; }
      set
      {
        if (_filname != value)
        {
          _filname = value;
          OnPropertyChanged("filname");
        }
      }
    }

    private string _name = string.Empty;
    [Description("")]
    public string name
    {
      get { return _name; }
      set
      {
        if (_name != value)
        {
          _name = value;
          OnPropertyChanged("name");
        }
      }
    }

    private string _shortname = string.Empty;
    [Description("")]
    public string shortname
    {
      get { return _shortname; }
      set
      {
        if (_shortname != value)
        {
          _shortname = value;
          OnPropertyChanged("shortname");
        }
      }
    }

    /// <summary>
    /// Created with the object, so AddressPost is non-null until a caller assigns null. Changes to
    /// the address's own members raise no notification from this class.
    /// </summary>
    private AddressFull _AddressPost = new AddressFull();

    [Description("")]
    public AddressFull AddressPost
    {
      get { return _AddressPost; }
      set
      {
        // Uses AddressFull's != operator, which is a reference test unless AddressFull overloads
        // it.
        if (_AddressPost != value)
        {
          _AddressPost = value;
          OnPropertyChanged("AddressPost");
        }
      }
    }

    private AddressFull _AddressFact = new AddressFull();

    [Description("")]
    public AddressFull AddressFact
    {
      get { return _AddressFact; }
      set
      {
        if (_AddressFact != value)
        {
          _AddressFact = value;
          OnPropertyChanged("AddressFact");
        }
      }
    }

    private AddressFull _AddressLegal = new AddressFull();

    [Description("")]
    public AddressFull AddressLegal
    {
      get { return _AddressLegal; }
      set
      {
        if (_AddressLegal != value)
        {
          _AddressLegal = value;
          OnPropertyChanged("AddressLegal");
        }
      }
    }

    /// <summary>
    /// Replacing the Contact notifies; editing the members of the existing instance goes unseen
    /// here.
    /// </summary>
    private Contact _Contact = new Contact();

    [Description("")]
    public Contact Contact
    {
      get { return _Contact; }
      set
      {
        if (_Contact != value)
        {
          _Contact = value;
          OnPropertyChanged("Contact");
        }
      }
    }
    private string _director = string.Empty;
    [Description("")]
    public string director
    {
      get { return _director; }
      set
      {
        if (_director != value)
        {
          _director = value;
          OnPropertyChanged("director");
        }
      }
    }

    /// <summary>
    /// Defaults to string.Empty. Assigning null stores null and notifies, because "" != null is
    /// true.
    /// </summary>
    private string _addinfo = string.Empty;
    [Description("")]
    public string addinfo
    {
      get { return _addinfo; }
      set
      {
        if (_addinfo != value)
        {
          _addinfo = value;
          OnPropertyChanged("addinfo");
        }
      }
    }

    /// <summary>
    /// A long with no range check; any value, negatives included, is stored on change.
    /// </summary>
    private long _reregfil = 0;
    [Description("")]
    public long reregfil
    {
      get { return _reregfil; }
      set
      {
        if (_reregfil != value)
        {
          _reregfil = value;
          OnPropertyChanged("reregfil");
        }
      }
    }

    /// <summary>
    /// The literal passed on change is the property name IsProfAct, not the field's lower-case
    /// spelling. Listeners match on this exact text, so it must follow any rename of the property.
    /// </summary>
    private int _isprofact = 0;
    [Description("")]
    public int IsProfAct
    {
      get { return _isprofact; }
      set
      {
        if (_isprofact != value)
        {
          _isprofact = value;
          OnPropertyChanged("IsProfAct");
        }
      }
    }

    /// <summary>
    /// Kept as text with no parsing. Nothing here checks its format or relates it to dateclose.
    /// </summary>
    private string _dateopen = string.Empty;
    [Description("")]
    public string dateopen
    {
      get { return _dateopen; }
      set
      {
        if (_dateopen != value)
        {
          _dateopen = value;
          OnPropertyChanged("dateopen");
        }
      }
    }

    private string _dateclose = string.Empty;
    [Description("")]
    public string dateclose
    {
      get { return _dateclose; }
      set
      {
        if (_dateclose != value)
        {
          _dateclose = value;
          OnPropertyChanged("dateclose");
        }
      }
    }

  }
}
