/*
 * A modal dialog for picking journal options and a set of counterparty companies, working directly
 * on state held by the owning MainClient window. Window_Loaded takes the owner and binds two list
 * boxes to its available list (_listPersonInit) and its chosen list (_listPersonSelect). The add
 * and remove buttons, and double-clicks, move CompanyInfo items between these two lists. Each move
 * replaces the list with a new, name-sorted copy and rebinds it. Select copies the checkbox flags
 * and dates back to the owner and sets _journal to true, while Cancel sets it to false, so the
 * owner can tell after Close how the dialog ended.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Valdeto.Mig.Model;

namespace Valdeto.Mig
{
    public partial class Period : Window
    {
        /// <summary>
        /// Set only in Window_Loaded from Owner. Every handler dereferences it, so the window must
        /// be shown with Owner set to a MainClient.
        /// </summary>
        private MainClient owner;
        /// <summary>
        /// Lets Window_Activated pick the first available company on the first activation only.
        /// </summary>
        public bool _first = true;

        public Period()
        {
            InitializeComponent();
        }

        private void Select_Click(object sender, RoutedEventArgs e)
        {
            // An empty chosen list is rejected only while checkPerson is unchecked. When it is
            // checked, Select goes ahead whatever the list holds.
            if (checkPerson.IsChecked == false && owner._listPersonSelect.Count == 0) 
            {
                MessageBox.Show("Не выбраны организации - контрагенты ...");
                return;
            }
            owner._journal = true;
            // IsChecked is a bool?, so comparing with true turns both false and null into false
            // for the owner's flags.
            if (checkDate.IsChecked == true) owner._journalDate = true;
            else owner._journalDate = false;

            if (checkCompany.IsChecked == true) owner._journalCompany = true;
            else owner._journalCompany = false;

            if (checkPerson.IsChecked == true) owner._journalPerson = true;
            else owner._journalPerson = false;

            if (checkExtended.IsChecked == true) owner._journalExtended = true;
            else owner._journalExtended = false;

            // Both dates are passed through as nullable values, so an empty picker reaches the
            // owner as null.
            owner._dateJournalStart = toolPickerShowDateStart.SelectedDate;
            owner._dateJournalEnd = toolPickerShowDateEnd.SelectedDate;
            Close();
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Only _journal is reset here; the other journal flags and dates on the owner keep
            // their earlier values.
            owner._journal = false;
            Close();
        }

        private void toolPickerShowDateStart_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            DateTime d = DateTime.MinValue;
            if (toolPickerShowDateStart.SelectedDate != null) d = (DateTime)toolPickerShowDateStart.SelectedDate;
        }

        private void toolPickerShowDateEnd_SelectedDateChanged(object sender, SelectionChangedEventArgs e)
        {
            DateTime d = DateTime.MinValue;
            if (toolPickerShowDateStart.SelectedDate != null) d = (DateTime)toolPickerShowDateStart.SelectedDate;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A null Owner is caught below, but an Owner of any other type makes this cast throw.
            owner = (MainClient)Owner;
            if (owner == null)
            {
                MessageBox.Show("Ошибка инициализации данных ...");
                Close();
                return;
            } 
            lstCompanyInit.BeginInit();
            // The lists are bound through DataContext, so showing new contents means assigning a
            // new list object, as the move handlers below do.
            lstCompanyInit.DataContext = owner._listPersonInit;
            lstCompanyInit.EndInit();

            lstCompanySelect.BeginInit();
            lstCompanySelect.DataContext = owner._listPersonSelect;
            lstCompanySelect.EndInit();        
        }

        private void checkPerson_Checked(object sender, RoutedEventArgs e)
        {
            if (_expander != null) _expander.IsExpanded = false;
        }

        private void checkPerson_Unchecked(object sender, RoutedEventArgs e)
        {
            if (_expander != null) _expander.IsExpanded = true;
        }

        private void cmdAddAll_Click(object sender, RoutedEventArgs e)
        {
            if (lstCompanyInit.Items.Count > 0)
            {
                lstCompanySelect.BeginInit();
                foreach (var c in lstCompanyInit.Items)
                {
                    if (c != null) owner._listPersonSelect.Add(c as CompanyInfo);
                }
                // OrderBy(...).ToList() both sorts by NameCompany and creates a new list instance,
                // which makes the rebinding on the next line refresh the view.
                owner._listPersonSelect = owner._listPersonSelect.OrderBy(x => x.NameCompany).ToList();

                lstCompanySelect.DataContext = owner._listPersonSelect;
                lstCompanySelect.EndInit();

                lstCompanyInit.BeginInit();
                // The available list is replaced by a new empty list rather than cleared, so the
                // box is rebound to a different object.
                owner._listPersonInit = new System.Collections.Generic.List<CompanyInfo>();
                lstCompanyInit.DataContext = owner._listPersonInit;
                lstCompanyInit.EndInit();

                if (lstCompanySelect.Items.Count > 0) lstCompanySelect.SelectedIndex = 0;
            }
        }

        private void cmdAdd_Click(object sender, RoutedEventArgs e)
        {
            if (lstCompanyInit.Items.Count > 0 && lstCompanyInit.SelectedItem is CompanyInfo)
            {
                // The old index is kept so the selection stays near the removed item. For example,
                // taking index 2 from three items leaves two, so index 1 is selected; taking index
                // 0 leaves index 0 on the next item.
                int i = lstCompanyInit.SelectedIndex;
                CompanyInfo comp = lstCompanyInit.SelectedItem as CompanyInfo;

                lstCompanySelect.BeginInit();
                owner._listPersonSelect.Add(comp);
                owner._listPersonSelect = owner._listPersonSelect.OrderBy(x => x.NameCompany).ToList();
                lstCompanySelect.DataContext = owner._listPersonSelect;
                lstCompanySelect.EndInit();

                lstCompanyInit.BeginInit();
                owner._listPersonInit.Remove(comp);
                // Новый список: тот же объект в DataContext не обновляет представление
                owner._listPersonInit = owner._listPersonInit.ToList();
                lstCompanyInit.DataContext = owner._listPersonInit;
                lstCompanyInit.EndInit();

                // The moved company stays selected in the target list, which is now sorted by
                // name.
                if (lstCompanySelect.Items.Count > 0) lstCompanySelect.SelectedItem = comp;
                if (lstCompanyInit.Items.Count > 0)
                {
                    if (lstCompanyInit.Items.Count > i) lstCompanyInit.SelectedIndex = i;
                    else lstCompanyInit.SelectedIndex = i = i - 1;
                }
            }
        }

        private void cmdDelete_Click(object sender, RoutedEventArgs e)
        {
            if (lstCompanySelect.Items.Count > 0 && lstCompanySelect.SelectedItem is CompanyInfo)
            {
                int i = lstCompanySelect.SelectedIndex;
                CompanyInfo comp = lstCompanySelect.SelectedItem as CompanyInfo;

                lstCompanyInit.BeginInit();
                owner._listPersonInit.Add(comp);
                // The company goes back into the available list in name order, matching how that
                // list is kept after every other move.
                owner._listPersonInit = owner._listPersonInit.OrderBy(x => x.NameCompany).ToList();
                lstCompanyInit.DataContext = owner._listPersonInit;
                lstCompanyInit.EndInit();

                lstCompanySelect.BeginInit();
                owner._listPersonSelect.Remove(comp);
                // Remove happens before the copy, and ToList gives a fresh instance so the
                // rebinding takes effect.
                owner._listPersonSelect = owner._listPersonSelect.ToList();
                lstCompanySelect.DataContext = owner._listPersonSelect;
                lstCompanySelect.EndInit();

                // Selects the returned company in the available list, so the move can be undone at
                // once.
                if (lstCompanyInit.Items.Count > 0) lstCompanyInit.SelectedItem = comp;
                if (lstCompanySelect.Items.Count > 0)
                {
                    if (lstCompanySelect.Items.Count > i) lstCompanySelect.SelectedIndex = i;
                    else lstCompanySelect.SelectedIndex = i = i - 1;
                }
            }
        }
            
        private void cmdDeleteAll_Click(object sender, RoutedEventArgs e)
        {
            if (lstCompanySelect.Items.Count > 0)
            {
                lstCompanyInit.BeginInit();
                // Every chosen item is appended to the available list, which is then sorted once
                // before the chosen list is replaced with an empty one.
                foreach (var c in lstCompanySelect.Items)
                {
                    if (c != null) owner._listPersonInit.Add(c as CompanyInfo);
                }
                owner._listPersonInit = owner._listPersonInit.OrderBy(x => x.NameCompany).ToList();

                lstCompanyInit.DataContext = owner._listPersonInit;
                lstCompanyInit.EndInit();

                lstCompanySelect.BeginInit();
                owner._listPersonSelect = new System.Collections.Generic.List<CompanyInfo>();
                lstCompanySelect.DataContext = owner._listPersonSelect;
                lstCompanySelect.EndInit();

                if (lstCompanyInit.Items.Count > 0) lstCompanyInit.SelectedIndex = 0;
            }
        }

        private void Window_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the window gets focus, so without _first returning to the
            // dialog would reset the user's selection to index 0.
            if (lstCompanyInit.Items.Count > 0 && _first) lstCompanyInit.SelectedIndex = 0;
            _first = false;
        }

        private void lstCompanyInit_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click does the same as the add button. The handler never reads its arguments,
            // so passing null is enough.
            cmdAdd_Click(null, null);
        }

        private void lstCompanySelect_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Double-click in the chosen list moves the selected company back, as the delete
            // button does.
            cmdDelete_Click(null, null);
        }
    }
}
