/*
 * Keeps a table from scope to command to key pair. A protected constructor fills the table once,
 * and nothing changes it afterwards. The single instance is created lazily by GetInstance.
 * GetShortcut looks up the keys of a command; GetAction does the reverse within one scope only, so
 * the same key may mean different commands in different scopes. Each command has a main key and an
 * optional second key, which is Keys.None when unused.
 */
namespace Galtarix.Eclipse.EclipseTools
{
    using System.Collections.Generic;
    using System.Windows.Forms;

    /// <summary>
    /// The program's shortcut keys: the keys of each command in each scope.
    /// </summary>
    public class ShortcutKeysManager
    {
        /// <summary>
        /// Created by the first GetInstance call.
        /// </summary>
        private static ShortcutKeysManager m_instance = null;
        /// <summary>
        /// A scope gets its inner dictionary only once a command is added to it.
        /// </summary>
        private readonly Dictionary<EclipseKeysActionScope, Dictionary<EclipseKeysAction, EclipseKeysPair>> m_shortcuts =
            new Dictionary<EclipseKeysActionScope, Dictionary<EclipseKeysAction, EclipseKeysPair>>();

        /// <summary>
        /// Protected, so outside code gets the instance only through GetInstance or a subclass.
        /// </summary>
        protected ShortcutKeysManager()
        {
            Add(EclipseKeysActionScope.General, EclipseKeysAction.Create, Keys.Alt | Keys.N);
            Add(EclipseKeysActionScope.General, EclipseKeysAction.Rename, Keys.F2);
            Add(EclipseKeysActionScope.Shared, EclipseKeysAction.Help, Keys.F1);
            Add(EclipseKeysActionScope.Native, EclipseKeysAction.PageProperties, Keys.Alt | Keys.Enter);
            Add(EclipseKeysActionScope.IndexTool, EclipseKeysAction.EndOfBatch, Keys.Control | Keys.X);
            Add(EclipseKeysActionScope.IndexTool, EclipseKeysAction.Copy, Keys.Control | Keys.C);
            Add(EclipseKeysActionScope.IndexTool, EclipseKeysAction.Paste, Keys.Control | Keys.V);
            Add(EclipseKeysActionScope.IndexTool, EclipseKeysAction.Undo, Keys.Control | Keys.Z);
            Add(EclipseKeysActionScope.IndexTool, EclipseKeysAction.PrevPage, Keys.PageUp);
            Add(EclipseKeysActionScope.IndexTool, EclipseKeysAction.NextPage, Keys.PageDown);
            Add(EclipseKeysActionScope.ImageTool, EclipseKeysAction.FirstPage, Keys.Control | Keys.Home);
            Add(EclipseKeysActionScope.ImageTool, EclipseKeysAction.LastPage, Keys.Control | Keys.End);
            Add(EclipseKeysActionScope.ImageTool, EclipseKeysAction.PrevDocument, Keys.Control | Keys.PageUp);
            Add(EclipseKeysActionScope.ImageTool, EclipseKeysAction.NextDocument, Keys.Control | Keys.PageDown);
            Add(EclipseKeysActionScope.ZonalOCROptionsDialog, EclipseKeysAction.Execute, Keys.F5);
            Add(EclipseKeysActionScope.General, EclipseKeysAction.KEY_ESCAPE, Keys.Escape);
            Add(EclipseKeysActionScope.General, EclipseKeysAction.GoTo, Keys.Control | Keys.G);
            Add(EclipseKeysActionScope.General, EclipseKeysAction.OptionSetup, Keys.Control | Keys.Shift | Keys.O);
            Add(EclipseKeysActionScope.General, EclipseKeysAction.HelpManual, Keys.Shift | Keys.F1);
            // Maps jobs 1 to 9 using consecutive Keys and enum values: i = 0 gives
            // KEY_OPEN_SCAN_JOB1 on Ctrl+D1 or Ctrl+NumPad1, and i = 8 gives JOB9 on Ctrl+D9 or
            // Ctrl+NumPad9.
            for (int i = 0; i < 9; i++)
            {
                Add(EclipseKeysActionScope.General, EclipseKeysAction.KEY_OPEN_SCAN_JOB1 + i, Keys.Control | (Keys.D1 + i), Keys.Control | (Keys.NumPad1 + i));
            }
        }

        /// <summary>
        /// Returns the ShortcutKeysManager instance.
        /// </summary>
        public static ShortcutKeysManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new ShortcutKeysManager();
            }
            return m_instance;
        }

        /// <summary>
        /// The keys of a command in a scope; a pair of Keys.None when it has none there.
        /// </summary>
        public EclipseKeysPair GetShortcut(EclipseKeysActionScope scope, EclipseKeysAction action)
        {
            Dictionary<EclipseKeysAction, EclipseKeysPair> scopeShortcuts;
            EclipseKeysPair keys;
            // A missing scope and a missing command both fall through to the empty pair.
            if (m_shortcuts.TryGetValue(scope, out scopeShortcuts) && scopeShortcuts.TryGetValue(action, out keys))
            {
                return (EclipseKeysPair)keys.Clone();
            }
            return new EclipseKeysPair();
        }

        /// <summary>
        /// The command of a key in a scope; None when the key has none there.
        /// </summary>
        public EclipseKeysAction GetAction(EclipseKeysActionScope scope, Keys keys)
        {
            Dictionary<EclipseKeysAction, EclipseKeysPair> scopeShortcuts;
            // Keys.None is never looked up, because every one-key entry has None as its second key
            // and would match it.
            if (keys != Keys.None && m_shortcuts.TryGetValue(scope, out scopeShortcuts))
            {
                foreach (KeyValuePair<EclipseKeysAction, EclipseKeysPair> shortcut in scopeShortcuts)
                {
                    // Keys are compared whole, with their modifiers, so Ctrl+O does not match
                    // Ctrl+Shift+O. The first match in the dictionary's enumeration wins.
                    if (shortcut.Value.Keys == keys || shortcut.Value.Keys2 == keys)
                    {
                        return shortcut.Key;
                    }
                }
            }
            return EclipseKeysAction.None;
        }

        private void Add(EclipseKeysActionScope scope, EclipseKeysAction action, Keys keys)
        {
            Add(scope, action, keys, Keys.None);
        }

        private void Add(EclipseKeysActionScope scope, EclipseKeysAction action, Keys keys, Keys keys2)
        {
            if (!m_shortcuts.ContainsKey(scope))
            {
                m_shortcuts.Add(scope, new Dictionary<EclipseKeysAction, EclipseKeysPair>());
            }
            // Assigning through the indexer replaces an earlier pair for the same scope and
            // command instead of throwing.
            m_shortcuts[scope][action] = new EclipseKeysPair(keys, keys2);
        }
    }
}
