/*
 * Declares an empty enum: it has no named values, only its default zero or casts.
 */
namespace Valdeto.Anketa.Enums
{
  public enum codeType
  {
  }
}
