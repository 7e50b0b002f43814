using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Участник ЭДО в списках настроек (все участники, участники группы)
    /// </summary>
    public class PartnerInfo : ViewModelBase
    {
    }
}
