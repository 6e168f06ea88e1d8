namespace Galtarix.Eclipse.EclipseTools
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Docking;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using Galtarix.Eclipse.Tools;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The main window as the managers see it: its ribbon items, tabs and groups by their IDs,
    /// its panels, drop-downs and balloons, and the events of its ribbon. An ID that has no item
    /// is ignored by the setters and answers false, null or empty.
    /// </summary>
    public interface IRibbonForm : IMainForm
    {
        #region Events

        /// <summary>
        /// Raised when a ribbon item is clicked; the arguments carry the item, whose Tag is its
        /// EclipseRibbonItemID.
        /// </summary>
        event EventHandler<ItemClickEventArgs> RibbonItemClick;

        /// <summary>
        /// Raised when a check button goes down or up.
        /// </summary>
        event EventHandler<ItemClickEventArgs> RibbonItemDownChanged;

        /// <summary>
        /// Raised by the editor of an edit item before its value changes; the sender is the
        /// editor, whose Properties.Tag is the EclipseRibbonItemID. Cancelling keeps the value.
        /// </summary>
        event EventHandler<ChangingEventArgs> RibbonEditItemEditValueChanging;

        /// <summary>
        /// Raised when the value of an edit item changed; the sender is the BarEditItem.
        /// </summary>
        event EventHandler<EventArgs> RibbonEditItemEditValueChanged;

        /// <summary>
        /// Raised when another tab is selected.
        /// </summary>
        event EventHandler<EventArgs> SelectedRibbonTabChanged;

        /// <summary>
        /// Raised when a mouse button is released over the editor of an edit item; the sender is
        /// the editor.
        /// </summary>
        event MouseEventHandler BarEditItemMouseUp;

        #endregion

        #region Parts of the window

        /// <summary>
        /// Returns the bar item of an ID, or null.
        /// </summary>
        BarItem GetRibbonItem(EclipseRibbonItemID ribbonItemID);

        /// <summary>
        /// Returns the page of a tab, or null.
        /// </summary>
        RibbonPage GetRibbonTab(EclipseRibbonTabID ribbonTabID);

        /// <summary>
        /// Returns the page group of a tab group, or null.
        /// </summary>
        RibbonPageGroup GetRibbonTabGroup(EclipseRibbonTabGroupID ribbonTabGroupID);

        /// <summary>
        /// Returns the item that names a kind of ribbon groups, or null.
        /// </summary>
        BarItem GetRibbonGroupType(EclipseRibbonGroupType ribbonGroupType);

        /// <summary>
        /// Returns the ribbon.
        /// </summary>
        RibbonControl GetRibbonControl();

        /// <summary>
        /// Returns the application menu.
        /// </summary>
        ApplicationMenu GetApplicationMenu();

        /// <summary>
        /// Returns a dock panel.
        /// </summary>
        DockPanel GetDockPanel(EclipseDockPanelID dockPanelID);

        /// <summary>
        /// Returns a control or menu of the window, or null when the window holds none of that ID.
        /// </summary>
        object GetControl(EclipseControlID controlID);

        /// <summary>
        /// Returns a drop-down container.
        /// </summary>
        PopupControlContainer GetPopupControlContainer(EclipsePopupID popupID);

        /// <summary>
        /// Returns the container that drops down from the index fields editor.
        /// </summary>
        PopupContainerControl GetPopupContainerControlIndexFields();

        /// <summary>
        /// Returns the undo list (true) or the redo list (false).
        /// </summary>
        UndoRedoMenu GetUndoRedoMenu(bool bUndo);

        /// <summary>
        /// Returns the text that names undoing (true) or redoing (false) a number of actions.
        /// </summary>
        string GetUndoRedoLabel(bool bUndo, int nActionCount);

        /// <summary>
        /// Returns the timer that moves the operation progress of the status bar.
        /// </summary>
        Timer GetOperationProgressTimer();

        /// <summary>
        /// Returns the tool tip controller that shows the balloons.
        /// </summary>
        ToolTipController GetBalloonController();

        #endregion

        #region Ribbon items

        /// <summary>
        /// Enables or disables an item.
        /// </summary>
        void SetEnable(EclipseRibbonItemID ribbonItemID, bool bEnable);

        /// <summary>
        /// Enables or disables a part of the window.
        /// </summary>
        void SetEnable(EclipseMainFormItemID mainFormItemID, bool bEnable);

        /// <summary>
        /// Returns whether an item is enabled.
        /// </summary>
        bool IsEnable(EclipseRibbonItemID ribbonItemID);

        /// <summary>
        /// Shows or hides an item.
        /// </summary>
        void SetVisible(EclipseRibbonItemID ribbonItemID, bool bVisible);

        /// <summary>
        /// Shows or hides a tab group.
        /// </summary>
        void SetVisible(EclipseRibbonTabGroupID ribbonTabGroupID, bool bVisible);

        /// <summary>
        /// Returns whether an item shows.
        /// </summary>
        bool IsVisible(EclipseRibbonItemID ribbonItemID);

        /// <summary>
        /// Checks or unchecks a check button, check item or check editor.
        /// </summary>
        void SetCheck(EclipseRibbonItemID ribbonItemID, bool bChecked);

        /// <summary>
        /// Returns whether a check button, check item or check editor is checked.
        /// </summary>
        bool IsChecked(EclipseRibbonItemID ribbonItemID);

        /// <summary>
        /// Sets the caption of an item, or the text of an edit item.
        /// </summary>
        void SetText(EclipseRibbonItemID ribbonItemID, string strText);

        /// <summary>
        /// Returns the caption of an item, or the text of an edit item.
        /// </summary>
        string GetText(EclipseRibbonItemID ribbonItemID);

        /// <summary>
        /// Sets the value of an edit item; a bool checks or unchecks any other item.
        /// </summary>
        void SetValue(EclipseRibbonItemID ribbonItemID, object value);

        /// <summary>
        /// Returns the value of an edit item.
        /// </summary>
        object GetValue(EclipseRibbonItemID ribbonItemID);

        /// <summary>
        /// Gives an item the keyboard focus.
        /// </summary>
        void SetFocus(EclipseRibbonItemID ribbonItemID);

        /// <summary>
        /// Sets the text colour of an edit item.
        /// </summary>
        void SetEditForeColor(EclipseRibbonItemID ribbonItemID, Color color);

        /// <summary>
        /// Returns the colour of normal text.
        /// </summary>
        Color GetSkinTextColor();

        /// <summary>
        /// Returns whether the editor of an edit item is being used (has the focus).
        /// </summary>
        bool IsRibbonItemShownEditor(EclipseRibbonItemID ribbonItemID);

        /// <summary>
        /// Replaces the entries of a combo box item.
        /// </summary>
        void ComboBox_SetItems(EclipseRibbonItemID ribbonItemID, object[] items);

        /// <summary>
        /// Returns the selected entry of a combo box item.
        /// </summary>
        object ComboBox_GetSelectedItem(EclipseRibbonItemID ribbonItemID);

        /// <summary>
        /// Selects an entry of a combo box item.
        /// </summary>
        void ComboBox_SetSelectedItem(EclipseRibbonItemID ribbonItemID, object item);

        /// <summary>
        /// Returns an entry of a combo box item.
        /// </summary>
        object ComboBox_GetItem(EclipseRibbonItemID ribbonItemID, int nIndex);

        /// <summary>
        /// Sets the text of an item's super tip.
        /// </summary>
        void SetSupertipContents(EclipseRibbonItemID ribbonItemID, string strContents);

        /// <summary>
        /// Sets the line shown under the text of an item's super tip, such as why it is disabled;
        /// an empty tail shows none.
        /// </summary>
        void SetSuperTipTail(EclipseRibbonItemID ribbonItemID, string strTail);

        /// <summary>
        /// Shows an item's super tip anew from its text, with its tail or without.
        /// </summary>
        void UpdateSuperTipContents(EclipseRibbonItemID ribbonItemID, bool bWithTail);

        /// <summary>
        /// Gives an item the image and/or the caption of another, as a drop-down button shows its
        /// chosen entry.
        /// </summary>
        void SetImageAndTextFromRibbonItem(EclipseRibbonItemID ribbonItemID, EclipseRibbonItemID sourceRibbonItemID, bool bImage, bool bText);

        #endregion

        #region Balloons

        /// <summary>
        /// Shows a balloon at a screen point.
        /// </summary>
        void ShowBalloon(string strText, ToolTipLocation location, Point screenPoint);

        /// <summary>
        /// Shows a balloon at a screen point for an item.
        /// </summary>
        void ShowBalloon(string strText, ToolTipLocation location, Point screenPoint, EclipseRibbonItemID ribbonItemID);

        /// <summary>
        /// Hides the balloon.
        /// </summary>
        void HideBalloon();

        /// <summary>
        /// Shows a second balloon over the main window.
        /// </summary>
        void ShowBalloonEx(string strText, ToolTipLocation location);

        /// <summary>
        /// Shows a second balloon over a place of the main window.
        /// </summary>
        void ShowBalloonEx(string strText, ToolTipLocation location, PlaceID placeID);

        /// <summary>
        /// Hides the second balloon.
        /// </summary>
        void HideBalloonEx();

        #endregion

        #region Tabs

        /// <summary>
        /// Returns the selected tab.
        /// </summary>
        EclipseRibbonTabID GetSelectedRibbonTab();

        /// <summary>
        /// Selects a tab.
        /// </summary>
        void SetSelectedRibbonTab(EclipseRibbonTabID ribbonTabID);

        /// <summary>
        /// Returns whether the ribbon shows its tabs only.
        /// </summary>
        bool IsRibbonMinimized();

        /// <summary>
        /// Draws a tab anew.
        /// </summary>
        void ForceTabRefresh(EclipseRibbonTabID ribbonTabID);

        /// <summary>
        /// Sets the title of the window.
        /// </summary>
        void SetRibbonBarTitle(string strTitle);

        #endregion
    }
}
