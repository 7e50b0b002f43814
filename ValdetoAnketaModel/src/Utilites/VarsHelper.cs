namespace Valdeto.Anketa.Utilites
{
  /// <summary>
  /// Общие значения отчетного периода (пишет Period).
  /// </summary>
  public static class VarsHelper
  {
    public static int _quarter;
    public static int _year;
  }
}
