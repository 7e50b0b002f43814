/*
 * A window that asks the owning MainClient for a notary balance over an optional date range and
 * shows the result as text. On load, it takes the main client from CommonClientHelper as its owner
 * when none is set. The Test button turns the pickers into quoted yyyyMMdd 00:00:00 bounds and
 * passes the company check box as the flag to NotaryBalance.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Valdeto.Mig
{
    /// <summary>
    /// Interaction logic for NotaryBalance.xaml
    /// </summary>
    public partial class NotaryBalance : Window
    {
        public NotaryBalance()
        {
            InitializeComponent();
        }

        private void Test_Click(object sender, RoutedEventArgs e)
        {
            // The button does nothing unless the owner is a MainClient.
            if (Owner is MainClient mc)
            {
                try
                {
                    var dateStart = "";
                    var dateEnd = "";

                    if (toolPickerShowDateStart.SelectedDate != null)
                        dateStart = "'" + (toolPickerShowDateStart.SelectedDate ?? DateTime.MinValue).ToString("yyyyMMdd") + " 00:00:00'";
                    if (toolPickerShowDateEnd.SelectedDate != null)
                        dateEnd = "'" + (toolPickerShowDateEnd.SelectedDate?.AddDays(1) ?? DateTime.MinValue).ToString("yyyyMMdd") + " 00:00:00'";

                    // A ticked date check box sends empty bounds whatever the pickers hold.
                    if (checkDate.IsChecked == true)
                    {
                        dateStart = "";
                        dateEnd = "";
                    }

                    if (checkCompany.IsChecked == true)
                    {
                        txtRequest.Text = mc.NotaryBalance(dateStart, dateEnd, true).ToString();
                    }
                    else
                    {
                        txtRequest.Text = mc.NotaryBalance(dateStart, dateEnd, false).ToString();
                    }
                }
                catch (Exception exception)
                {
                    // Any failure, including one from NotaryBalance, is shown to the user instead
                    // of propagating.
                    MessageBox.Show(exception.Message);
                }
                
            }
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            MainClient mc = Valdeto.Mig.Utilites.CommonClientHelper.GetMainClient();
            if (mc == null)
            {
                this.Close();
            }

            // The owner is kept if the caller already set one.
            if (this.Owner == null)
                this.Owner = mc;

            if (this.Owner == null)
            {
                this.Close();
            }
        }

        private void toolPickerShowDateStart_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            DateTime startDate = DateTime.MinValue;
            if (toolPickerShowDateStart.SelectedDate != null) (toolPickerShowDateStart.SelectedDate ?? DateTime.MinValue).ToString("dd.MM.yyyy");
        }

        private void toolPickerShowDateEnd_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            DateTime endDate = DateTime.MinValue;
            if (toolPickerShowDateStart.SelectedDate != null) (toolPickerShowDateStart.SelectedDate??DateTime.MinValue).ToString("dd.MM.yyyy");
        }
    }
}
