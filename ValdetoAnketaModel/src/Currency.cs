/*
 * Pairs a currency ID with a Name as plain strings that start null; unlike the other model types
 * it raises no change notification, so edits after binding go unannounced.
 */
using System.ComponentModel;

namespace Valdeto.Anketa.Model
{
  public class Currency
  {

    private string _id;
    [Description("")]
    public string ID
    {
      get { return _id; }
      set { _id = value; }
    }

    private string _name;
    [Description("")]
    public string Name
    {
      get { return _name; }
      set { _name = value; }
    }

  }
}
