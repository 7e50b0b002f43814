using System.Windows.Controls;

namespace Valdeto.Mig.Control
{
    /// <summary>
    /// Визуализация документов СТАР (содержимое вкладки tabVisualSTAR)
    /// </summary>
    public class VisualStar : UserControl
    {
    }
}
