namespace Galtarix.Eclipse.GeneralUI.Events
{
	/// <summary>
	/// Raised in place of plain EventHandler when the change carries ODBC indexing data.
	/// </summary>
	public delegate void OdbcIndexingEventHandler(object sender, OdbcIndexFieldChangedEventArgs e);
}
