/*
 * A text editor with a drop-down grid that lets the user pick a row from a data source or type
 * free text. Typing sets _needToOpenPopup in KeyPress, then TextChanged opens the popup,
 * prefix-filters the grid on the value member and re-sizes it through PerformIndentifying and
 * OptimizeLayout. Choosing a row by mouse click, Enter in the grid or Enter after arrow navigation
 * copies that row's display-member cell into the text. Value changes are reported through
 * EditValueChanged only when ValueChanged finds the row index or the text differs from the last
 * recorded pair. Set DisplayMember and ValueMember before DataSource, because assigning DataSource
 * fills empty member names with the first grid column.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;

namespace Galtarix.Eclipse.GeneralUI
{
    public partial class LookupControl : XtraUserControl
    {
        /// <summary>
        /// Field whose cell text is copied into the editor when a row is chosen; ValidateMembers
        /// defaults it to the first grid column when empty.
        /// </summary>
        private string _displayMember;
        /// <summary>
        /// Field used by the filter expression, Sort and smart identification; it also defaults to
        /// the first grid column.
        /// </summary>
        private string _valueMember;
        /// <summary>
        /// Set on every key press and cleared by the Value setter, so typed text opens the popup in
        /// TextChanged while a programmatic Value assignment does not.
        /// </summary>
        private bool _needToOpenPopup;
        /// <summary>
        /// Row handle of the last committed row; the grid's FocusedRowHandle can be negative, so -1
        /// means no row is committed.
        /// </summary>
        private int _itemIndex;
        private bool _autoComplete;
        private bool _smartIdentify;
        private List<Column> _visibleColumns;
        private bool _filterData;
        /// <summary>
        /// True after Up or Down while the editor is active, false after any other key except
        /// Enter; Enter reads it to decide whether a grid row was navigated to.
        /// </summary>
        private bool _selectValue;
        /// <summary>
        /// False only inside ForceChangingValue, which makes TextChanged skip filtering, popup
        /// handling and layout for that assignment.
        /// </summary>
        private bool _performValueChanging = true;
        /// <summary>
        /// DateTime.MinValue means no printable key has been timed yet; ValidatePressingTime treats
        /// that first press as valid.
        /// </summary>
        private DateTime _prevPressingTime;
        private DateTime _currentPressingTime;        
        /// <summary>
        /// Longest gap in milliseconds allowed between printable key presses before the typed text
        /// is cleared; 0 or less turns the timing check off.
        /// </summary>
        private int _keyPressingInterval = 1000;
        /// <summary>
        /// Editor colour captured right after InitializeComponent, reapplied to the popup container
        /// on every text change.
        /// </summary>
        private Color _defaultPopupForeColor;
        /// <summary>
        /// Last reported index and text pair that ValueChanged compares against; starting at -1 and
        /// empty means the first commit of row 0 or of any non-empty text counts as a change.
        /// </summary>
        private int _oldItemIndex = -1;
        private string _oldEditValue = string.Empty;

        /// <summary>
        /// Raised by the Value setter and by a grid click, in each case only when ValueChanged
        /// reports a difference.
        /// </summary>
        [Category("Eclipse Events")]
        [Description("Occurs when the control changed its value.")]
        public event EventHandler EditValueChanged;

        /// <summary>
        /// This event and the two below are forwarded from the inner editor's Properties events
        /// with the inner sender, not this control.
        /// </summary>
        [Category("Eclipse Events")]
        public event EventHandler MouseEnterEvent;

        [Category("Eclipse Events")]
        public event EventHandler EnterEvent;

        [Category("Eclipse Events")]
        public event EventHandler LeaveEvent;

        /// <summary>
        /// Plain storage; changing it after DataSource is set does not re-run ValidateMembers or
        /// IndexColumns.
        /// </summary>
        [Category("Eclipse Properties")]
        public string DisplayMember
        {
            get { return _displayMember; }
            set { _displayMember = value; }
        }

        [Category("Eclipse Properties")]
        public string ValueMember
        {
            get { return _valueMember; }
            set { _valueMember = value; }
        }

        [Category("Eclipse Properties")]
        public object DataSource
        {
            get { return gridControl.DataSource; }
            // Null hides the combo drop-down button added in the designer and the popup container.
            // The member checks run after the grid takes the data, because both read the grid's
            // columns.
            set
            {
                if (value == null)
                {
                    popupContainerEdit.Properties.Buttons[0].Visible = false;
                    popupContainerControl.Visible = false;
                }
                else
                {
                    popupContainerEdit.Properties.Buttons[0].Visible = true;
                    popupContainerControl.Visible = true;
                }
        
                gridControl.DataSource = value;
                ValidateMembers();
                IndexColumns();
            }
        }

        /// <summary>
        /// The editor's text, not a value-member cell; a typed text that matches no row is returned
        /// as typed.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Value
        {
            get
            {
                return this.popupContainerEdit.Text;
            }
            set
            {
                // Clearing the flag first keeps the synchronous TextChanged from the next line
                // from opening the popup.
                _needToOpenPopup = false;
                this.popupContainerEdit.Text = value;
                if (ValueChanged)
                    RaiseValueChangedEvent();
            }
        }

        /// <summary>
        /// Inverts the inner editor's Enabled, so read-only also means disabled.
        /// </summary>
        [Category("Eclipse Properties")]
        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return !popupContainerEdit.Enabled; }
            set { popupContainerEdit.Enabled = !value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int ItemIndex
        {
            get { return _itemIndex; }
            // Moves grid focus only; it neither updates the text nor raises EditValueChanged.
            set
            { 
                _itemIndex = value;
                gridView.FocusedRowHandle = _itemIndex;
            }
        }

        [Category("Eclipse Properties")]
        [DefaultValue(false)]
        public bool AutoComplete
        {
            get { return _autoComplete; }
            set { _autoComplete = value; }
        }

        [Category("Eclipse Properties")]
        [DefaultValue(false)]
        public bool SmartIdentify
        {
            get { return _smartIdentify; }
            set { _smartIdentify = value; }
        }

        [Category("Eclipse Properties")]
        public List<Column> VisibleColumns
        {
            get { return _visibleColumns; }
            set { _visibleColumns = value; }
        }

        [Category("Eclipse Properties")]
        [DefaultValue(1000)]
        public int KeyPressingInterval
        {
            get { return _keyPressingInterval; }
            set { _keyPressingInterval = value; }
        }

        /// <summary>
        /// When false, TextChanged still builds the prefix filter but clears it at once, so all
        /// rows stay listed while identification and layout still run.
        /// </summary>
        [Category("Eclipse Properties")]
        [DefaultValue(false)]
        public bool FilterData
        {
            get { return _filterData; }
            set { _filterData = value; }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsFocused
        {
            get { return this.popupContainerEdit.IsEditorActive; }
        }

        /// <summary>
        /// Reading this has a side effect: each read that returns true records the current pair, so
        /// an immediate second read returns false. Text is compared case-insensitively; with the
        /// same index, old "abc" and new "ABC" give false and no event.
        /// </summary>
        private bool ValueChanged
        {
            get
            {
                bool result = false;
                
                // An index change alone counts as a change, even when the text stays identical.
                if (_itemIndex != _oldItemIndex)
                   result = true;
                else if (!Value.ToLower().Equals(_oldEditValue.ToLower()))
                   result = true;
               
                if (result)
                {
                    _oldEditValue = Value ?? string.Empty;
                    _oldItemIndex = this.ItemIndex;
                }

                return result;
            }
        }

        /// <summary>
        /// Hides the control's own ForeColor, and Tag below likewise, redirecting reads and writes
        /// to the inner editor.
        /// </summary>
        [Category("Eclipse Properties")]
        [Description("Set the fore color of this control.")]
        public Color ForeColor
        {
            get { return this.popupContainerEdit.ForeColor; }
            set { this.popupContainerEdit.ForeColor = value; }
        }

        [Category("Eclipse Properties")]
        [Description("Set the tag of this control.")]
        public object Tag
        {
            get { return this.popupContainerEdit.Tag; }
            set { this.popupContainerEdit.Tag = value; }
        }

        public LookupControl()
        {
            InitializeComponent();
            SaveDefaultState();

        }

        private void SaveDefaultState()
        {
            _defaultPopupForeColor = popupContainerEdit.ForeColor;
        }

        /// <summary>
        /// Both member names may end up as the same first-column field when neither is set.
        /// </summary>
        private void ValidateMembers()
        {
            if (DataSource == null)
                return;

            if (string.IsNullOrEmpty(_displayMember))
                _displayMember = gridView.Columns[0].FieldName;
            
            if (string.IsNullOrEmpty(_valueMember))
                _valueMember = gridView.Columns[0].FieldName;
        }

        /// <summary>
        /// Moves the display-member column to visible position 0. For example, a display column at
        /// absolute index 2, or one at index 0 whose visible index is 3, is set to visible index 0.
        /// </summary>
        private void IndexColumns()
        {
            if (gridView.Columns.Count == 0)
                return;

            int displayMemberIndex = gridView.Columns.IndexOf(gridView.Columns[_displayMember]);

            if (displayMemberIndex > 0 || gridView.Columns[_displayMember].VisibleIndex != 0)
                gridView.Columns[_displayMember].VisibleIndex = 0;
        }

        /// <summary>
        /// Sorts ascending by the displayed text of the value-member column; nothing happens while
        /// there is no data source.
        /// </summary>
        public void Sort()
        {
            if (DataSource != null)
            {
                gridView.Columns[ValueMember].SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
                gridView.Columns[ValueMember].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
            }
        }

        /// <summary>
        /// Builds a grid criteria string on the value member, doubling single quotes. For example,
        /// O'Br with a prefix match gives [Code] LIKE 'O''Br%', and with an exact match gives
        /// [Code] = 'O''Br'.
        /// </summary>
        private string BuildFilterExpression(string value, bool mustFindExactlyValue)
        {
            string matchExpression = mustFindExactlyValue ? "=" : "LIKE";
            string escapedValue = (value ?? string.Empty).Replace("'", "''");

            return mustFindExactlyValue ? string.Format("[{0}] {1} '{2}'", _valueMember, matchExpression, escapedValue)
                                        : string.Format("[{0}] {1} '{2}%'", _valueMember, matchExpression, escapedValue);
        }

        /// <summary>
        /// Sets the text with no filtering, popup or event, then records that text and index as
        /// already reported, so the next ValueChanged read does not fire for them. The flag is
        /// restored only after the assignment because TextChanged runs during it.
        /// </summary>
        public void ForceChangingValue(string value)
        {
            _performValueChanging = false;
            this.popupContainerEdit.Text = value;
            this._oldItemIndex = this.ItemIndex;
            this._oldEditValue = value ?? string.Empty;
            _performValueChanging = true;
        }

        /// <summary>
        /// With SmartIdentify on and more than one row, compares the focused row's value-member
        /// text (row 0 if none is focused) with its neighbours. For example, with rows A, A, B and
        /// focus on row 0, the next row matches, so the other columns are shown to tell the rows
        /// apart. With focus on row 2 there is no match, so every column except the value member is
        /// hidden; with one row or none, they are hidden too.
        /// </summary>
        private void PerformIndentifying()
        {
            if (!_smartIdentify)
                return;

            if (gridView.RowCount > 1)
            {
                int index = gridView.FocusedRowHandle > -1 ? gridView.FocusedRowHandle : 0;
                string  currentValue;
                string nextValue;
                string previousValue;
                
                // For a handle past either end, or a null cell, the lookup or ToString fails and
                // the catch yields an empty string; an empty current value therefore matches a
                // missing neighbour.
                try
                {
                    currentValue = gridView.GetRowCellValue(index, _valueMember).ToString();
                }
                catch
                {
                    currentValue = string.Empty;
                }

                try
                {
                    nextValue = gridView.GetRowCellValue(index + 1, _valueMember).ToString();
                }
                catch
                {
                    nextValue = string.Empty;
                }    
            
                try
                {
                    previousValue = gridView.GetRowCellValue(index - 1, _valueMember).ToString();
                }
                catch
                {                    
                    previousValue = string.Empty;
                }
              
                if (currentValue.Equals(nextValue) || currentValue.Equals(previousValue))
                {
                    foreach (GridColumn column in gridView.Columns)
                    {
                        if (!column.FieldName.Equals(_valueMember))
                        {
                            column.Visible = true;

                            // Columns before the display column are shifted one place right of
                            // their absolute index. For example, with the display column at
                            // absolute index 2, the column at 0 gets visible index 1 and the one
                            // at 3 gets 3.
                            if (column.AbsoluteIndex < gridView.Columns[_displayMember].AbsoluteIndex)
                                column.VisibleIndex = column.AbsoluteIndex + 1;
                            else
                                column.VisibleIndex = column.AbsoluteIndex;
                        }
                    }
                }
                else
                {
                    foreach (GridColumn column in gridView.Columns)
                    {
                        if (!column.FieldName.Equals(_valueMember))
                            column.Visible = false;
                    }
                }
                // Reapplies the focused handle used above, so it is row 0 when no row was focused.
                gridView.FocusedRowHandle = index;
            }
            else
            {
                foreach (GridColumn column in gridView.Columns)
                {
                    if (!column.FieldName.Equals(_valueMember))
                        column.Visible = false;
                }
            }
        }

        /// <summary>
        /// Returns true on the first timed press and whenever the gap since the previous press is
        /// no more than the interval, and always moves the previous time forward. For example, with
        /// an interval of 1000, presses 1200 ms apart give false.
        /// </summary>
        private bool ValidatePressingTime()
        {
            if (_prevPressingTime == DateTime.MinValue)
            {
                _prevPressingTime = DateTime.Now;
                return true;
            }

            _currentPressingTime = DateTime.Now;
            TimeSpan interval = _currentPressingTime - _prevPressingTime;
            int diff = interval.Seconds * 1000 + interval.Milliseconds;
            
            _prevPressingTime = _currentPressingTime;
            
            return diff > _keyPressingInterval ? false : true;
        }

        /// <summary>
        /// The sender is this control, unlike the three forwarded events.
        /// </summary>
        private void RaiseValueChangedEvent()
        {
            EventArgs e = new EventArgs();
            if (this.EditValueChanged != null)
                this.EditValueChanged(this, e);
        }

        /// <summary>
        /// Sizes the popup at 80 px per visible column, with a height of 250 and a cap of 600 px
        /// width. For example, with an editor 264 wide: 3 columns (240) take the editor width; 5
        /// columns take 400; 9 columns (720) give a 600 px popup holding a 720 px grid with auto
        /// width off and horizontal scrolling.
        /// </summary>
        protected void OptimizeLayout()
        {
            int visibleColumns = 0;
            for (int i = 0; i < gridView.Columns.Count; i++)
            {
                if (gridView.Columns[i].Visible)
                    visibleColumns++;
            }
            
            //Control size caculation
            Size maxPopupContainerEditSize = new Size(600, 250);

            if ((visibleColumns * 80) <= popupContainerEdit.Size.Width)
            {
                popupContainerControl.Size = new Size(popupContainerEdit.Size.Width, 250);
                gridControl.Size = popupContainerControl.Size;
                gridView.OptionsView.ColumnAutoWidth = true;
                gridView.BestFitColumns();                        
            }
            else if ((visibleColumns * 80) <= maxPopupContainerEditSize.Width)
            {
                popupContainerControl.Size = new Size(visibleColumns*80, 250);
                gridControl.Size = popupContainerControl.Size;
                gridView.OptionsView.ColumnAutoWidth = true;
                gridView.BestFitColumns();
            }
            else
            {
                popupContainerControl.Size = maxPopupContainerEditSize;
                gridView.OptionsView.ColumnAutoWidth = false;
                gridControl.Size = new Size(visibleColumns*80, popupContainerControl.Height);
                popupContainerControl.HorizontalScroll.Visible = true;
                gridView.BestFitColumns();
            }
        }
        
        #region PopupForm Events

        /// <summary>
        /// The colour reset runs before the early returns, so it applies to forced and programmatic
        /// changes too.
        /// </summary>
        private void popupContainerEdit_TextChanged(object sender, EventArgs e)
        {
            popupContainerControl.ForeColor = _defaultPopupForeColor;

            if (!_performValueChanging)
                return;

            if (DataSource == null)
                return;

            string filterString = popupContainerEdit.Text;
            // Empty text, including the text cleared by a long key gap, closes the popup and keeps
            // focus in the editor.
            if (string.IsNullOrEmpty(filterString))
            {
                this.popupContainerEdit.ClosePopup();

                this.popupContainerEdit.Focus();
                return;
            }

            if (_needToOpenPopup)
            {
                this.popupContainerEdit.ShowPopup();
                this.popupContainerEdit.Focus();
            }
            
            // The filter is always built and then dropped when FilterData is off, so only
            // identification and layout depend on the typed text in that mode.
            gridView.ActiveFilterString = BuildFilterExpression(filterString, false);

            if (!_filterData)
                gridView.ActiveFilterString = null;

            PerformIndentifying();
            OptimizeLayout();
        }
    
        /// <summary>
        /// Opening from the button shows the unfiltered list with focus on the last committed row.
        /// </summary>
        private void popupContainerEdit_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!string.IsNullOrEmpty(gridView.ActiveFilterString))
                gridView.ActiveFilterString = null;

            if (gridView.FocusedRowHandle != _itemIndex)
                gridView.FocusedRowHandle = _itemIndex;
        }

        /// <summary>
        /// The grid is left unfiltered after every close.
        /// </summary>
        private void popupContainerEdit_Closed(object sender, ClosedEventArgs e)
        {
            gridView.ActiveFilterString = null;
        }
            
        /// <summary>
        /// KeyPress runs before the character is inserted, so clearing the text here makes the new
        /// character start a fresh entry. Only printable ASCII 32 to 126 is timed, while every key,
        /// including Backspace, marks the text as typed.
        /// </summary>
        private void popupContainerEdit_KeyPress(object sender, KeyPressEventArgs e)
        {
            _needToOpenPopup = true;
            
            int key = Convert.ToInt32(e.KeyChar);
            if (key < 32 || key > 126)
                return;

            if ((_keyPressingInterval > 0) && !(ValidatePressingTime()))
            {
                popupContainerEdit.Text = "";
                popupContainerEdit.DeselectAll();
                // Restarts timing from this press so the next key is measured against it.
                _prevPressingTime = DateTime.Now;
            }
        }

        /// <summary>
        /// Recomputes column visibility and popup size each time the popup is about to open.
        /// </summary>
        private void popupContainerEdit_QueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            PerformIndentifying();
            OptimizeLayout();
        }

        /// <summary>
        /// Handles left clicks only. When column headers are shown, clicks within one row height of
        /// the grid's top are taken as header clicks and ignored.
        /// </summary>
        private void gridView_Click(object sender, EventArgs e)
        {
            DXMouseEventArgs mouseArgs = e as DXMouseEventArgs;
            if (mouseArgs != null)
            {
                if (mouseArgs.Button != MouseButtons.Left)
                    return;

                if(gridView.OptionsView.ShowColumnHeaders)
                    if (mouseArgs.Y < gridControl.Location.Y + gridView.RowHeight)
                        return;

                try
                {
                    _itemIndex = gridView.FocusedRowHandle;
                    // Text is set directly rather than through Value, so a typed session can
                    // reopen the popup in TextChanged; the ClosePopup that follows shuts it again.
                    popupContainerEdit.Text = gridView.GetRowCellValue(_itemIndex, gridView.Columns[_displayMember]).ToString();
                    popupContainerEdit.DeselectAll();
                    this.popupContainerEdit.ClosePopup();
                    if (ValueChanged)
                        RaiseValueChangedEvent();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Enter (character 13) inside the grid commits the focused row through the Value setter,
        /// which prevents reopening and raises the event when changed; the popup is not closed
        /// here.
        /// </summary>
        private void gridControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (Convert.ToInt32(e.KeyChar) == 13)
            {
                _itemIndex = gridView.FocusedRowHandle;
                this.Value = gridView.GetRowCellValue(gridView.FocusedRowHandle, gridView.Columns[_displayMember]).ToString();
                popupContainerEdit.DeselectAll();
            }
        }

        /// <summary>
        /// These three handlers relay the inner editor's events unchanged.
        /// </summary>
        private void popupContainerEdit_Properties_MouseEnter(object sender, EventArgs e)
        {
            if (this.MouseEnterEvent != null)
                this.MouseEnterEvent(sender, e);
        }

        private void popupContainerEdit_Properties_Enter(object sender, EventArgs e)
        {
            if (this.EnterEvent != null)
                this.EnterEvent(sender, e);
        }

        private void popupContainerEdit_Properties_Leave(object sender, EventArgs e)
        {
            if (this.LeaveEvent != null)
                this.LeaveEvent(sender, e);
        }
        #endregion


        /// <summary>
        /// Hides Control.Focus and sends focus to the inner editor.
        /// </summary>
        public bool Focus()
        {
            return this.popupContainerEdit.Focus();
        }

        /// <summary>
        /// Acts only while the editor is active. Up and Down move the grid focus and return true,
        /// so the editor never sees them. Enter and F4 fall through to the base handling after
        /// their work.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (popupContainerEdit.IsEditorActive)
            {
                // Enter leaves the flag untouched, so it still tells whether the key before Enter
                // was an arrow.
                if (keyData == Keys.Up || keyData == Keys.Down)
                    _selectValue = true;
                else if (keyData != Keys.Enter)
                    _selectValue = false;

                switch (keyData)
                {
                    case Keys.Down:
                        {
                            gridView.MoveNext();
                            return true;
                        }
                    case Keys.Up:
                        {
                            gridView.MovePrev();
                            return true;
                        }
                    case Keys.Enter:
                        {
                            int index = gridView.FocusedRowHandle;

                            // With no committed row and no arrow navigation, the typed text itself
                            // becomes the value; otherwise the focused row's display cell is
                            // committed.
                            if (ItemIndex == -1 && !_selectValue)
                            {
                                this.popupContainerEdit.ClosePopup();
                                this.Value = popupContainerEdit.Text;
                            }
                            else
                            {
                                _itemIndex = index;
                                this.Value = gridView.GetRowCellValue(index, gridView.Columns[_displayMember]).ToString();
                                this.popupContainerEdit.ClosePopup();
                            }
                            break;
                        }
                    case Keys.F4:
                        {
                            this.popupContainerEdit.ShowPopup();
                            this.popupContainerEdit.Focus();
                            break;
                        }
                }
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Keeps the popup width in step with the editor width.
        /// </summary>
        private void popupContainerEdit_SizeChanged(object sender, EventArgs e)
        {
            OptimizeLayout();
        }

        /// <summary>
        /// Holds a field name only; it is the element type of VisibleColumns.
        /// </summary>
        public class Column
        {
            private string _name;

            [Description("Name of the field will be displayed in the data source")]
            public string Name
            {
                get { return _name; }
                set { _name = value; }
            }

            public Column()
            {
            }
        }
    }
}
