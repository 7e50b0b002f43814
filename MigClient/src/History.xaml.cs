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

            LoadHistory(richHistory);
        }

        /// <summary>
        /// Загрузка Help\History.rtf в поле (и для окна «О программе»); без файла поле остается
        /// пустым.
        /// </summary>
        internal static void LoadHistory(RichTextBox _rich)
        {
            // The Help folder is copied beside the executable, both by the build and by the
            // installation, so it is looked for there.
            string pathHelp = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", "History.rtf");

            // With no file, the window opens empty.
            if (System.IO.File.Exists(pathHelp))
            {
                using (System.IO.FileStream oFileStream = new System.IO.FileStream(pathHelp, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    // Loading through the empty selection replaces the box's content with the RTF
                    // document.
                    _rich.Selection.Load(oFileStream, System.Windows.DataFormats.Rtf);
                }
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
