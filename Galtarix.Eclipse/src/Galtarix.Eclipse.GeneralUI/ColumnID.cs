/*
 * Public identifiers for eight columns, State (0) through Status (7).
 */
namespace Galtarix.Eclipse.GeneralUI
{
	public enum ColumnID
	{
		State,
		JobName,
		BatchName,
		Owner,
		WorkStation,
		DocumentsCount,
		ImagesCount,
		Status
	}
}
