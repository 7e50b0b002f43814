/*
 * Holds one record's values as ViewModelBase properties: text fields, decimal amounts, int values,
 * three AddressFull objects, a Contact, and two TrulyObservableCollection lists of Colleg and
 * Founder items. Every property except company_id uses the compare, store and notify setter, so
 * reassigning an equal value is silent. All backed fields start non-null, so nested objects and
 * lists can be filled right after construction. Lists and nested objects report only their own
 * replacement through these setters, not edits made inside them.
 */
using System.Xml.Serialization;
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
  public class GeneralInfo : ViewModelBase
  {
    /// <summary>
    /// Auto-property with no notification; setting it after construction changes the value without
    /// telling listeners.
    /// </summary>
    [Description("")]
    public int company_id { get; set; }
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

    /// <summary>
    /// fullname and fullnamefirm are independent fields; setting one never updates the other.
    /// </summary>
    private string _fullname = string.Empty;
    [Description("")]
    public string fullname
    {
      get { return _fullname; }
      set
      {
        if (_fullname != value)
        {
          _fullname = value;
          OnPropertyChanged("fullname");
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

    private string _fullnamefirm = string.Empty;
    [Description("")]
    public string fullnamefirm
    {
      get { return _fullnamefirm; }
      set
      {
        if (_fullnamefirm != value)
        {
          _fullnamefirm = value;
          OnPropertyChanged("fullnamefirm");
        }
      }
    }

    private string _shortnamefirm = string.Empty;
    [Description("")]
    public string shortnamefirm
    {
      get { return _shortnamefirm; }
      set
      {
        if (_shortnamefirm != value)
        {
          _shortnamefirm = value;
          OnPropertyChanged("shortnamefirm");
        }
      }
    }

    private string _namepeoplelanguage = string.Empty;
    [Description("")]
    public string namepeoplelanguage
    {
      get { return _namepeoplelanguage; }
      set
      {
        if (_namepeoplelanguage != value)
        {
          _namepeoplelanguage = value;
          OnPropertyChanged("namepeoplelanguage");
        }
      }
    }

    private string _nameforeignlanguage = string.Empty;
    [Description("")]
    public string nameforeignlanguage
    {
      get { return _nameforeignlanguage; }
      set
      {
        if (_nameforeignlanguage != value)
        {
          _nameforeignlanguage = value;
          OnPropertyChanged("nameforeignlanguage");
        }
      }
    }

    private string _ogrn = string.Empty;
    [Description("")]
    public string ogrn
    {
      get { return _ogrn; }
      set
      {
        if (_ogrn != value)
        {
          _ogrn = value;
          OnPropertyChanged("ogrn");
        }
      }
    }

    private string _inn = string.Empty;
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
    /// <summary>
    /// Each text field is stored as given, with no trimming or format check. So " 123" and "123"
    /// are different values, and switching between them notifies.
    /// </summary>
    private string _fns = string.Empty;
    [Description("")]
    public string fns
    {
      get { return _fns; }
      set
      {
        if (_fns != value)
        {
          _fns = value;
          OnPropertyChanged("fns");
        }
      }
    }

    private string _fnsnumber = string.Empty;
    [Description("")]
    public string fnsnumber
    {
      get { return _fnsnumber; }
      set
      {
        if (_fnsnumber != value)
        {
          _fnsnumber = value;
          OnPropertyChanged("fnsnumber");
        }
      }
    }

    private string _regnum = string.Empty;
    [Description("")]
    public string regnum
    {
      get { return _regnum; }
      set
      {
        if (_regnum != value)
        {
          _regnum = value;
          OnPropertyChanged("regnum");
        }
      }
    }

    /// <summary>
    /// regdate and inforegdate are free text. No parsing happens, so no date validity or ordering
    /// rule is enforced here.
    /// </summary>
    private string _regdate = string.Empty;
    [Description("")]
    public string regdate
    {
      get { return _regdate; }
      set
      {
        if (_regdate != value)
        {
          _regdate = value;
          OnPropertyChanged("regdate");
        }
      }
    }

    private string _regorgan = string.Empty;
    [Description("")]
    public string regorgan
    {
      get { return _regorgan; }
      set
      {
        if (_regorgan != value)
        {
          _regorgan = value;
          OnPropertyChanged("regorgan");
        }
      }
    }

    private string _inforegnum = string.Empty;
    [Description("")]
    public string inforegnum
    {
      get { return _inforegnum; }
      set
      {
        if (_inforegnum != value)
        {
          _inforegnum = value;
          OnPropertyChanged("inforegnum");
        }
      }
    }

    private string _inforegdate = string.Empty;
    [Description("")]
    public string inforegdate
    {
      get { return _inforegdate; }
      set
      {
        if (_inforegdate != value)
        {
          _inforegdate = value;
          OnPropertyChanged("inforegdate");
        }
      }
    }

    /// <summary>
    /// director and position are independent strings; no setter here keeps them consistent with
    /// each other or with Contact.
    /// </summary>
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

    private string _position = string.Empty;
    [Description("")]
    public string position
    {
      get { return _position; }
      set
      {
        if (_position != value)
        {
          _position = value;
          OnPropertyChanged("position");
        }
      }
    }

    /// <summary>
    /// The three address fields are declared together ahead of their properties, and each gets its
    /// own instance. Editing AddressFact leaves AddressPost and AddressLegal untouched, unless a
    /// caller shares one instance between them.
    /// </summary>
    private AddressFull _AddressFact = new AddressFull();
    private AddressFull _AddressPost = new AddressFull();
    private AddressFull _AddressLegal = new AddressFull();

    [Description("")]
    public AddressFull AddressFact
    {
      get { return _AddressFact; }
      set
      {
        // AddressFull's != decides what counts as a change. Without an overload on that type it
        // compares references, so a new instance holding equal data still notifies.
        if (_AddressFact != value)
        {
          _AddressFact = value;
          OnPropertyChanged("AddressFact");
        }
      }
    }
    [Description("")]
    public AddressFull AddressPost
    {
      get { return _AddressPost; }
      set
      {
        if (_AddressPost != value)
        {
          _AddressPost = value;
          OnPropertyChanged("AddressPost");
        }
      }
    }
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
    /// Created with the object so callers can set its members at once; those edits raise no Contact
    /// notification here.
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

    /// <summary>
    /// The element type name Colleg resolves to the class even though this class also has a
    /// property named Colleg, because a type argument looks up types only.
    /// </summary>
    private TrulyObservableCollection<Colleg> _Colleg = new TrulyObservableCollection<Colleg>();

    [Description("")]
    public TrulyObservableCollection<Colleg> Colleg
    {
      get { return _Colleg; }
      set
      {
        // Only replacing the whole list reaches this setter. Add or Remove on the current list
        // bypasses it and calls no OnPropertyChanged here.
        if (_Colleg != value)
        {
          _Colleg = value;
          OnPropertyChanged("Colleg");
        }
      }
    }

    private TrulyObservableCollection<Founder> _Founder = new TrulyObservableCollection<Founder>();

    /// <summary>
    /// Holds Founder items, each with its own notifying setters. Replacing the list notifies
    /// Founder, while editing an item's fields goes through that item's setters instead.
    /// </summary>
    [Description("")]
    public TrulyObservableCollection<Founder> Founder
    {
      get { return _Founder; }
      set
      {
        if (_Founder != value)
        {
          _Founder = value;
          OnPropertyChanged("Founder");
        }
      }
    }

    /// <summary>
    /// Amounts use decimal equality. With 100m stored, assigning 100.00m is not a change: no
    /// notification is raised and the stored value keeps its original scale.
    /// </summary>
    private decimal _sobcap = 0;
    [Description("")]
    public decimal sobcap
    {
      get { return _sobcap; }
      set
      {
        if (_sobcap != value)
        {
          _sobcap = value;
          OnPropertyChanged("sobcap");
        }
      }
    }

    private decimal _ustavcap = 0;
    [Description("")]
    public decimal ustavcap
    {
      get { return _ustavcap; }
      set
      {
        if (_ustavcap != value)
        {
          _ustavcap = value;
          OnPropertyChanged("ustavcap");
        }
      }
    }

    /// <summary>
    /// No relation between sobcap, ustavcap and active is enforced; each is set on its own and
    /// accepts any value, negatives included.
    /// </summary>
    private decimal _active = 0;
    [Description("")]
    public decimal active
    {
      get { return _active; }
      set
      {
        if (_active != value)
        {
          _active = value;
          OnPropertyChanged("active");
        }
      }
    }

    /// <summary>
    /// An int with default 0 and no range check, so values other than 0 and 1 are stored as given.
    /// </summary>
    private int _isfilial = 0;
    [Description("")]
    public int isfilial
    {
      get { return _isfilial; }
      set
      {
        if (_isfilial != value)
        {
          _isfilial = value;
          OnPropertyChanged("isfilial");
        }
      }
    }

    private int _isagency = 0;
    [Description("")]
    public int isagency
    {
      get { return _isagency; }
      set
      {
        if (_isagency != value)
        {
          _isagency = value;
          OnPropertyChanged("isagency");
        }
      }
    }

    private string _okonh = string.Empty;
    [Description("")]
    public string okonh
    {
      get { return _okonh; }
      set
      {
        if (_okonh != value)
        {
          _okonh = value;
          OnPropertyChanged("okonh");
        }
      }
    }

    private string _okpo = string.Empty;
    [Description("")]
    public string okpo
    {
      get { return _okpo; }
      set
      {
        if (_okpo != value)
        {
          _okpo = value;
          OnPropertyChanged("okpo");
        }
      }
    }

    private string _kfs = string.Empty;
    [Description("")]
    public string kfs
    {
      get { return _kfs; }
      set
      {
        if (_kfs != value)
        {
          _kfs = value;
          OnPropertyChanged("kfs");
        }
      }
    }

    /// <summary>
    /// kopf, like okonh, okpo and kfs, is text with the same setter. Assigning null over the
    /// initial string.Empty stores null and notifies, and the getter then returns null.
    /// </summary>
    private string _kopf = string.Empty;
    [Description("")]
    public string kopf
    {
      get { return _kopf; }
      set
      {
        if (_kopf != value)
        {
          _kopf = value;
          OnPropertyChanged("kopf");
        }
      }
    }
  }
}
