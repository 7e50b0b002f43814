/*
 * Declares an enum with no named members, so only zero or cast values exist.
 */
namespace Valdeto.Anketa.Enums
{
  public enum codeMode
  {
  }
}
