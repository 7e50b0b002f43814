using Valdeto.Mig.Common;

namespace Valdeto.Mig.Model
{
    /// <summary>
    /// Участник или группа, выбранные в главном окне
    /// </summary>
    public class PartnerGroupInfo : ViewModelBase
    {
    }
}
