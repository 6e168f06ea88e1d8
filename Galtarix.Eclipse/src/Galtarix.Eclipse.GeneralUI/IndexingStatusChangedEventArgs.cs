using System;

namespace Galtarix.Eclipse.GeneralUI
{
	/// <summary>
	/// Event data of the search for invalid index fields: whether every field of the batch is
	/// valid.
	/// </summary>
	public class IndexingStatusChangedEventArgs : EventArgs
	{
		private readonly bool m_bIsIndexingCompleted;

		/// <summary>
		/// Event data telling whether indexing of the batch is complete.
		/// </summary>
		public IndexingStatusChangedEventArgs(bool isIndexingCompleted)
		{
			m_bIsIndexingCompleted = isIndexingCompleted;
		}

		/// <summary>
		/// True when no index field of the batch is invalid.
		/// </summary>
		public bool IsIndexingCompleted
		{
			get { return m_bIsIndexingCompleted; }
		}
	}
}
