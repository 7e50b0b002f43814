/*
 * Shows a dialog that lists members of the registry loaded in VarsHelper._init.ReestrStar. The
 * user can search, filter or reset the list, and a confirmed choice is stored in
 * VarsHelper._starMember before the window closes. _lstStarMembers always holds the list currently
 * bound to lstRegistr. The constructor, filter and reset handlers replace that list and select its
 * first row. Typing in the search box only moves the selection within the bound list. Cancel
 * closes without writing VarsHelper._starMember, so callers see whatever value it already held.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;

using Valdeto.Mig.Model;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Логика взаимодействия для StarRegistr.xaml
    /// </summary>
    public partial class StarRegistr : Window, System.Windows.Forms.IWin32Window
    {
        #region Свойства класса
        IntPtr System.Windows.Forms.IWin32Window.Handle
        {
            get
            {
                // Lets WinForms code use this WPF window as an owner.
                // PresentationSource.FromVisual returns null until the window has been shown, so
                // only read this after that.
                return ((HwndSource)PresentationSource.FromVisual(this)).Handle;
            }
        }

        public List<StarMember> _lstStarMembers = new List<StarMember>();
        #endregion Свойства класса

        #region Конструкторы класса
        public StarRegistr()
        {
            InitializeComponent();

            // The list is bound only when the whole chain is present and non-empty. Otherwise
            // _lstStarMembers stays the empty list it was initialised with.
            if (VarsHelper._init.ReestrStar != null && VarsHelper._init.ReestrStar.StarMembers != null && VarsHelper._init.ReestrStar.StarMembers.StarMember != null
                && VarsHelper._init.ReestrStar.StarMembers.StarMember.Count > 0)
            {
                lstRegistr.BeginInit();
                // Binds the registry's own list object, so the dialog and VarsHelper share the
                // same instance.
                this._lstStarMembers = VarsHelper._init.ReestrStar.StarMembers.StarMember;
                lstRegistr.ItemsSource = _lstStarMembers;
                lstRegistr.EndInit();
                if (lstRegistr.Items.Count > 0)
                {
                    lstRegistr.SelectedIndex = 0;
                    lstRegistr.ScrollIntoView(lstRegistr.SelectedItem);
                }
            }
        }
        #endregion Конструкторы класса

        #region Обработчики событий
        // подтверждение действия
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            // With no selected row, VarsHelper._starMember keeps its previous value even though
            // the dialog still closes.
            if (lstRegistr.Items.Count > 0 && lstRegistr.SelectedIndex >= 0)
            {
                VarsHelper._starMember = lstRegistr.SelectedItem as StarMember;
            }

            Close();
        }

        //отмена выбора
        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on every caret or text-selection change in the search box, not only on typing.
        /// </summary>
        private void txtSearch_SelectionChanged(object sender, RoutedEventArgs e)
        {
            if (txtSearch.Text.Length > 0 && lstRegistr.Items.Count > 0)
            {
                // Matching trims and lowercases both sides and looks for a substring in FullName,
                // ShortName or Name. For example, " ab " matches ShortName "ABC". Only the first
                // match is selected, and the list is not narrowed.
                List<StarMember> lstFound = _lstStarMembers.Where(_model => _model.FullName.Trim().ToLower().Contains(txtSearch.Text.Trim().ToLower()) || _model.ShortName.Trim().ToLower().Contains(txtSearch.Text.Trim().ToLower()) || _model.Name.Trim().ToLower().Contains(txtSearch.Text.Trim().ToLower())).ToList();

                if (lstFound.Count > 0)
                {
                    StarMember model = lstFound[0];
                    lstRegistr.SelectedItem = model;
                    lstRegistr.ScrollIntoView(model);
                }
            }
        }

        private void btnListFilter_Click(object sender, RoutedEventArgs e)
        {
            // With empty search text the filter does nothing, leaving the current list bound.
            if (txtSearch.Text.Length > 0)
            {
                lstRegistr.BeginInit();
                // Filters from the full registry, not from the currently bound list, so repeated
                // filters replace one another instead of narrowing step by step.
                this._lstStarMembers = VarsHelper._init.ReestrStar?.StarMembers?.StarMember?.Where(_model => _model.FullName.Trim().ToLower().Contains(txtSearch.Text.Trim().ToLower()) || _model.ShortName.Trim().ToLower().Contains(txtSearch.Text.Trim().ToLower()) || _model.Name.Trim().ToLower().Contains(txtSearch.Text.Trim().ToLower())).ToList() ?? new List<StarMember>();
                lstRegistr.ItemsSource = _lstStarMembers;
                lstRegistr.EndInit();

                if (lstRegistr.Items.Count > 0)
                {
                    lstRegistr.SelectedIndex = 0;
                    lstRegistr.ScrollIntoView(lstRegistr.SelectedItem);
                }
            }
        }

        private void btnListAll_Click(object sender, RoutedEventArgs e)
        {
            lstRegistr.BeginInit();
            // Resets to the whole registry (empty when it is not loaded) and selects the first row.
            this._lstStarMembers = VarsHelper._init.ReestrStar?.StarMembers?.StarMember ?? new List<StarMember>();
            lstRegistr.ItemsSource = _lstStarMembers;
            lstRegistr.EndInit();

            if (lstRegistr.Items.Count > 0)
            {
                lstRegistr.SelectedIndex = 0;
                lstRegistr.ScrollIntoView(lstRegistr.SelectedItem);
            }
        }

        private void lstRegistr_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (lstRegistr.Items.Count > 0 && lstRegistr.SelectedIndex >= 0)
            {
                // A double-click behaves like Ok: it stores the selected row, if any, and closes.
                VarsHelper._starMember = lstRegistr.SelectedItem as StarMember;
            }

            Close();
        }
        #endregion Обработчики событий
    }
}
