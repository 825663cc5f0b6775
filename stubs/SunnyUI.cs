// Stand-in for the Sunny.UI WinForms control library, which the package registry does not serve.
// It holds only the members this project calls, as plain WinForms controls and helpers.
using System;
using System.Linq;
using System.Windows.Forms;

namespace Sunny.UI
{
    /// <summary>A dialog form with OK and Cancel buttons below its own controls.</summary>
    public class UIEditForm : Form
    {
        private readonly FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };

        public UIEditForm()
        {
            var cancel = new Button { Name = "btnCancel", Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Name = "btnOK", Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            AcceptButton = ok;
            CancelButton = cancel;
            StartPosition = FormStartPosition.CenterParent;
        }

        protected override void OnLoad(EventArgs e)
        {
            // Added last, so it docks before the form's own filled controls and stays visible below them.
            Controls.Add(buttons);
            base.OnLoad(e);
        }
    }

    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }

    /// <summary>One shared instance of a configuration class.</summary>
    public class BaseConfig<T> where T : BaseConfig<T>, new()
    {
        public static T Current { get; } = new T();
    }

    public static class UIExtensions
    {
        public static void ShowInfoTip(this Form form, string text)
        {
            new ToolTip().Show(text, form, 10, 10, 3000);
        }

        /// <summary>Shows a modal message; showMask (dimming the owner) is not drawn here.</summary>
        public static void ShowSuccessDialog(this Form form, string text, bool showMask)
        {
            MessageBox.Show(form, text, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>The part after the last separator, or the whole text when it has none.</summary>
        public static string SplitLast(this string text, string separator, bool ignoreEmpty)
        {
            var parts = text.Split(new[] { separator }, ignoreEmpty ? StringSplitOptions.RemoveEmptyEntries : StringSplitOptions.None);
            return parts.LastOrDefault() ?? "";
        }
    }
}
