/*
 * Contract for one index field's control: label, id, value and error text, layout, focus handling,
 * loading from an IndexField, and events for input and value changes.
 */
using Galtarix.Eclipse.GeneralUI.Events;
using Galtarix.Eclipse.JobsManagement;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Galtarix.Eclipse.GeneralUI
{
	public interface IIndexFieldUI
	{
		/// <summary>
		/// Raised with OdbcIndexFieldChangedEventArgs, whose RowValues is never null because a null
		/// row becomes an empty dictionary.
		/// </summary>
		event OdbcIndexingEventHandler OdbcFieldValueChanged;

		event EventHandler FieldValueChanged;

		event EventHandler FieldMouseEnter;

		event EventHandler FieldEnter;

		event EventHandler FieldLeave;

		event MouseEventHandler FieldMouseClick;

		string Label { get; }

		Guid Id { get; }

		string Value { get; set; }

		bool IsErrorMessage { get; }

		string ErrorMessage { get; set; }

		int Height { get; set; }

		int Width { get; set; }

		Point Location { get; set; }

		AnchorStyles Anchor { get; set; }

		Point PointToScreen(Point clientLocation);

		Point FieldLocation { get; }

		bool IsFocused { get; }

		void SetFocus(bool selectText);

		void LoadSettings(IndexField indexField);

		void ReleaseFocus();
	}
}
