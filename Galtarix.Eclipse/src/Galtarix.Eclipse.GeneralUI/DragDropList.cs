/*
 * A DevExpress user control wraps an image list box whose items the user can reorder by dragging,
 * or pick with the mouse or keyboard. A mouse press records the pressed index and a small
 * drag-threshold box, and leaving that box with the left button held starts DoDragDrop. DragOver
 * then works out the drop index and whether the move would change the order, and keeps a
 * placeholder row at that spot. DragDrop removes the placeholder and moves the item. DragIndex,
 * DropIndex and InsertIndicatorIndex carry this state between the handlers, and Initialize must
 * run before mouse-up or Enter is handled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.VRS.UI.Common.Tools;
using DevExpress.XtraEditors.Controls;
using Galtarix.Eclipse.CommonException;

namespace Galtarix.Eclipse.GeneralUI
{
    public partial class DragDropList : DevExpress.XtraEditors.XtraUserControl
    {
        #region Private Members

        /// <summary>
        /// Index pressed at mouse down, or -1 when the press was not on an item; it stays fixed for
        /// the whole drag.
        /// </summary>
        int m_nDragIndex;
        /// <summary>
        /// Index under the pointer during DragOver; -1 means below the last item, which
        /// DragAndDropItem treats as append.
        /// </summary>
        int m_nDropIndex;
        /// <summary>
        /// Position of the placeholder row, or -1 when no placeholder is in the list.
        /// </summary>
        int m_nInsertIndicatorIndex = -1;
        private Point pointScreenOffset;
        /// <summary>
        /// Box of SystemInformation.DragSize centred on the press point; Rectangle.Empty means no
        /// drag may start.
        /// </summary>
        private Rectangle rectangleDragBoxFromMouseDown;
        private ThemesManager m_ThemesManager;
        private LogManager m_LogManager;
        private EclipseToolsManager m_EclipseToolsManager;

        #endregion

        #region Public Properties

        private int InsertIndicatorIndex
        {
            get { return m_nInsertIndicatorIndex; }
            set { m_nInsertIndicatorIndex = value; }
        }
        
        public int DragIndex
        {
            get { return m_nDragIndex; }
            // Setting the drag index also selects that row, so the pressed item is highlighted; -1
            // is passed on to the list box as well.
            private set
            {
                m_nDragIndex = value;
                if (SelectedIndex != m_nDragIndex) {

                    SelectedIndex = m_nDragIndex;
                }
            }
        }

        public int DropIndex
        {
            get { return m_nDropIndex; }
            private set { m_nDropIndex = value; }
        }

        public int SelectedIndex
        {
            get { return imageListBoxControl.SelectedIndex; }
            set { imageListBoxControl.SelectedIndex = value; }
        }

        public int ItemCount
        {
            get { return imageListBoxControl.ItemCount; }
        }

        #endregion

        public event EventHandler SelectedIndexChanged;
        public event EventHandler DragItemDropped;

        private delegate void UpdateThemeCallback(object sender, EventArgs evt);

        public DragDropList()
        {
            InitializeComponent();
        }

        private void themesManager_ThemeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The DrawItem hook is attached only here, so without this call placeholders draw as
        /// ordinary rows; calling it twice attaches both handlers twice.
        /// </summary>
        public void Initialize(ThemesManager themesManager, LogManager logManager, EclipseToolsManager eclipseToolsManager)
        {
            m_ThemesManager = themesManager;
            m_LogManager = logManager;
            m_EclipseToolsManager = eclipseToolsManager;

            this.imageListBoxControl.DrawItem += new DevExpress.XtraEditors.ListBoxDrawItemEventHandler(imageListBoxControl_DrawItem);
            m_ThemesManager.ThemeChanged += new EventHandler<EventArgs>(themesManager_ThemeChanged);
        }

        /// <summary>
        /// Draws a placeholder row as a horizontal line across its middle, inset 5 px; e.g. Bounds
        /// Y=40, Height=20, list width 134 gives a line at Y=50 from X+5 to X+124. Other rows keep
        /// default drawing because Handled stays false.
        /// </summary>
        private void imageListBoxControl_DrawItem(object sender, DevExpress.XtraEditors.ListBoxDrawItemEventArgs e)
        {
            if (e.Item is Galtarix.Eclipse.GeneralUI.InsertIndicatorItem ||
                (e.Item is ImageListBoxItem && ((ImageListBoxItem)e.Item).Value is Galtarix.Eclipse.GeneralUI.InsertIndicatorItem))
            {
                System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 2);
                int nSpaceFromBorder = 5;
                System.Drawing.Rectangle originalItemRect = e.Bounds;
                System.Drawing.Point pntLeftEnd = new System.Drawing.Point(originalItemRect.X +
                    nSpaceFromBorder, originalItemRect.Y + originalItemRect.Height / 2);

                int width = this.imageListBoxControl.Width;
                System.Drawing.Point pntRightEnd = new System.Drawing.Point(originalItemRect.X + width -
                    2 * nSpaceFromBorder, originalItemRect.Y + originalItemRect.Height / 2);

                e.Graphics.DrawLine(pen, pntLeftEnd, pntRightEnd);
                e.Handled = true;
            }
        }

        private Boolean IsMouseInListBox()
        {
            // Compares screen coordinates with Control.MousePosition because QueryContinueDrag
            // supplies no pointer position.
            return imageListBoxControl.RectangleToScreen(this.imageListBoxControl.ClientRectangle).Contains(Control.MousePosition);
        }

        #region Public Functions

        public void RemoveAllItems()
        {
            imageListBoxControl.Items.Clear();
        }

        public void AddItems(String[] strItems)
        {
            // Every item gets image index 0.
            for (int nIndex = 0; nIndex < strItems.Length; ++nIndex)
            {
                DevExpress.XtraEditors.Controls.ImageListBoxItem item =
                    new DevExpress.XtraEditors.Controls.ImageListBoxItem(strItems[nIndex], 0);
                imageListBoxControl.Items.Add(item);
            }
        }

        /// <summary>
        /// returns item text for the item at the specified index
        /// </summary>
        public String GetItemText(int nItemIndex)
        {
            // Any index outside 0..Count-1, including on an empty list, returns null instead of
            // throwing.
            if (nItemIndex < 0 || nItemIndex > imageListBoxControl.Items.Count - 1)
                return null;
            return imageListBoxControl.Items[nItemIndex].Value.ToString();
        }

        /// <summary>
        /// selects the item with the specified text
        /// </summary>
        public void SetSelectedItem(string strItem)
        {
            // Matches on the item's ToString, first match wins; no match throws a UI not-found
            // exception.
            for (int nTempCtr = 0; nTempCtr < imageListBoxControl.Items.Count; nTempCtr++)
            {
                if (imageListBoxControl.Items[nTempCtr].ToString() == strItem)
                {
                    SelectedIndex = nTempCtr;
                    return;
                }
            }

            throw ExceptionFactory.CreateException(UIExceptionEnum.UIUI_NOT_FOUND);
        }

        /// <summary>
        /// sets item list
        /// </summary>
        public void SetItems(String[] strItems)
        {
            RemoveAllItems();
            AddItems(strItems);
        }
        #endregion

        #region Private Functions

        private void ListDragSource_MouseDown(object sender, MouseEventArgs e)
        {
            // IndexFromPoint returns -1 off the items, which leaves the drag box empty so
            // MouseMove cannot start a drag.
            DragIndex = imageListBoxControl.IndexFromPoint(e.Location);
            if (DragIndex != -1)
            {
                Size dragSize = SystemInformation.DragSize;
                rectangleDragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2),
                                                                        e.Y - (dragSize.Height / 2)),
                                                              dragSize);
            }
            else
                rectangleDragBoxFromMouseDown = Rectangle.Empty;
        }

        private void ListDragSource_MouseUp(object sender, MouseEventArgs e)
        {      
            // Clearing the box stops a later MouseMove from starting a drag after the button is
            // released.
            rectangleDragBoxFromMouseDown = Rectangle.Empty;

            // Only a release over an item counts as a choice: listeners are told, then the parent
            // of the index-fields popup container is hidden.
            if (imageListBoxControl.IndexFromPoint(e.Location)>=0)
            {
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, e);

                m_EclipseToolsManager.RibbonForm.GetPopupContainerControlIndexFields().Parent.Hide();
            }

        }

        private void ListDragSource_MouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                // If the mouse moves outside the rectangle, start the drag.
                if (rectangleDragBoxFromMouseDown != Rectangle.Empty &&
                    !rectangleDragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    pointScreenOffset = SystemInformation.WorkingArea.Location;
                    // DoDragDrop blocks until the drag ends; the dragged ImageListBoxItem itself
                    // is the data, which DragDrop checks for by type.
                    DragDropEffects DropEffect = imageListBoxControl.DoDragDrop(
                        imageListBoxControl.Items[DragIndex], System.Windows.Forms.DragDropEffects.Move);
                }
            }
        }

        private void ListDragSource_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
            // Escape or leaving the list cancels the drag and clears the placeholder, so a drag
            // never ends outside this list.
            if (e.EscapePressed || !IsMouseInListBox())
            {
                e.Action = DragAction.Cancel;
                RemoveInsertIndicator();
            }
        }

        private void ListDragTarget_DragOver(object sender, DragEventArgs e)
        {
                // Event coordinates are in screen space and must be converted to client space
                // before hit-testing.
                DropIndex = imageListBoxControl.IndexFromPoint(imageListBoxControl.PointToClient(new Point(e.X, e.Y)));
                if ((e.AllowedEffect & DragDropEffects.Move) == DragDropEffects.Move)
                {
                    // These drops would leave the order unchanged. E.g. DragIndex 2, DropIndex 3:
                    // RemoveAt(2) then DropIndex drops to 2 and the item goes back to 2. Dropping
                    // the last item past the end is likewise a no-op.
                    if (!IsMouseInListBox() || DragIndex == DropIndex || DragIndex == DropIndex - 1
                        || (DragIndex == imageListBoxControl.ItemCount - 1 && DropIndex == -1))
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }

                if (e.Effect == DragDropEffects.Move)
                {
                    // Rebuilds the placeholder only when the target changes; when the pointer is
                    // over the placeholder itself, IndexFromPoint returns its index, which equals
                    // InsertIndicatorIndex, so nothing is redone.
                    if (InsertIndicatorIndex != DropIndex || InsertIndicatorIndex == -1)
                    {
                        RemoveInsertIndicator();
                        AddInsertIndicator(DropIndex);
                    }
                }
                else if(e.Effect != DragDropEffects.Move)
                {
                    RemoveInsertIndicator();
                }
        }

        private void ListDragTarget_DragDrop(object sender, DragEventArgs e)
        {
            Type itemType = typeof(DevExpress.XtraEditors.Controls.ImageListBoxItem);
            // Only ImageListBoxItem data is accepted; the item moved is the one at DragIndex.
            if (e.Data.GetDataPresent(itemType))
            {
                object draggedItem = e.Data.GetData(itemType);

                if (e.Effect == DragDropEffects.Move)
                {
                    DragAndDropItem();
                }
            }
        }

        /// <summary>
        /// Adds the insert indicator at the given position in the listbox control
        /// </summary>
        private void AddInsertIndicator(int nIndex)
        {
            DevExpress.XtraEditors.Controls.ImageListBoxItem item =
                new DevExpress.XtraEditors.Controls.ImageListBoxItem(new Galtarix.Eclipse.GeneralUI.InsertIndicatorItem());
            // -1 appends the placeholder at the end; Add returns its actual index.
            if (nIndex != -1)
            {
                InsertIndicatorIndex = nIndex;
                imageListBoxControl.Items.Insert(InsertIndicatorIndex, item);
            }
            else
            {
                InsertIndicatorIndex = imageListBoxControl.Items.Add(item);
            }
        }

        private void RemoveInsertIndicator()
        {
            // Walks backwards so removals do not shift unvisited rows, and removes every
            // placeholder found, not only the one at InsertIndicatorIndex.
            for (int i = imageListBoxControl.Items.Count - 1; i >= 0; i--)
            {
                DevExpress.XtraEditors.Controls.ImageListBoxItem item = this.imageListBoxControl.Items[i];
                if (item.Value is Galtarix.Eclipse.GeneralUI.InsertIndicatorItem)
                {
                    this.imageListBoxControl.Items.Remove(item);
                }
            }
            InsertIndicatorIndex = -1;
        }

        private void DragAndDropItem()
        {
            // Removing the placeholder first lets DragIndex and DropIndex refer to the list
            // without it.
            RemoveInsertIndicator();

            DevExpress.XtraEditors.Controls.ImageListBoxItem item =
                imageListBoxControl.Items[DragIndex];

            imageListBoxControl.Items.RemoveAt(DragIndex);
            // Removing the dragged row shifts later rows up by one. E.g. dragging 1 onto 4 in five
            // items: after RemoveAt(1) the old row 4 sits at 3, so inserting at 3 places the item
            // before it. Upward drags need no adjustment.
            if (DragIndex < DropIndex)
                --DropIndex;

            if (DropIndex != -1)
            {
                imageListBoxControl.Items.Insert(DropIndex, item);
            }
            else
            {
                // The append case stores the real index so the selection below lands on the moved
                // item.
                DropIndex = imageListBoxControl.Items.Add(item);
            }

            // The moved item is selected before DragItemDropped is raised, so listeners see the
            // new order and selection.
            imageListBoxControl.SelectedIndex = DropIndex;

            if (DragItemDropped != null)
                DragItemDropped(this, new EventArgs());
        }

        #endregion

        /// <summary>
        /// Stops at the first row without wrapping; with no selection (-1) nothing happens.
        /// </summary>
        private void MoveToPrevItem(int curItem)
        {
            if (0 >= curItem)
                return;
            SelectedIndex = curItem - 1;
        }

        /// <summary>
        /// Stops at the last row without wrapping; with no selection (-1) the first row is
        /// selected.
        /// </summary>
        private void MoveToNextItem(int curItem)
        {
            if (curItem >= this.imageListBoxControl.Items.Count - 1)
                return;
            SelectedIndex = curItem + 1;
        }

        /// <summary>
        /// Enter acts like a mouse-up choice but passes null event args; arrow and page keys move
        /// one row. Returning true keeps the list box from also handling these keys; other keys go
        /// to the base class.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.Enter:
                    if (SelectedIndexChanged != null)
                    {
                        SelectedIndexChanged(this, null);
                    }

                    m_EclipseToolsManager.RibbonForm.GetPopupContainerControlIndexFields().Parent.Hide();

                    break;
                case Keys.PageUp: case Keys.Left: case  Keys.Up:
                    MoveToPrevItem(imageListBoxControl.SelectedIndex);
                    break;
                case Keys.PageDown: case Keys.Right: case Keys.Down:
                    MoveToNextItem(imageListBoxControl.SelectedIndex);
                    break;
                default:
                    return base.ProcessCmdKey(ref msg, keyData);
            }
            return true;
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Each key press searches with that single character only.
            this.SetSelectedItemWhileTyping(e.KeyChar.ToString());
            base.OnKeyPress(e);
        }

        public void SetSelectedItemWhileTyping(string text)
        {
            // Searching after the current selection lets repeated presses cycle through matches,
            // falling back to a search from the start. E.g. "Apple", "Avocado", "Banana" with 0
            // selected: 'a' selects 1, pressing 'a' again finds none after 1 and returns to 0.
            int index = imageListBoxControl.FindString(text, imageListBoxControl.SelectedIndex + 1);
            if (index < 0)
            {
                index = imageListBoxControl.FindString(text);
            }
            if (index >= 0)
            {
                imageListBoxControl.SetSelected(index, true);
            }
        }
    }

    /// <summary>
    /// Marker type for the placeholder row; rows are recognised by this type alone, and it carries
    /// no data.
    /// </summary>
    public class InsertIndicatorItem
    {
        public InsertIndicatorItem() { }
    }
}
