namespace Galtarix.Eclipse.EclipseTools
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// Builds a panel's shortcut list: which key (with its modifiers) maps to which action.
    /// </summary>
    public class ShortcutKeyActionManager
    {
        /// <summary>
        /// The shortcut list, which the panel keeps.
        /// </summary>
        public SortedList<Keys, EclipseShortcutKeysMappingAction> m_shortcuts = new SortedList<Keys, EclipseShortcutKeysMappingAction>();

        /// <summary>
        /// Maps the key to the action; a key already mapped is mapped anew, Keys.None is left out.
        /// </summary>
        public void Assign(Keys keys, EclipseShortcutKeysMappingAction action)
        {
            if (keys != Keys.None)
            {
                m_shortcuts[keys] = action;
            }
        }
    }
}
