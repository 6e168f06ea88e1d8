using System;
using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;

namespace Galtarix.Eclipse.GeneralUI.Events
{
	/// <summary>
	/// Raised in place of plain EventHandler when the change carries ODBC indexing data.
	/// </summary>
	public delegate void OdbcIndexingEventHandler(object sender, OdbcIndexFieldChangedEventArgs e);

	/// <summary>
	/// Event data of the value of a database look-up field changed: the values of the row looked
	/// up for it.
	/// </summary>
	public class OdbcIndexFieldChangedEventArgs : EventArgs
	{
		private readonly SimplifiedDictionary<string, string> m_RowValues;

		/// <summary>
		/// Event data with the values of the row looked up.
		/// </summary>
		public OdbcIndexFieldChangedEventArgs(SimplifiedDictionary<string, string> rowValues)
		{
			m_RowValues = rowValues ?? new SimplifiedDictionary<string, string>();
		}

		/// <summary>
		/// The row looked up, column name to value.
		/// </summary>
		public SimplifiedDictionary<string, string> RowValues
		{
			get { return m_RowValues; }
		}
	}
}
