using System;
using System.Windows.Forms;

namespace Galtarix.Eclipse.GeneralUI
{
	/// <summary>
	/// Event data of the focus staying on an index field's editor, whose leaving and entering are
	/// handled again.
	/// </summary>
	public class IndexingFocusChangedEventArgs : EventArgs
	{
		private readonly Control m_control;

		/// <summary>
		/// Event data of the editor keeping the focus.
		/// </summary>
		public IndexingFocusChangedEventArgs(Control control)
		{
			m_control = control;
		}

		/// <summary>
		/// The index field's editor.
		/// </summary>
		public Control control
		{
			get { return m_control; }
		}
	}
}
