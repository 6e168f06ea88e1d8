using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Galtarix.Eclipse.GeneralUI;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// Class that holds the filter state for a node.
    /// </summary>
    class NodeFilterState : IEquatable<NodeFilterState>
    {
        // Initialize some fields to default values
        public bool Visible = true;
        public bool Grayed = false;
        public bool Locked = false;

        /// <summary>
        /// Two separate instances with the same three flags count as equal, so a comparison shows
        /// whether the shown, greyed or locked state actually changed.
        /// </summary>
        public bool Equals(NodeFilterState other)
        {
            return Visible == other.Visible && Grayed == other.Grayed && Locked == other.Locked;
        }
    }

    /// <summary>
    /// Keeps the active in-place editor, its selection and text while a rename is in progress.
    /// </summary>
    class EditorInfo
    {
        public DevExpress.XtraEditors.BaseEdit ActiveEditor = null;
        public int SelectionStart = 0;
        public int SelectionLength = 0;
        public string Text;
        public bool IgnoreRenameFlag = false;
    }
}
