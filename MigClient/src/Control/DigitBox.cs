/*
 * Text box that blocks typed input containing any non-digit character, checked in PreviewTextInput
 * before the text changes.
 */
using System.Windows.Controls;
using System.Windows.Input;

namespace Valdeto.Mig.Control
{
    /// <summary>
    /// Поле ввода номера страницы: принимает только цифры
    /// </summary>
    public class DigitBox : TextBox
    {
        public DigitBox()
        {
            PreviewTextInput += DigitBox_PreviewTextInput;
        }

        private void DigitBox_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            foreach (char _c in e.Text)
            {
                // One non-digit cancels the whole input, so "1a" inserts nothing.
                if (!char.IsDigit(_c)) { e.Handled = true; return; }
            }
        }
    }
}
