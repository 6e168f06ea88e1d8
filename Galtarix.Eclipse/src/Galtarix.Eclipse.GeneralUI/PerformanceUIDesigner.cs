/*
 * Designer half of PerformanceUI. InitializeComponent builds a white panel with a title button
 * above a borderless, headerless two-column tree list. It also builds a popup menu, owned by a bar
 * manager, with an advanced-info check item and a copy-to-clipboard item. The other half of the
 * class fills the list's rows and opens the popup from a keyboard shortcut.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using Galtarix.Eclipse.GeneralUI.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace Galtarix.Eclipse.GeneralUI
{
    partial class PerformanceUI
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the popup menu and bar manager were created with components as their container,
            // so disposing it releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PerformanceUI));
            this.panelPerformance = new System.Windows.Forms.Panel();
            this.xtraTreeListPerformance = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumnName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemTextEditForBatchNameColumn = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.treeListColumnValue = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnPerformanceTitle = new DevExpress.XtraEditors.SimpleButton();
            this.popupPerformanceMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.ckbAdvancedPerformanceInfo = new DevExpress.XtraBars.BarCheckItem();
            this.btnCopyToClipboard = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelPerformance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTreeListPerformance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditForBatchNameColumn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPerformanceMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelPerformance
            // 
            this.panelPerformance.BackColor = System.Drawing.Color.White;
            this.panelPerformance.Controls.Add(this.xtraTreeListPerformance);
            this.panelPerformance.Controls.Add(this.btnPerformanceTitle);
            resources.ApplyResources(this.panelPerformance, "panelPerformance");
            this.panelPerformance.Name = "panelPerformance";
            // 
            // xtraTreeListPerformance
            // 
            this.xtraTreeListPerformance.Appearance.Row.Font = ((System.Drawing.Font)(resources.GetObject("xtraTreeListPerformance.Appearance.Row.Font")));
            this.xtraTreeListPerformance.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("xtraTreeListPerformance.Appearance.Row.ForeColor")));
            this.xtraTreeListPerformance.Appearance.Row.Options.UseFont = true;
            this.xtraTreeListPerformance.Appearance.Row.Options.UseForeColor = true;
            this.xtraTreeListPerformance.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.xtraTreeListPerformance.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumnName,
            this.treeListColumnValue});
            resources.ApplyResources(this.xtraTreeListPerformance, "xtraTreeListPerformance");
            this.xtraTreeListPerformance.LookAndFeel.SkinName = "Blue";
            this.xtraTreeListPerformance.Name = "xtraTreeListPerformance";
            this.xtraTreeListPerformance.OptionsMenu.EnableColumnMenu = false;
            this.xtraTreeListPerformance.OptionsNavigation.AutoFocusNewNode = true;
            this.xtraTreeListPerformance.OptionsSelection.InvertSelection = true;
            this.xtraTreeListPerformance.OptionsView.EnableAppearanceEvenRow = true;
            this.xtraTreeListPerformance.OptionsView.EnableAppearanceOddRow = true;
            this.xtraTreeListPerformance.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.RowFullFocus;
            this.xtraTreeListPerformance.OptionsView.ShowButtons = false;
            this.xtraTreeListPerformance.OptionsView.ShowColumns = false;
            this.xtraTreeListPerformance.OptionsView.ShowIndicator = false;
            this.xtraTreeListPerformance.OptionsView.ShowRoot = false;
            this.xtraTreeListPerformance.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemTextEditForBatchNameColumn});
            // 
            // treeListColumnName
            // 
            resources.ApplyResources(this.treeListColumnName, "treeListColumnName");
            this.treeListColumnName.ColumnEdit = this.repositoryItemTextEditForBatchNameColumn;
            this.treeListColumnName.FieldName = "PropertyName";
            this.treeListColumnName.Name = "treeListColumnName";
            this.treeListColumnName.OptionsColumn.AllowEdit = false;
            this.treeListColumnName.OptionsColumn.AllowFocus = false;
            this.treeListColumnName.OptionsColumn.AllowMove = false;
            this.treeListColumnName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnName.OptionsColumn.AllowSort = false;
            // 
            // repositoryItemTextEditForBatchNameColumn
            // 
            resources.ApplyResources(this.repositoryItemTextEditForBatchNameColumn, "repositoryItemTextEditForBatchNameColumn");
            this.repositoryItemTextEditForBatchNameColumn.Name = "repositoryItemTextEditForBatchNameColumn";
            // 
            // treeListColumnValue
            // 
            this.treeListColumnValue.AllowIncrementalSearch = false;
            this.treeListColumnValue.AppearanceCell.Options.UseTextOptions = true;
            this.treeListColumnValue.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            resources.ApplyResources(this.treeListColumnValue, "treeListColumnValue");
            this.treeListColumnValue.FieldName = "PropertyValue";
            this.treeListColumnValue.Format.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.treeListColumnValue.Name = "treeListColumnValue";
            this.treeListColumnValue.OptionsColumn.AllowEdit = false;
            this.treeListColumnValue.OptionsColumn.AllowFocus = false;
            this.treeListColumnValue.OptionsColumn.AllowMove = false;
            this.treeListColumnValue.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumnValue.OptionsColumn.AllowSort = false;
            this.treeListColumnValue.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // btnPerformanceTitle
            // 
            this.btnPerformanceTitle.AllowFocus = false;
            this.btnPerformanceTitle.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("btnPerformanceTitle.Appearance.Font")));
            this.btnPerformanceTitle.Appearance.Options.UseFont = true;
            this.btnPerformanceTitle.Appearance.Options.UseTextOptions = true;
            this.btnPerformanceTitle.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            resources.ApplyResources(this.btnPerformanceTitle, "btnPerformanceTitle");
            this.btnPerformanceTitle.Image = global::Galtarix.Eclipse.GeneralUI.Properties.Resources.performance_16x16;
            this.btnPerformanceTitle.Name = "btnPerformanceTitle";
            this.btnPerformanceTitle.TabStop = false;
            // 
            // popupPerformanceMenu
            // 
            this.popupPerformanceMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(DevExpress.XtraBars.BarLinkUserDefines.PaintStyle, this.ckbAdvancedPerformanceInfo, DevExpress.XtraBars.BarItemPaintStyle.Standard),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCopyToClipboard, true)});
            this.popupPerformanceMenu.Manager = this.barManager;
            this.popupPerformanceMenu.Name = "popupPerformanceMenu";
            // 
            // ckbAdvancedPerformanceInfo
            // 
            resources.ApplyResources(this.ckbAdvancedPerformanceInfo, "ckbAdvancedPerformanceInfo");
            this.ckbAdvancedPerformanceInfo.Id = 0;
            this.ckbAdvancedPerformanceInfo.Name = "ckbAdvancedPerformanceInfo";
            // 
            // btnCopyToClipboard
            // 
            resources.ApplyResources(this.btnCopyToClipboard, "btnCopyToClipboard");
            this.btnCopyToClipboard.Id = 3;
            this.btnCopyToClipboard.Name = "btnCopyToClipboard";
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ckbAdvancedPerformanceInfo,
            this.btnCopyToClipboard});
            this.barManager.MaxItemId = 4;
            this.barManager.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // PerformanceUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panelPerformance);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PerformanceUI";
            this.Leave += new System.EventHandler(this.PerformanceUI_Leave);
            this.panelPerformance.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTreeListPerformance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEditForBatchNameColumn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupPerformanceMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        internal DevExpress.XtraBars.BarCheckItem ckbAdvancedPerformanceInfo;

        /// <summary>
        /// ProcessCmdKey opens this menu for the PerformanceDropDownList shortcut, just below the
        /// middle of the control's top edge.
        /// </summary>
        internal DevExpress.XtraBars.PopupMenu popupPerformanceMenu;
        internal DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private Panel panelPerformance;
        /// <summary>
        /// Name is cell 0 and value is cell 1 of each node; ClearStatistics, UpdateValue and
        /// RefreshValues rely on this order.
        /// </summary>
        private TreeListColumn treeListColumnName;
        private TreeListColumn treeListColumnValue;
        /// <summary>
        /// Title button for Performance Info panel
        /// </summary>
        public SimpleButton btnPerformanceTitle;
        /// <summary>
        /// Performance control main tree list for displaying information
        /// </summary>
        public DevExpress.XtraTreeList.TreeList xtraTreeListPerformance;

        private RepositoryItemTextEdit repositoryItemTextEditForBatchNameColumn;

        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        /// <summary>
        /// Its menu link begins a new group, so it sits below a separator.
        /// </summary>
        internal DevExpress.XtraBars.BarButtonItem btnCopyToClipboard;
    }
}
