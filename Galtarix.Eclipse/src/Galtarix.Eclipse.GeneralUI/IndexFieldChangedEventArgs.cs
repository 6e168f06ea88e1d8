using System;

namespace Galtarix.Eclipse.GeneralUI
{
	/// <summary>
	/// Event data of the user entering another index field's editor.
	/// </summary>
	public class IndexFieldChangedEventArgs : EventArgs
	{
		private readonly Guid m_InfexFieldID;

		/// <summary>
		/// Event data of the index field entered.
		/// </summary>
		public IndexFieldChangedEventArgs(Guid indexFieldID)
		{
			m_InfexFieldID = indexFieldID;
		}

		/// <summary>
		/// The index field entered.
		/// </summary>
		public Guid InfexFieldID
		{
			get { return m_InfexFieldID; }
		}
	}
}
