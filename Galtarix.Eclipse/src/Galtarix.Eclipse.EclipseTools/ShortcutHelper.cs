namespace Galtarix.Eclipse.EclipseTools
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Gives the buttons and labels of a panel the access keys they lack.
    /// </summary>
    public static class ShortcutHelper
    {
        /// <summary>
        /// Gives each button and label of the control, at any depth, whose text has no access key
        /// the first letter or digit of its text that no other text of the control has taken.
        /// </summary>
        public static void SetMissingShortCut(Control control)
        {
            List<Control> controls = new List<Control>();
            Collect(control, controls);
            HashSet<char> used = new HashSet<char>();
            foreach (Control child in controls)
            {
                int amp = child.Text.IndexOf('&');
                if (amp >= 0 && amp + 1 < child.Text.Length)
                {
                    used.Add(char.ToUpperInvariant(child.Text[amp + 1]));
                }
            }
            foreach (Control child in controls)
            {
                if (child.Text.IndexOf('&') >= 0)
                {
                    continue;
                }
                for (int i = 0; i < child.Text.Length; i++)
                {
                    char key = char.ToUpperInvariant(child.Text[i]);
                    if (char.IsLetterOrDigit(key) && used.Add(key))
                    {
                        child.Text = child.Text.Insert(i, "&");
                        break;
                    }
                }
            }
        }

        private static void Collect(Control control, List<Control> controls)
        {
            foreach (Control child in control.Controls)
            {
                if ((child is ButtonBase || child is Label) && !string.IsNullOrEmpty(child.Text))
                {
                    controls.Add(child);
                }
                Collect(child, controls);
            }
        }
    }
}
