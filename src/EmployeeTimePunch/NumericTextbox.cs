using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace EmployeeTimePunch
{
    /// <summary>
    /// A TextBox that takes only a number: digits, one decimal separator and a leading minus.
    /// </summary>
    public class NumericTextbox : TextBox
    {
        public NumericTextbox()
        {
            DataObject.AddPastingHandler(this, OnPaste);
        }

        // The text the input would make must be empty or a complete number, so typing a minus or a
        // decimal separator alone is refused. Deleting can still leave one, or an empty box, so the
        // dialogs check the text with double.TryParse before they use it.
        private bool IsNumber(string insertedText)
        {
            string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, insertedText);
            double number;
            return text.Length == 0 || double.TryParse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture, out number);
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            e.Handled = !IsNumber(e.Text);
            base.OnPreviewTextInput(e);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            // A space raises no text input, so it is refused here.
            e.Handled = e.Key == Key.Space;
            base.OnPreviewKeyDown(e);
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            string text = e.DataObject.GetData(DataFormats.UnicodeText) as string;
            if (text == null || !IsNumber(text)) e.CancelCommand();
        }
    }
}
