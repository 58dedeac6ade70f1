// Stand-in for the host framework's window and message helpers (MELDADEX.APP.Forms), written for this module.
using System;
using System.Globalization;
using System.Windows.Forms;

namespace MELDADEX.APP.Forms
{
    /// <summary>Why a child window reports a status change.</summary>
    public enum StatusChangeReason
    {
        Text,
        Progress,
        Closed
    }

    public class StatusChangeEventArgs : EventArgs
    {
        public StatusChangeEventArgs(StatusChangeReason reason)
        {
            Reason = reason;
        }

        public StatusChangeReason Reason { get; private set; }
        public string Text { get; set; }
        public string Text2 { get; set; }
        public string Text3 { get; set; }
    }

    /// <summary>Which windows a form message is for.</summary>
    public enum FormMessageTarget
    {
        All,
        Module
    }

    public class FormMessageEventArgs : EventArgs
    {
        public FormMessageEventArgs(FormMessageTarget target)
        {
            Target = target;
        }

        public FormMessageTarget Target { get; private set; }
    }

    /// <summary>The host's main window as the module sees it.</summary>
    public interface IMDIController
    {
        void ChildStatusChanged(object sender, StatusChangeEventArgs e);

        /// <summary>The main window.</summary>
        Form Form { get; }

        void SendFormMessage(object sender, FormMessageEventArgs e);
    }

    /// <summary>Opens the module's windows over the main window.</summary>
    public static class MDIManager
    {
        /// <summary>Shows the form modally over the main window and gives back how it was closed.</summary>
        public static DialogResult OpenDialog(IMDIController controller, Form form)
        {
            Form owner = controller == null ? null : controller.Form;
            if (owner != null && owner.IsHandleCreated && owner.Visible)
                return form.ShowDialog(owner);
            return form.ShowDialog();
        }
    }

    /// <summary>Errors and messages in a message box.</summary>
    public static class Dialog
    {
        private const string Caption = "MELDADEX";

        private static IWin32Window Owner(object sender)
        {
            return sender as IWin32Window;
        }

        /// <summary>Shows the exception's message (and its inner one) as an error.</summary>
        public static void HandleError(object sender, Exception ex)
        {
            if (ex == null)
                return;
            string text = ex.Message;
            if (ex.InnerException != null)
                text += Environment.NewLine + ex.InnerException.Message;
            if (MELDADEX.APP.Common.ExceptionHandler.Mode == MELDADEX.APP.Common.ExceptionMode.Detail)
                text += Environment.NewLine + Environment.NewLine + ex.StackTrace;
            Console.Error.WriteLine("Dialog.HandleError: " + ex);
            MessageBox.Show(Owner(sender), text, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public static void HandleError(string message)
        {
            Console.Error.WriteLine("Dialog.HandleError: " + message);
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>Shows why the user's input cannot be accepted.</summary>
        public static void HandleValidation(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        public static void Message(string message)
        {
            MessageBox.Show(message, Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>Asks a yes/no/cancel question.</summary>
        internal static DialogResult Question(IWin32Window owner, string message, MessageBoxButtons buttons)
        {
            return MessageBox.Show(owner, message, Caption, buttons, MessageBoxIcon.Question);
        }
    }

    /// <summary>Display formats and input masks (masks use 'n' for a digit and '-' for an optional sign).</summary>
    public static class FormHelper
    {
        /// <summary>The prompt character of masked editors.</summary>
        public const char PROMPT_CHAR = ' ';

        private const int IntegerDigits = 9;

        private static string Digits(int count)
        {
            return new string('n', Math.Max(1, count));
        }

        private static string Sign(bool negative)
        {
            return negative ? "-" : string.Empty;
        }

        public static string GetCurrencyFormat()
        {
            return GetCurrencyFormat(2);
        }

        /// <summary>A number format with thousands separators and the given decimals.</summary>
        public static string GetCurrencyFormat(int precision)
        {
            return precision > 0 ? "#,##0." + new string('0', precision) : "#,##0";
        }

        /// <summary>A currency mask with the given decimals (0: two decimals).</summary>
        public static string GetCurrencyMask(int precision, bool negative)
        {
            return GetDoubleMask(precision > 0 ? precision : 2, negative);
        }

        /// <summary>The mask of cost amounts (four decimals).</summary>
        public static string GetCurrencyMaskForCost(bool negative)
        {
            return GetDoubleMask(4, negative);
        }

        public static string GetDoubleMask(int precision, bool negative)
        {
            string mask = Sign(negative) + Digits(IntegerDigits);
            return precision > 0 ? mask + "." + Digits(precision) : mask;
        }

        public static string GetIntegerFormat(bool thousands)
        {
            return thousands ? "#,##0" : "0";
        }

        public static string GetIntegerMask(int digits, bool negative)
        {
            return Sign(negative) + Digits(digits);
        }

        /// <summary>A percent mask with the given integer digits (0: three) and decimals.</summary>
        public static string GetPercentMask(int digits, int precision, bool negative)
        {
            string mask = Sign(negative) + Digits(digits > 0 ? digits : 3);
            return precision > 0 ? mask + "." + Digits(precision) : mask;
        }

        public static string GetWindowSetting_PercentMask()
        {
            return GetPercentMask(3, 2, false);
        }

        public static string GetShortDateFormat()
        {
            return CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
        }

        /// <summary>Closes the form when Escape was pressed.</summary>
        public static void HandleEscapeKey(Form form, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                form.Close();
            }
        }
    }
}
