/*
 * Kinds of index field control; Unknown is -1, so TextEdit is 0.
 */
namespace Galtarix.Eclipse.GeneralUI
{
	internal enum IndexFieldControlType
	{
		Unknown = -1,
		TextEdit,
		ComboBoxEdit,
		LookUpEdit,
		SmartLookup
	}
}
