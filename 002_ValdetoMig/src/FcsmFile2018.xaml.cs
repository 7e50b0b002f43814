using System.Windows;

namespace Valdeto.Mig
{
    /// <summary>
    /// Подготовка отчета ФЦСМ (toolDocFcsmFile_Click): путь к готовому отчету передается в MainClient._fcsmReport.
    /// </summary>
    public partial class FcsmFile2018 : Window
    {
        public FcsmFile2018()
        {
            InitializeComponent();
        }
    }
}
