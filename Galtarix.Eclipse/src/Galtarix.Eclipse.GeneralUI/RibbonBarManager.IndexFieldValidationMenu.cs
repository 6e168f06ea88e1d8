/*
 * Rebuilds the index field format menu on the ribbon each time the UI is updated. Old button items
 * under the format, dates and times sub-menus are collected and their links cleared. New buttons
 * are then created from the FormatLanguagesManager tables, and all of them use one shared click
 * handler. The dates and times sub-menus are re-attached under the main format sub-menu and
 * numeric key tips are assigned. Only then are the collected old items removed from the ribbon's
 * bar manager.
 */
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.Tools;
using Galtarix.VRS.UI.Common.DatabaseLookup;
using Galtarix.VRS.UI.Common.Tools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Galtarix.Eclipse.GeneralUI
{
	/// <summary>
	/// RibbonBarManager initializes and handles ribbon bar buttons and menus.
	/// </summary>
	public partial class RibbonBarManager : IUndoableManager
	{
		/// <summary>
		/// Updates index field formatting sub buttons for the current ribbon form. 
		/// </summary>
		private void UpdateUI_IndexSetupIndexFieldValidationMenu()
		{
			// The bar manager is fetched first because the old button items must be removed from
			// its Items collection at the end of the method.
			DevExpress.XtraBars.Ribbon.RibbonBarManager manager = EclipseToolsManager.RibbonForm.GetRibbonControl().Manager;
			
			// Gathers old button items from all three sub-menus, and their removal from the
			// manager is deferred to the final loop.
			List<DevExpress.XtraBars.BarItem> itemsToRemove = new List<DevExpress.XtraBars.BarItem>();

			DevExpress.XtraBars.BarSubItem barSubItemIndexFieldFormatSetup = (DevExpress.XtraBars.BarSubItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.IndexSetupIndexFieldFormatSetupSubItem);

			// Only button links are collected. Other links, such as the nested dates and times
			// sub-menus, are unlinked by ClearLinks, but their items stay in the manager so they
			// can be linked again below.
			foreach(DevExpress.XtraBars.BarItemLink link in barSubItemIndexFieldFormatSetup.ItemLinks)
			{
				if(link is DevExpress.XtraBars.BarButtonItemLink)
				{
					itemsToRemove.Add(link.Item);
				}
			}

			// ClearLinks removes links only, and the BarItem objects stay registered with the
			// manager until the final loop removes the collected ones.
			barSubItemIndexFieldFormatSetup.ClearLinks();

			DiskJob currentDiskJob = JobsManager.CurrentJob;
			// With no current job, the method returns here with the main sub-menu already cleared,
			// so no format choices are offered.
			if(currentDiskJob == null)
			{
				return;
			}

			// Creates one button per common format, with Caption showing the element's Description
			// and Tag holding its Sample value.
			for(int i = 0 ; i < FormatLanguagesManager.FormatCommonGroup.Length ; i++)
			{
				DevExpress.XtraBars.BarButtonItem barButtonItemSubItem = new DevExpress.XtraBars.BarButtonItem();
				barButtonItemSubItem.Caption = FormatLanguagesManager.FormatCommonGroup[i].Description;
				barButtonItemSubItem.Tag = FormatLanguagesManager.FormatCommonGroup[i].Sample;
				barButtonItemSubItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barSubItemIndexFieldFormatSetup_SubItemClick);

				barSubItemIndexFieldFormatSetup.AddItem(barButtonItemSubItem);
			}


			DevExpress.XtraBars.BarSubItem barSubItemIndexFieldFormatSetupDates = (DevExpress.XtraBars.BarSubItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.IndexSetupIndexFieldFormatSetupDatesSubItem);
			foreach(DevExpress.XtraBars.BarItemLink link in barSubItemIndexFieldFormatSetupDates.ItemLinks)
			{
				if(link is DevExpress.XtraBars.BarButtonItemLink)
				{
					itemsToRemove.Add(link.Item);
				}
			}
			barSubItemIndexFieldFormatSetupDates.ClearLinks();
			// The dates sub-menu is linked under the main sub-menu after the common format
			// buttons, so it appears below them.
			barSubItemIndexFieldFormatSetup.AddItem(barSubItemIndexFieldFormatSetupDates);


			// FormatSpecialDatesGroup is a two-dimensional table. GetUpperBound(0) is its last row
			// index, so the loop uses an inclusive bound, and the enum cast selects the
			// Description or Offset column.
			for(int i = 0 ; i <= FormatLanguagesManager.FormatSpecialDatesGroup.GetUpperBound(0) ; i++)
			{
				DevExpress.XtraBars.BarButtonItem barButtonItemSubItem = new DevExpress.XtraBars.BarButtonItem();
				barButtonItemSubItem.Caption = FormatLanguagesManager.FormatSpecialDatesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Description];
				barButtonItemSubItem.Tag = FormatLanguagesManager.FormatSpecialDatesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Offset];
				barButtonItemSubItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barSubItemIndexFieldFormatSetup_SubItemClick);

				barSubItemIndexFieldFormatSetupDates.AddItem(barButtonItemSubItem);
			}
			
			// Unlike the special dates, the caption joins both columns: a row with offset X and
			// description Y is shown as "X - Y", while Tag holds only X.
			for(int i = 0 ; i <= FormatLanguagesManager.FormatDatesGroup.GetUpperBound(0) ; i++)
			{
				DevExpress.XtraBars.BarButtonItem barButtonItemSubItem = new DevExpress.XtraBars.BarButtonItem();
				barButtonItemSubItem.Caption = FormatLanguagesManager.FormatDatesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Offset] + " - " + FormatLanguagesManager.FormatDatesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Description];
				barButtonItemSubItem.Tag = FormatLanguagesManager.FormatDatesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Offset];
				barButtonItemSubItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barSubItemIndexFieldFormatSetup_SubItemClick);

				barSubItemIndexFieldFormatSetupDates.AddItem(barButtonItemSubItem);
			}



			DevExpress.XtraBars.BarSubItem barSubItemIndexFieldFormatSetupTimes = (DevExpress.XtraBars.BarSubItem)RibbonForm.GetRibbonItem(EclipseRibbonItemID.IndexSetupIndexFieldFormatSetupTimesSubItem);
			foreach(DevExpress.XtraBars.BarItemLink link in barSubItemIndexFieldFormatSetupTimes.ItemLinks)
			{
				if(link is DevExpress.XtraBars.BarButtonItemLink)
				{
					itemsToRemove.Add(link.Item);
				}
			}
			barSubItemIndexFieldFormatSetupTimes.ClearLinks();
			// The times sub-menu is linked after the dates sub-menu, making it the last entry of
			// the main sub-menu.
			barSubItemIndexFieldFormatSetup.AddItem(barSubItemIndexFieldFormatSetupTimes);



			for(int i = 0 ; i <= FormatLanguagesManager.FormatSpecialTimesGroup.GetUpperBound(0) ; i++)
			{
				DevExpress.XtraBars.BarButtonItem barButtonItemSubItem = new DevExpress.XtraBars.BarButtonItem();
				barButtonItemSubItem.Caption = FormatLanguagesManager.FormatSpecialTimesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Description];
				barButtonItemSubItem.Tag = FormatLanguagesManager.FormatSpecialTimesGroup[i, (int)EclipseScanManager.Indexfields.FormatSpecialOffsetAndDescription.Offset];
				barButtonItemSubItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barSubItemIndexFieldFormatSetup_SubItemClick);
				barSubItemIndexFieldFormatSetupTimes.AddItem(barButtonItemSubItem);
			}
			
			// FormatTimesGroup is read like FormatCommonGroup, taking Description and Sample from
			// each element rather than from table columns.
			for(int i = 0 ; i < FormatLanguagesManager.FormatTimesGroup.Length ; i++)
			{
				DevExpress.XtraBars.BarButtonItem barButtonItemSubItem = new DevExpress.XtraBars.BarButtonItem();
				barButtonItemSubItem.Caption = FormatLanguagesManager.FormatTimesGroup[i].Description;
				barButtonItemSubItem.Tag = FormatLanguagesManager.FormatTimesGroup[i].Sample;
				barButtonItemSubItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(barSubItemIndexFieldFormatSetup_SubItemClick);
				barSubItemIndexFieldFormatSetupTimes.AddItem(barButtonItemSubItem);
			}


			// Key tips are numbered consecutively from the value GetKeyTipStartNumber returns for
			// the link count; for example, if it returned 1 for three links, the tips would be
			// "1", "2" and "3".
			int keyTipNumber = GetKeyTipStartNumber(barSubItemIndexFieldFormatSetupDates.ItemLinks.Count);
			for(int index = 0 ; index < barSubItemIndexFieldFormatSetupDates.ItemLinks.Count ; index++)
			{
				barSubItemIndexFieldFormatSetupDates.ItemLinks[index].KeyTip = string.Format("{0}", keyTipNumber + index);
			}
			keyTipNumber = GetKeyTipStartNumber(barSubItemIndexFieldFormatSetupTimes.ItemLinks.Count);
			for(int index = 0 ; index < barSubItemIndexFieldFormatSetupTimes.ItemLinks.Count ; index++)
			{
				barSubItemIndexFieldFormatSetupTimes.ItemLinks[index].KeyTip = string.Format("{0}", keyTipNumber + index);
			}
			// The main sub-menu is numbered last, after the dates and times sub-menus were added
			// to it, so its link count includes both of them.
			keyTipNumber = GetKeyTipStartNumber(barSubItemIndexFieldFormatSetup.ItemLinks.Count);
			for(int index = 0 ; index < barSubItemIndexFieldFormatSetup.ItemLinks.Count ; index++)
			{
				barSubItemIndexFieldFormatSetup.ItemLinks[index].KeyTip = string.Format("{0}", keyTipNumber + index);
			}
			
			// Old items are removed from the manager only after every menu has been rebuilt.
			foreach(DevExpress.XtraBars.BarItem itemToRemove in itemsToRemove)
			{
				manager.Items.Remove(itemToRemove);
			}
		}


	}
}
