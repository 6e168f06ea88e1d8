namespace Galtarix.VRS.UI.Common.Tools
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// The program's message boxes, captioned with the product name.
    /// </summary>
    public static class EclipseMessageBox
    {
        /// <summary>
        /// Answers in place of the user when set: gets the text, buttons and icon of each box that
        /// would show. Only tests set it.
        /// </summary>
        internal static Func<string, MessageBoxButtons, MessageBoxIcon, DialogResult> Responder;

        /// <summary>
        /// Shows a message; the text is a format string when args are given.
        /// </summary>
        public static DialogResult ShowMessage(string text, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information,
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, params object[] args)
        {
            if (args != null && args.Length > 0)
            {
                text = string.Format(text, args);
            }
            return Show(null, text, Application.ProductName, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Shows a message in front of the owner.
        /// </summary>
        public static DialogResult ShowMessage(IWin32Window owner, string text, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.Information,
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            return Show(owner, text, Application.ProductName, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Shows a message with its own caption in front of the owner.
        /// </summary>
        public static DialogResult ShowMessage(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon,
            MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            return Show(owner, text, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// Shows an error.
        /// </summary>
        public static DialogResult ShowError(string text)
        {
            return ShowError(null, text);
        }

        /// <summary>
        /// Shows an error in front of the owner.
        /// </summary>
        public static DialogResult ShowError(IWin32Window owner, string text)
        {
            return Show(owner, text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Shows a warning.
        /// </summary>
        public static DialogResult ShowWarning(string text, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1)
        {
            return Show(null, text, Application.ProductName, buttons, MessageBoxIcon.Warning, defaultButton);
        }

        /// <summary>
        /// Shows the message of an exception as an error, in front of the owner when it is a window.
        /// </summary>
        public static DialogResult ShowException(object owner, Exception exception)
        {
            return ShowError(owner as IWin32Window, exception.Message);
        }

        private static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            if (Responder != null)
            {
                return Responder(text, buttons, icon);
            }
            return MessageBox.Show(owner, text, caption, buttons, icon, defaultButton);
        }
    }
}
