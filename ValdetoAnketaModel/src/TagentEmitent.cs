/*
 * Declares an empty model class that only inherits change notification from ViewModelBase.
 */
using Valdeto.Anketa.Common;

namespace Valdeto.Anketa.Model
{
  public class TagentEmitent : ViewModelBase
  {
  }
}
