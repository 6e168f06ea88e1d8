/*
 * Rebuilds the ribbon's default-value menu for the current job's current index field and wires the
 * barcode and barcode-type number boxes so that typed numbers become default-value tags.
 * UpdateUI_IndexSetupIndexFieldDefaultMenu either shows a choice-list grid popup for choice-list
 * fields or refills the default-value sub-menu with common, page, date and time groups, plus
 * optional barcode and database lookup groups, and numbers every link with a key tip. Generated
 * buttons all share RibbonBar_IndexFieldDefaultValuesMenu_ItemClick, while the edit-box and grid
 * handlers call OnIndexFieldDefaultValuesMenuItemClick directly with a tag or a value. Button
 * items whose links are cleared are collected and removed from the ribbon's bar manager at the end
 * of a rebuild. The two UpdateUI_SetupDefaultValue methods attach the edit-box handlers, and each
 * call subscribes them again.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseStorage;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.GeneralUI.Properties;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.Tools;

using EclipseStorageMetadata = Galtarix.Eclipse.EclipseStorage.Metadata;
using EclipseTools = Galtarix.Eclipse.EclipseTools;
using EclipseToolsManager = Galtarix.Eclipse.EclipseTools.EclipseToolsManager;
using JobsManager = Galtarix.Eclipse.JobsManagement.JobsManager;

namespace Galtarix.Eclipse.GeneralUI
{
    public partial class RibbonBarManager : Galtarix.Eclipse.Tools.IUndoableManager
    {
        /// <summary>
        /// Sub-menus and edit items are fixed ribbon items looked up by ID and reused on every
        /// call. Only the generated buttons are recreated each time.
        /// </summary>
        private void UpdateUI_IndexSetupIndexFieldDefaultMenu()
        {
            // In IndexField working mode the menu is left exactly as it was, with no clearing or
            // rebuilding.
            if (this.ViewersManager.WorkingMode == EclipseTools.EclipseWorkingMode.IndexField) { return; }

            // The manager that owns every bar item. ClearLinks only detaches links, so replaced
            // buttons are removed from this manager's Items at the end.
            var ribbonBarManager = (DevExpress.XtraBars.Ribbon.RibbonBarManager)(this.EclipseToolsManager.RibbonForm.GetRibbonControl().Manager);
            // Collects the old button items from every sub-menu being rebuilt, so that they can
            // all be removed from the manager in one pass after the new menu is built.
            var itemsToDelete = new List<DevExpress.XtraBars.BarItem>();

            var barSubItemDefaultValue = (BarSubItem)this.RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Sub_Menu);
            // Paired with EndUpdate on each exit: the two early returns below and the final call
            // after the removals.
            barSubItemDefaultValue.BeginUpdate();
            foreach (BarItemLink itemLink in barSubItemDefaultValue.ItemLinks)
            {
                // Only plain button links are queued for deletion. Sub-menu and edit-item links
                // point at reused ribbon items that must survive.
                if (itemLink is BarButtonItemLink) 
                { 
                    itemsToDelete.Add(itemLink.Item); 
                }
            }

            int iKeyTipStartCount = 0;
            // Cleared before the job checks, so with no job or no current field the sub-menu is
            // left empty.
            barSubItemDefaultValue.ClearLinks();

            DiskJob currentJob = this.JobsManager.CurrentJob;

            if (currentJob == null) { barSubItemDefaultValue.EndUpdate(); return; }
            if (currentJob.CurrentIndexField == null) { barSubItemDefaultValue.EndUpdate(); return; }

            BarButtonItem barButtonItem = (BarButtonItem)this.RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Choice_List);
            // Default layout: the sub-menu is shown and the choice-list button is hidden. The
            // choice-list branch swaps them.
            this.RibbonForm.SetVisible(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Sub_Menu, true);
            this.RibbonForm.SetVisible(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Choice_List, false);

            if (currentJob.CurrentIndexField.FieldType == Galtarix.Eclipse.EclipseStorage.Metadata.IndexFieldInfo.Type.ChoiceList)
            {
                this.RibbonForm.SetVisible(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Sub_Menu, false);
                this.RibbonForm.SetVisible(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Choice_List, true);

                barButtonItem.Enabled = true;
                // Relies on the drop-down being a PopupControlContainer whose first child is a
                // GridControl with a GridView of at least two columns.
                PopupControlContainer popupContainer = (PopupControlContainer)barButtonItem.DropDownControl;
                GridControl gridControl = (GridControl)popupContainer.Controls[0];
                GridView gridView = (GridView)gridControl.MainView;

                gridView.Columns[0].Caption = Properties.Resources.ChoiceList_Column_Value;
                gridView.Columns[1].Caption = Properties.Resources.ChoiceList_Column_Description;

                var valueList = new List<string>();
                // A blank first row lets the user pick an empty default. That row is counted in
                // the height calculation below.
                valueList.Add(string.Empty);
                valueList.AddRange(currentJob.CurrentIndexField.AvailableValues);
                gridControl.DataSource = valueList;

                popupContainer.Width = 350;

                // Height grows with the row count, 22 pixels per row, with a floor and a cap. For
                // example, 3 rows give 110, 10 rows give 220, 24 rows give 528, and 25 or more
                // rows give 550. A field with 4 available values has 5 rows with the blank one, so
                // it gets 110.
                int count = valueList.Count;
                if (count <= 5) { popupContainer.Height = 110; }
                else if (count < 25) { popupContainer.Height = count * 22; }
                else { popupContainer.Height = 550; }
                
            }
            else
            {
                for (int i = 0; i < this.defaultValueCommonGroup.Length; i++)
                {
                    // The batch process path entry is left out when the application runs in Scan
                    // mode.
                    if (this.defaultValueCommonGroup[i] == Galtarix.VRS.UI.Common.Tools.DefaultIndexValue.BatchProcessPath && Storage.AppMode == Galtarix.Eclipse.EclipseStorage.AppMode.Scan) 
                    { 
                        continue; 
                    }

                    // Every generated button gets the same click handler, so buttons differ only
                    // in Caption and in the Tag copied from the DefaultIndexValue entry.
                    BarButtonItem batchButtonItem = new BarButtonItem();
                    batchButtonItem.Caption = this.defaultValueCommonGroup[i].Description;
                    batchButtonItem.Tag = this.defaultValueCommonGroup[i].Tag;
                    batchButtonItem.ItemClick += new ItemClickEventHandler(this.RibbonBar_IndexFieldDefaultValuesMenu_ItemClick);
                    barSubItemDefaultValue.AddItem(batchButtonItem);
                }

                // Each reused sub-menu below follows the same order: queue its old buttons, clear
                // its links, add it to the main sub-menu, refill it and then number its key tips.
                var menuCommonItem = (BarSubItem)this.RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Common);

                foreach (BarItemLink itemLink in menuCommonItem.ItemLinks)
                {
                    if (itemLink is BarButtonItemLink)
                    {
                        itemsToDelete.Add(itemLink.Item);
                    }
                }

                menuCommonItem.ClearLinks();
                barSubItemDefaultValue.AddItem(menuCommonItem);

                #region build menuCommonItem
                // The "common" sub-menu is filled from the document-numbers group.
                for (int i = 0; i < this.defaultValueDocumentNumbersGroup.Length; i++)
                {
                    var itemDocument = new BarButtonItem();
                    itemDocument.Caption = this.defaultValueDocumentNumbersGroup[i].Description;
                    itemDocument.Tag = this.defaultValueDocumentNumbersGroup[i].Tag;
                    itemDocument.ItemClick += new ItemClickEventHandler(this.RibbonBar_IndexFieldDefaultValuesMenu_ItemClick);
                    menuCommonItem.AddItem(itemDocument);
                }
                // Key tips are consecutive numbers starting at whatever GetKeyTipStartNumber
                // returns for the link count. For example, a start of 1 with three links gives
                // "1", "2" and "3".
                iKeyTipStartCount = GetKeyTipStartNumber(menuCommonItem.ItemLinks.Count);
                for (int i = 0; i < menuCommonItem.ItemLinks.Count; i++)
                {
                    menuCommonItem.ItemLinks[i].KeyTip = String.Format("{0}", iKeyTipStartCount + i);
                }

                // The page sub-menu is filled from the page-counts group.
                var barSubPageItem = (BarSubItem)this.RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Page);

                foreach (BarItemLink itemLink in barSubPageItem.ItemLinks)
                {
                    if (itemLink is BarButtonItemLink)
                    {
                        itemsToDelete.Add(itemLink.Item);
                    }
                }

                barSubPageItem.ClearLinks();
                barSubItemDefaultValue.AddItem(barSubPageItem);

                for (int i = 0; i < this.defaultValuePageCountsGroup.Length; i++)
                {
                    var itemPage = new BarButtonItem();
                    itemPage.Caption = this.defaultValuePageCountsGroup[i].Description;
                    itemPage.Tag = this.defaultValuePageCountsGroup[i].Tag;
                    itemPage.ItemClick += new ItemClickEventHandler(this.RibbonBar_IndexFieldDefaultValuesMenu_ItemClick);
                    barSubPageItem.AddItem(itemPage);
                }
                iKeyTipStartCount = GetKeyTipStartNumber(barSubPageItem.ItemLinks.Count);
                for (int i = 0; i < barSubPageItem.ItemLinks.Count; i++)
                {
                    barSubPageItem.ItemLinks[i].KeyTip = String.Format("{0}", iKeyTipStartCount + i);
                }

                // The date sub-menu is filled from the dates group.
                var menuDateItem = (BarSubItem)this.RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Date);

                foreach (BarItemLink itemLink in menuDateItem.ItemLinks)
                {
                    if (itemLink is BarButtonItemLink)
                    {
                        itemsToDelete.Add(itemLink.Item);
                    }
                }

                menuDateItem.ClearLinks();
                barSubItemDefaultValue.AddItem(menuDateItem);
                for (int i = 0; i < this.defaultValueDatesGroup.Length; i++)
                {
                    var itemDate = new BarButtonItem();
                    itemDate.Caption = this.defaultValueDatesGroup[i].Description;
                    itemDate.Tag = this.defaultValueDatesGroup[i].Tag;
                    itemDate.ItemClick += new ItemClickEventHandler(this.RibbonBar_IndexFieldDefaultValuesMenu_ItemClick);
                    menuDateItem.AddItem(itemDate);
                }

                iKeyTipStartCount = GetKeyTipStartNumber(menuDateItem.ItemLinks.Count);
                for (int i = 0; i < menuDateItem.ItemLinks.Count; i++)
                {
                    menuDateItem.ItemLinks[i].KeyTip = String.Format("{0}", iKeyTipStartCount + i);
                }

                // The time sub-menu is filled from the times group.
                var barSubTimeItem = (BarSubItem)this.RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Time);
                
                foreach (BarItemLink itemLink in barSubTimeItem.ItemLinks)
                {
                    if (itemLink is BarButtonItemLink)
                    {
                        itemsToDelete.Add(itemLink.Item);
                    }
                }

                barSubTimeItem.ClearLinks();
                barSubItemDefaultValue.AddItem(barSubTimeItem);
                for (int i = 0; i < this.defaultValueTimesGroup.Length; i++)
                {
                    var itemTime = new BarButtonItem();
                    itemTime.Caption = this.defaultValueTimesGroup[i].Description;
                    itemTime.Tag = this.defaultValueTimesGroup[i].Tag;
                    itemTime.ItemClick += new ItemClickEventHandler(this.RibbonBar_IndexFieldDefaultValuesMenu_ItemClick);
                    barSubTimeItem.AddItem(itemTime);
                }
                iKeyTipStartCount = GetKeyTipStartNumber(barSubTimeItem.ItemLinks.Count);
                for (int i = 0; i < barSubTimeItem.ItemLinks.Count; i++)
                {
                    barSubTimeItem.ItemLinks[i].KeyTip = String.Format("{0}", iKeyTipStartCount + i);
                }

                // The barcode and barcode-type sub-menus are only rebuilt and added when the
                // index-fields barcode setting is on. The barcode sub-menu's visibility follows
                // the same setting.
                bool bBarCodeEnable = EScanSettingsManager.IndexFieldsBarcodeEnable.Value;
                this.RibbonForm.SetVisible(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_Barcode, bBarCodeEnable);
                if (bBarCodeEnable)
                {
                    #region Set up Bar menu
                    var barSubBarItem = (BarSubItem)this.RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_Barcode);
                    var barCodeXItem = (BarEditItem)this.RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_Barcode_X);
                    foreach (BarItemLink itemLink in barSubBarItem.ItemLinks)
                    {
                        if (itemLink is BarButtonItemLink)
                        {
                            itemsToDelete.Add(itemLink.Item);
                        }
                    }

                    barSubBarItem.ClearLinks();
                    barSubItemDefaultValue.AddItem(barSubBarItem);
                    // An "all barcode data" entry comes first, then barcodes 1 to 10. The loop
                    // passes i + 1 so that the numbers are 1-based.
                    var barButtonBarCodeAll = new BarButtonItem();
                    barButtonBarCodeAll.Caption = DefaultIndexValue.AllBarcodeData.Description;
                    barButtonBarCodeAll.Tag = DefaultIndexValue.AllBarcodeData.Tag;
                    barButtonBarCodeAll.ItemClick += new ItemClickEventHandler(this.RibbonBar_IndexFieldDefaultValuesMenu_ItemClick);
                    barSubBarItem.AddItem(barButtonBarCodeAll);
                    for (int i = 0; i < 10; i++)
                    {
                        var itemBarCode = new BarButtonItem();
                        itemBarCode.Caption = DefaultIndexValue.Barcode.DescriptionOf(i + 1);
                        itemBarCode.Tag = DefaultIndexValue.Barcode.TagOf(i + 1);
                        itemBarCode.ItemClick += new ItemClickEventHandler(this.RibbonBar_IndexFieldDefaultValuesMenu_ItemClick);
                        barSubBarItem.AddItem(itemBarCode);
                    }

                    // The number edit box goes last, after the eleven buttons, so it takes the
                    // last key tip. As an edit item it is never queued for deletion.
                    barSubBarItem.AddItem(barCodeXItem);
                    iKeyTipStartCount = GetKeyTipStartNumber(barSubBarItem.ItemLinks.Count);
                    for (int i = 0; i < barSubBarItem.ItemLinks.Count; i++)
                    {
                        barSubBarItem.ItemLinks[i].KeyTip = String.Format("{0}", iKeyTipStartCount + i);
                    }

                    var menuBarCodeTypeItem =
                       (BarSubItem)this.RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_BarcodeType);
                    var barCodeTypeXItem =
                       (BarEditItem)this.RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_BarcodeType_X);

                    foreach (BarItemLink itemLink in menuBarCodeTypeItem.ItemLinks)
                    {
                        if (itemLink is BarButtonItemLink)
                        {
                            itemsToDelete.Add(itemLink.Item);
                        }
                    }

                    menuBarCodeTypeItem.ClearLinks();
                    barSubItemDefaultValue.AddItem(menuBarCodeTypeItem);
                    // Barcode types 1 to 10, 1-based as above, followed by the barcode-type number
                    // box.
                    for (int i = 0; i < 10; i++)
                    {
                        var itemBarCodeType = new BarButtonItem();
                        itemBarCodeType.Caption = DefaultIndexValue.BarcodeType.DescriptionOf(i + 1);
                        itemBarCodeType.Tag = DefaultIndexValue.BarcodeType.TagOf(i + 1);
                        itemBarCodeType.ItemClick += new ItemClickEventHandler(this.RibbonBar_IndexFieldDefaultValuesMenu_ItemClick);
                        menuBarCodeTypeItem.AddItem(itemBarCodeType);
                    }

                    menuBarCodeTypeItem.AddItem(barCodeTypeXItem);
                    iKeyTipStartCount = GetKeyTipStartNumber(menuBarCodeTypeItem.ItemLinks.Count);
                    for (int i = 0; i < menuBarCodeTypeItem.ItemLinks.Count; i++)
                    {
                        menuBarCodeTypeItem.ItemLinks[i].KeyTip = String.Format("{0}", iKeyTipStartCount + i);
                    }
                    #endregion
                }

                // The lookup sub-menu is only touched when the jobs manager has a lookup field
                // with a data source. Otherwise it is not added to the menu at all.
                Galtarix.Eclipse.JobsManagement.IndexField lookupField = this.JobsManager.DBLookupField;
                if (lookupField != null && lookupField.DataSource != null)
                {
                    var barSubItemLookup = (BarSubItem)this.RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Lookup);

                    // The lookup sub-menu has its own BeginUpdate/EndUpdate pair, nested inside
                    // the main sub-menu's update.
                    barSubItemLookup.BeginUpdate();

                    foreach (BarItemLink itemLink in barSubItemLookup.ItemLinks)
                    {
                        if (itemLink is BarButtonItemLink)
                        {
                            itemsToDelete.Add(itemLink.Item);
                        }
                    }

                    barSubItemLookup.ClearLinks();
                    barSubItemDefaultValue.AddItem(barSubItemLookup);

                    // Field buttons are only built when an active table is named and has fields,
                    // and the current field is not itself a database field. Otherwise the sub-menu
                    // is still added but hidden.
                    if (!string.IsNullOrEmpty(lookupField.DataSource.ActiveTableName) && lookupField.DataSource.ActiveTable.Fields.Count > 0 && currentJob.CurrentIndexField.FieldType != EclipseStorageMetadata.IndexFieldInfo.Type.Database)
                    {
                        (barSubItemLookup).Caption = String.Format("Database lookup - {0}", lookupField.DataSource.ActiveTableName);
                        foreach (string fieldName in lookupField.DataSource.ActiveTable.Fields)
                        {
                            var menuDBLookupItem = new BarButtonItem();
                            // Each column of the active table becomes one entry, with the
                            // description and tag produced by the job's Odbc default value for
                            // that field name.
                            menuDBLookupItem.Caption = currentJob.DefaultIndexValue.Odbc.DescriptionOf(fieldName);
                            menuDBLookupItem.Tag = currentJob.DefaultIndexValue.Odbc.TagOf(fieldName);
                            menuDBLookupItem.ItemClick += new ItemClickEventHandler(this.RibbonBar_IndexFieldDefaultValuesMenu_ItemClick);
                            barSubItemLookup.AddItem(menuDBLookupItem);
                        }
                        this.RibbonForm.SetVisible(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Lookup, true);
                    }
                    else
                    {
                        this.RibbonForm.SetVisible(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Lookup, false);
                    }

                    // Key tips are assigned even when the lookup sub-menu was left empty and
                    // hidden.
                    iKeyTipStartCount = GetKeyTipStartNumber(barSubItemLookup.ItemLinks.Count);
                    for (int i = 0; i < barSubItemLookup.ItemLinks.Count; i++)
                    {
                        barSubItemLookup.ItemLinks[i].KeyTip = String.Format("{0}", iKeyTipStartCount + i);
                    }
                    barSubItemLookup.EndUpdate();
                }
                #endregion

                // Top-level key tips number the sub-menus and groups in the order they were added,
                // with the barcode and lookup entries only present when their conditions held.
                iKeyTipStartCount = GetKeyTipStartNumber(barSubItemDefaultValue.ItemLinks.Count);
                for (int i = 0; i < barSubItemDefaultValue.ItemLinks.Count; i++)
                {
                    barSubItemDefaultValue.ItemLinks[i].KeyTip = String.Format("{0}", i + iKeyTipStartCount);
                }
            }

            // Runs after every sub-menu is rebuilt, removing all queued buttons from the manager
            // in one pass.
            foreach (BarItem item in itemsToDelete)
            {
                ribbonBarManager.Items.Remove(item);
            }
            barSubItemDefaultValue.EndUpdate();
        }

        /// <summary>
        /// Attaches the click and Enter-key handlers to the barcode number box, if the ribbon has
        /// one.
        /// </summary>
        private void UpdateUI_SetupDefaultValueBarCode()
        {
            var barEditItemBarCodeValueX = (BarEditItem)RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_Barcode_X);
            if (barEditItemBarCodeValueX != null)
            {
                barEditItemBarCodeValueX.ItemClick += new ItemClickEventHandler(barEditItemBarCodeValueX_ItemClick);
                // Subscribes on the item's Edit, so the sender in the handler is the live TextEdit
                // and its typed text can be read.
                barEditItemBarCodeValueX.Edit.KeyDown += new KeyEventHandler(BarCodeValueXEdit_KeyDown);
            }
        }

        private void BarCodeValueXEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter commits the typed number. Other keys are left to the editor.
            if (e.KeyCode == Keys.Return)
            {
                TextEdit editor = sender as TextEdit;
                if (editor != null)
                {
                    // BarEdit should not use '-'
                    string editText = editor.Text;
                    // Leading and trailing '+', '-' and spaces are removed, so " -3 " becomes "3"
                    // and is never parsed as a negative number.
                    if (!string.IsNullOrEmpty(editText)) editText = editText.Trim("+- ".ToCharArray());
                    // Called even with empty text. BarCodeXSelected stores whatever it receives
                    // and only acts on an integer.
                    BarCodeXSelected(editText);

                    BarEditItem barEditItemBarCodeValueX = (BarEditItem)RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_Barcode_X);
                    // The box is cleared after each commit, so it is empty when it next opens.
                    barEditItemBarCodeValueX.EditValue = null;
                }
            }
        }

        /// <summary>
        /// Clicking the number box with text in it sends Enter ("~" in SendKeys), which reaches
        /// BarCodeXEdit_KeyDown and commits the value. With no text, it focuses the editor instead.
        /// </summary>
        private void barEditItemBarCodeValueX_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarEditItem barEditItemBarCodeValueX = (BarEditItem)RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_Barcode_X);

            if ((barEditItemBarCodeValueX != null) && (barEditItemBarCodeValueX.Links != null) && (barEditItemBarCodeValueX.Links.Count > 0))
            {
                // Only the first link of the edit item is checked.
                BarEditItemLink barEditItemLinkBarCodeValuX = barEditItemBarCodeValueX.Links[0] as BarEditItemLink;
                if ((barEditItemLinkBarCodeValuX != null) && (barEditItemLinkBarCodeValuX.Enabled) && (barEditItemLinkBarCodeValuX.Visible))
                {
                    string editText = barEditItemLinkBarCodeValuX.ActiveEditor.Text;
                    if (!string.IsNullOrEmpty(editText))
                    {
                        // enter selected barcode number
                        System.Windows.Forms.SendKeys.Send("~");
                    }
                    else
                    {
                        barEditItemLinkBarCodeValuX.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Requires a current job with a current index field. The raw text is stored on the field
        /// even when it is not a number. Only text that parses as an integer raises a default-value
        /// selection: "12" raises Barcode.TagOf(12), while "abc" is stored and nothing else
        /// happens. Zero is not filtered out here.
        /// </summary>
        private void BarCodeXSelected(string strEditValue)
        {
            if (strEditValue == null) { return; }

            JobsManager.CurrentJob.CurrentIndexField.IndexSetupBarCodeValueXText = strEditValue;

            int indexNumber;
            if (int.TryParse(strEditValue, out indexNumber))
            {
                this.OnIndexFieldDefaultValuesMenuItemClick(DefaultIndexValue.Barcode.TagOf(indexNumber));
            }
        }

        /// <summary>
        /// Same wiring as the barcode box, for the barcode-type number box.
        /// </summary>
        private void UpdateUI_SetupDefaultValueBarCodeType()
        {
            var barEditItemBarCodeTypeX = (BarEditItem)RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_BarcodeType_X);
            if (barEditItemBarCodeTypeX != null)
            {
                barEditItemBarCodeTypeX.ItemClick += new ItemClickEventHandler(barEditItemBarCodeTypeX_ItemClick);
                barEditItemBarCodeTypeX.Edit.KeyDown += new KeyEventHandler(BarCodeTypeXEdit_KeyDown);
            }
        }

        private void BarCodeTypeXEdit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                TextEdit editor = sender as TextEdit;
                if (editor != null)
                {
                    string editText = editor.Text;
                    // The same trimming as the barcode box, so "+5" becomes "5".
                    if (!string.IsNullOrEmpty(editText)) editText = editText.Trim("+- ".ToCharArray());
                    BarCodeTypeXSelected(editText);

                    BarEditItem barEditItemBarCodeTypeX = (BarEditItem)RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_BarcodeType_X);
                    barEditItemBarCodeTypeX.EditValue = null;
                }
            }
        }

        /// <summary>
        /// Same Enter-sending and focusing behaviour as the barcode box's click handler.
        /// </summary>
        private void barEditItemBarCodeTypeX_ItemClick(object sender, ItemClickEventArgs e)
        {
            BarEditItem barEditItemBarCodeTypeX = (BarEditItem)RibbonForm.GetRibbonItem(EclipseTools.EclipseRibbonItemID.Index_Set_Up_Default_Value_Bar_BarcodeType_X);

            if ((barEditItemBarCodeTypeX.Links != null) && (barEditItemBarCodeTypeX.Links.Count > 0))
            {
                BarEditItemLink barEditItemLinkBarCodeTypeX = barEditItemBarCodeTypeX.Links[0] as BarEditItemLink;
                if ((barEditItemLinkBarCodeTypeX != null) && (barEditItemLinkBarCodeTypeX.Enabled) && (barEditItemLinkBarCodeTypeX.Visible))
                {
                    string editText = barEditItemLinkBarCodeTypeX.ActiveEditor.Text;
                    if (!string.IsNullOrEmpty(editText))
                    {
                        // enter selected barcode number
                        System.Windows.Forms.SendKeys.Send("~");
                    }
                    else
                    {
                        barEditItemLinkBarCodeTypeX.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the barcode variant, empty text returns before anything is stored, and only
        /// positive numbers raise a selection. "0" is stored but raises nothing.
        /// </summary>
        private void BarCodeTypeXSelected(string strEditValue)
        {
            if (string.IsNullOrEmpty(strEditValue)) { return; }

            JobsManager.CurrentJob.CurrentIndexField.IndexSetupBarCodeTypeXText = strEditValue;

            int indexNumber;
            if (int.TryParse(strEditValue, out indexNumber) && indexNumber > 0)
            {
                this.OnIndexFieldDefaultValuesMenuItemClick(DefaultIndexValue.BarcodeType.TagOf(indexNumber));
            }
        }

        /// <summary>
        /// Handles a click in the choice-list popup grid by mapping the current mouse position to a
        /// grid row.
        /// </summary>
        private void gridViewChoiceListDefaultMenu_Click(object sender, EventArgs e)
        {
            if (sender == null) { return; }

            var gridView = (GridView)sender;
            GridHitInfo hitInfo = gridView.CalcHitInfo(gridView.GridControl.PointToClient(Control.MousePosition));

            // Negative row handles, such as the header or empty space, are ignored.
            if (hitInfo != null && hitInfo.RowHandle >= 0)
            {
                // Sends the first column's value as the chosen default. Picking the blank first
                // row sends an empty string.
                string itemName = gridView.GetRowCellValue(hitInfo.RowHandle, gridView.Columns[0]).ToString();
                this.OnIndexFieldDefaultValuesMenuItemClick(itemName);

                // Closes the popup once a value has been chosen.
                var parent = (PopupControlContainer)gridView.GridControl.Parent;
                if (parent != null) { parent.HidePopup(); }
            }
        }
    }
}
