/*
 * Shows the STAR registry as a bold date line above a tab control with one read-only grid per
 * list. Fill resets the tabs and either shows a not-received message for a null registry or adds
 * four tabs (members and three issuer lists) through AddTab, which labels grid columns in Russian
 * by property name.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Valdeto.Mig.Model;

namespace Valdeto.Mig.Control
{
    /// <summary>
    /// Визуализация СТАР (содержимое вкладки tabVisualSTAR): реестр СТАР, полученный при
    /// подключении (VarsHelper._init.ReestrStar) - участники и эмитенты.
    /// </summary>
    public class VisualStar : UserControl
    {
        private readonly TextBlock txtDate = new TextBlock() { Margin = new Thickness(5), FontWeight = FontWeights.Bold };
        private readonly TabControl tabStar = new TabControl();

        /// <summary>
        /// Подписи столбцов по свойствам StarMember и Issuer.
        /// </summary>
        private static readonly Dictionary<string, string> _headers = new Dictionary<string, string>()
        {
            { "ID", "ИД" }, { "FullName", "Полное наименование" }, { "ShortName", "Краткое наименование" },
            { "Name", "Наименование" }, { "INN", "ИНН" }, { "OGRN", "ОГРН" }, { "KPP", "КПП" },
            { "License", "Лицензия" }, { "DateOfLicensing", "Дата лицензии" }, { "LicensingAuthority", "Лицензирующий орган" },
            { "Phone", "Телефон" }, { "InSTAR", "В СТАР" }, { "Address", "Адрес" }, { "PlaceOfRegistry", "Место регистрации" }
        };

        public VisualStar()
        {
            DockPanel _panel = new DockPanel();
            DockPanel.SetDock(txtDate, Dock.Top);
            _panel.Children.Add(txtDate);
            // Added last, the tab control fills the space left under the date in the dock panel.
            _panel.Children.Add(tabStar);
            Content = _panel;
        }

        /// <summary>
        /// Показ реестра: дата, затем по вкладке на участников и на каждый список эмитентов.
        /// </summary>
        public void Fill(STAR _star)
        {
            // Clearing first lets Fill be called again without piling up tabs from an earlier
            // registry.
            tabStar.Items.Clear();
            if (_star == null)
            {
                txtDate.Text = "Реестр СТАР не получен";
                return;
            }

            txtDate.Text = "Реестр СТАР на " + _star.Date;
            AddTab("Участники", _star.StarMembers.StarMember);
            AddTab("Эмитенты", _star.Issuers.Issuer);
            AddTab("Эмитенты по действующим доверенностям", _star.IssuersInValidProxys.Issuer);
            AddTab("Прочие эмитенты", _star.AllOtherIssuers.Issuer);
            tabStar.SelectedIndex = 0;
        }

        private void AddTab(string _header, IList _list)
        {
            // Columns are generated from the item properties, so any item type in the list can be
            // shown.
            DataGrid _grid = new DataGrid() { IsReadOnly = true, AutoGenerateColumns = true, ItemsSource = _list };
            _grid.AutoGeneratingColumn += (s, e) =>
            {
                string _text;
                if (_headers.TryGetValue(e.PropertyName, out _text)) e.Column.Header = _text;
            };
            // The header shows the row count, e.g. a list of 12 members gives "Участники (12)".
            tabStar.Items.Add(new TabItem() { Header = _header + " (" + _list.Count + ")", Content = _grid });
        }
    }
}
