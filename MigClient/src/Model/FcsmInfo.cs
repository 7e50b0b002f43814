namespace Valdeto.Mig
{
    /// <summary>
    /// Сведения о пакете Банка России для обновления статуса
    /// </summary>
    public class FcsmInfo : Valdeto.Mig.Common.ViewModelBase
    {
    }
}
