/*
 * Holds one record's values as properties of a ViewModelBase subclass, so that each value set
 * through a backed property is passed by name to OnPropertyChanged. Most properties share one
 * pattern: a private field with a non-null default, a getter that returns it, and a setter that
 * stores and notifies only when the new value differs from the stored one. The five int key
 * properties at the top are plain auto-properties and never notify. The three AddressFull objects
 * and the Contact are created with the object, so their getters return an instance until a caller
 * assigns null.
 */
using System.Xml.Serialization;
using Valdeto.Anketa.Common;
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
  /// <summary>
  /// Every notifying setter passes a string literal rather than nameof, so renaming a property
  /// without editing its literal leaves listeners receiving the old name.
  /// </summary>
  public class Emitent : ViewModelBase
  {
    /// <summary>
    /// Auto-property: assigning it calls no OnPropertyChanged, so listeners on this object are not
    /// told when the key changes.
    /// </summary>
    [Description("")]
    public int id { get; set; }
    [Description("")]
    public int company_id { get; set; }
    [Description("")]
    public int factory_id { get; set; }
    [Description("")]
    public int reg_id { get; set; }
    [Description("")]
    public int comp_id { get; set; }
    /// <summary>
    /// Starts as string.Empty rather than null, so readers can call string members on it before any
    /// assignment.
    /// </summary>
    private string _factory = string.Empty;
    [Description("")]
    public string factory
    {
      get { return _factory; }
      set
      {
        // String != compares contents, so assigning an equal string held in a different instance
        // stores nothing and raises no notification. Assigning null over the initial empty string
        // does store null and notify, and the getter then returns null.
        if (_factory != value)
        {
          _factory = value;
          OnPropertyChanged("factory");
        }
      }
    }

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

    private string _rts = string.Empty;
    [Description("")]
    public string rts
    {
      get { return _rts; }
      set
      {
        if (_rts != value)
        {
          _rts = value;
          OnPropertyChanged("rts");
        }
      }
    }

    /// <summary>
    /// Counts are long; the setter accepts any value, negatives included, with no range check.
    /// </summary>
    private long _numallface = 0;
    [Description("")]
    public long numallface
    {
      get { return _numallface; }
      set
      {
        if (_numallface != value)
        {
          _numallface = value;
          OnPropertyChanged("numallface");
        }
      }
    }

    private long _numlord = 0;
    [Description("")]
    public long numlord
    {
      get { return _numlord; }
      set
      {
        if (_numlord != value)
        {
          _numlord = value;
          OnPropertyChanged("numlord");
        }
      }
    }

    /// <summary>
    /// Decimal != ignores trailing zeros. With 1.0m stored, assigning 1.00m compares equal, so the
    /// field keeps 1.0m with its one-digit scale and nothing is notified.
    /// </summary>
    private decimal _fedcb = 0;
    [Description("")]
    public decimal fedcb
    {
      get { return _fedcb; }
      set
      {
        if (_fedcb != value)
        {
          _fedcb = value;
          OnPropertyChanged("fedcb");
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

    private string _sector = string.Empty;
    [Description("")]
    public string sector
    {
      get { return _sector; }
      set
      {
        if (_sector != value)
        {
          _sector = value;
          OnPropertyChanged("sector");
        }
      }
    }

    private string _act = string.Empty;
    [Description("")]
    public string act
    {
      get { return _act; }
      set
      {
        if (_act != value)
        {
          _act = value;
          OnPropertyChanged("act");
        }
      }
    }

    /// <summary>
    /// Created eagerly so callers can fill its members straight away. Edits made inside the
    /// AddressFull instance do not pass through this setter and so raise no AddressPost
    /// notification here.
    /// </summary>
    private AddressFull _AddressPost = new AddressFull();

    [Description("")]
    public AddressFull AddressPost
    {
      get { return _AddressPost; }
      set
      {
        // Uses AddressFull's != operator. Unless that type overloads it, this compares references,
        // so assigning a different instance with equal contents still replaces the field and
        // notifies.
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
    /// <summary>
    /// Each of the three address properties holds its own instance from construction. Changing one
    /// address never alters the other two, unless a caller assigns the same instance to more than
    /// one of them.
    /// </summary>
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
    /// Created eagerly like the addresses; replacing the whole Contact notifies, but changing its
    /// members does not notify through this class.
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

    private string _pactnum = string.Empty;
    [Description("")]
    public string pactnum
    {
      get { return _pactnum; }
      set
      {
        if (_pactnum != value)
        {
          _pactnum = value;
          OnPropertyChanged("pactnum");
        }
      }
    }

    /// <summary>
    /// Dates are kept as free text: the setter does no parsing or format check, so any string,
    /// including one that is not a date, is stored as given.
    /// </summary>
    private string _pactdate = string.Empty;
    [Description("")]
    public string pactdate
    {
      get { return _pactdate; }
      set
      {
        if (_pactdate != value)
        {
          _pactdate = value;
          OnPropertyChanged("pactdate");
        }
      }
    }

    private string _actnum = string.Empty;
    [Description("")]
    public string actnum
    {
      get { return _actnum; }
      set
      {
        if (_actnum != value)
        {
          _actnum = value;
          OnPropertyChanged("actnum");
        }
      }
    }

    private string _actdate = string.Empty;
    [Description("")]
    public string actdate
    {
      get { return _actdate; }
      set
      {
        if (_actdate != value)
        {
          _actdate = value;
          OnPropertyChanged("actdate");
        }
      }
    }

    /// <summary>
    /// Plain int with default 0 and no range check. Nothing here limits it to particular values, so
    /// 2 or -1 are stored and notified like any other change.
    /// </summary>
    private int _ista = 0;
    [Description("")]
    public int ista
    {
      get { return _ista; }
      set
      {
        if (_ista != value)
        {
          _ista = value;
          OnPropertyChanged("ista");
        }
      }
    }

    private int _isnd = 0;
    [Description("")]
    public int isnd
    {
      get { return _isnd; }
      set
      {
        if (_isnd != value)
        {
          _isnd = value;
          OnPropertyChanged("isnd");
        }
      }
    }

    private int _istorg = 0;
    [Description("")]
    public int istorg
    {
      get { return _istorg; }
      set
      {
        if (_istorg != value)
        {
          _istorg = value;
          OnPropertyChanged("istorg");
        }
      }
    }

    private int _isadr = 0;
    [Description("")]
    public int isadr
    {
      get { return _isadr; }
      set
      {
        if (_isadr != value)
        {
          _isadr = value;
          OnPropertyChanged("isadr");
        }
      }
    }

    private int _isbig = 0;
    [Description("")]
    public int isbig
    {
      get { return _isbig; }
      set
      {
        if (_isbig != value)
        {
          _isbig = value;
          OnPropertyChanged("isbig");
        }
      }
    }

    private int _isinfo = 0;
    [Description("")]
    public int isinfo
    {
      get { return _isinfo; }
      set
      {
        if (_isinfo != value)
        {
          _isinfo = value;
          OnPropertyChanged("isinfo");
        }
      }
    }
  }
}
