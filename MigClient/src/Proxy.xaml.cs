/*
 * A dialog that turns proxy login, password and domain into encoded values and builds an
 * appSettings fragment to paste into a configuration file. Each filled field is encrypted with
 * CryptHelper under the fixed key "MigClient", then Base64-encoded, shown in its own box and added
 * as an entry.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Security.Cryptography;
using Valdeto.Mig.Utilites;

namespace Valdeto.Mig
{
    /// <summary>
    /// Логика взаимодействия для Proxy.xaml
    /// </summary>
    public partial class Proxy : Window
    {
        public Proxy()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only closes the window; the typed and encoded values are not stored anywhere.
        /// </summary>
        private void Ok_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Encode_Click(object sender, RoutedEventArgs e)
        {
            bool hasKey = false;
            txtConfig.Text = "  <appSettings>" + Environment.NewLine;
            if (txtLoginReal.Text.Length > 0)
            {
                // The encrypted string becomes UTF-8 bytes and then Base64, whose characters need
                // no escaping inside the XML attribute quotes.
                txtLoginEncode.Text = Convert.ToBase64String(Encoding.UTF8.GetBytes(CryptHelper.Encrypt(txtLoginReal.Text, "MigClient")));
                txtConfig.Text += "    <add key=\"ProxyLogin\" value=\"" + txtLoginEncode.Text + "\" />" + Environment.NewLine;
                hasKey = true;
            }
            // Fields are handled independently: with only a password typed, the fragment holds
            // just the ProxyPassword entry.
            if (txtPassReal.Text.Length > 0)
            {
                txtPassEncode.Text = Convert.ToBase64String(Encoding.UTF8.GetBytes(CryptHelper.Encrypt(txtPassReal.Text, "MigClient")));
                txtConfig.Text += "    <add key=\"ProxyPassword\" value=\"" + txtPassEncode.Text + "\" />" + Environment.NewLine;
                hasKey = true;
            }
            if (txtDomainReal.Text.Length > 0)
            {
                txtDomainEncode.Text = Convert.ToBase64String(Encoding.UTF8.GetBytes(CryptHelper.Encrypt(txtDomainReal.Text, "MigClient")));
                txtConfig.Text += "    <add key=\"ProxyDomain\" value=\"" + txtDomainEncode.Text + "\" />" + Environment.NewLine;
                hasKey = true;
            }
            txtConfig.Text += "  </appSettings>";
            // If all three fields are empty, the text is cleared, so no empty appSettings block is
            // left.
            if (!hasKey)
            {
                txtConfig.Text = "";
            }
        }

    }
}
