using System;
using System.Windows;
using System.Windows.Controls;

namespace Valdeto.Mig
{
    /// <summary>
    /// Interaction logic for History.xaml
    /// </summary>
    public partial class History : Window
    {
        public History()
        {
            InitializeComponent();

            String appDir = AppDomain.CurrentDomain.BaseDirectory;
            // Removing the build-output folder makes a run from the project's bin\Debug or
            // bin\Release folder find the Help folder in the project directory, the same layout as
            // beside an installed executable.
            appDir = appDir.Replace(@"bin\Debug\", "").Replace(@"bin\Release\", "");
            string pathHelp = appDir + @"Help\History.rtf";

            // With no file, the window opens empty.
            if (System.IO.File.Exists(pathHelp))
            {
                using (System.IO.FileStream oFileStream = new System.IO.FileStream(pathHelp, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // Loading through the empty selection replaces the box's content with the RTF
                    // document.
                    richHistory.Selection.Load(oFileStream, System.Windows.DataFormats.Rtf);
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
