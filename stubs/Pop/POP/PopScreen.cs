// Stand-in for the windows of the host's POP engine (MELDADEX.POP screens), written for this module.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MELDADEX.APP.Forms;

namespace MELDADEX.POP.FormMngApp
{
    /// <summary>
    /// A plain window that stands for one screen of the POP engine: its title names the screen, a list shows
    /// the arguments the module gave it, and each callback the module handed it gets a row with an input box
    /// (when the callback takes a value), a button that calls it, and a label that shows what came back.
    /// Controls are named lstArguments, txt&lt;callback&gt;, btn&lt;callback&gt; and lbl&lt;callback&gt;.
    /// </summary>
    public class PopScreen : Form
    {
        private const int RowHeight = 30;
        private readonly ListBox _arguments;
        private readonly Panel _callbacks;
        private int _nextRow;

        /// <summary>A window titled "POP - " and the screen it stands for.</summary>
        public PopScreen(string screen)
        {
            Text = "POP - " + screen;
            Name = "pop" + screen;
            ClientSize = new Size(520, 300);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            _callbacks = new Panel { Name = "pnlCallbacks", Dock = DockStyle.Fill, AutoScroll = true };
            _arguments = new ListBox { Name = "lstArguments", Dock = DockStyle.Top, Height = 120, IntegralHeight = false };
            Controls.Add(_callbacks);
            Controls.Add(_arguments);
        }

        /// <summary>Lists one argument as "name = value".</summary>
        internal void AddArgument(string name, object value)
        {
            _arguments.Items.Add(name + " = " + Describe(value));
        }

        /// <summary>
        /// Adds a row for a callback. call gets the typed text (empty when takesInput is false) and returns the
        /// text that describes what came back; an exception is shown in the result label.
        /// </summary>
        internal void AddCallback(string name, string caption, bool takesInput, Func<string, string> call)
        {
            int top = 8 + _nextRow * RowHeight;
            _nextRow++;
            var input = new TextBox { Name = "txt" + name, Left = 8, Top = top, Width = 110, Visible = takesInput };
            var button = new Button { Name = "btn" + name, Text = caption, Left = 124, Top = top - 1, Width = 170, Height = 24 };
            var result = new Label { Name = "lbl" + name, Left = 300, Top = top + 3, Width = 210, AutoEllipsis = true, Text = "" };
            button.Click += delegate
            {
                try
                {
                    result.Text = call(input.Text);
                }
                catch (Exception e)
                {
                    result.Text = "error: " + e.Message;
                }
            };
            _callbacks.Controls.Add(input);
            _callbacks.Controls.Add(button);
            _callbacks.Controls.Add(result);
        }

        /// <summary>Shows the window modeless, owned by the controller's main window (or the engine's, or none).</summary>
        internal PopScreen ShowOwned(IMDIController controller)
        {
            IMDIController owner = controller ?? Global.MDIController;
            Form ownerForm = owner != null ? owner.Form : null;
            if (ownerForm != null && !ownerForm.IsDisposed)
                Show(ownerForm);
            else
                Show();
            return this;
        }

        /// <summary>Text of what a callback returned: the value, or "(null)".</summary>
        internal static string Returned(object value)
        {
            return "returned " + (value == null ? "(null)" : Describe(value));
        }

        internal static string Describe(object value)
        {
            if (value == null)
                return "(null)";
            var controller = value as IMDIController;
            if (controller != null)
                return controller.Form != null ? "main window \"" + controller.Form.Text + "\"" : "main window (none)";
            var text = Convert.ToString(value, CultureInfo.InvariantCulture);
            return text;
        }

        /// <summary>A whole number typed into a callback's box.</summary>
        internal static long ParseNumber(string text)
        {
            return long.Parse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }
}
