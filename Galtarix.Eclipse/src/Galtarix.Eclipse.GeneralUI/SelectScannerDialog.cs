/*
 * Shows the detected scanners in a list and passes the user's actions to a SelectScannerManager,
 * which holds the selection, the status text, the button states and the dialog result. The
 * constructor binds each control to a manager controller with a change handler. When a controller
 * changes, its handler redraws the control and copies the manager's DialogResult onto the form,
 * which is how the dialog closes. In the other direction, list selection sets the selection value
 * and button clicks call Push on the matching controller. Hovering over the list shows the
 * ScannerInfo text of the row under the cursor as a tooltip.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Galtarix.Eclipse.Toolkit.Controllers;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.EclipseScanManagement;
using Galtarix.VRS.UI.Common.Tools;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// Allows the user to select a scanner from a list of available scanners.
    /// </summary>
    [Help(HelpID.SelectScannerDialog)]
    public class SelectScannerDialog : FormBase
    {
        private SelectScannerManager m_Manager;
        /// <summary>
        /// The label colour set by the designer, captured in the constructor and used again
        /// whenever the manager reports Color.Empty.
        /// </summary>
        private Color m_StatusTextColor;
        private System.ComponentModel.IContainer components;
        private ListBoxControl scannerList;
        private SimpleButton OK;
        private SimpleButton Retry;
        private SimpleButton Cancel;
        private SimpleButton Help;
        private LabelControl statusLabel;
        private DevExpress.Utils.ToolTipController toolTipController;


        /// <summary>
        /// Gets the information of the selected scanner.
        /// </summary>
        public ScannerInfo SelectedScannerInfo
        {
            get { return m_Manager.SelectedScannerInfo; }
        }

        /// <summary>
        /// Gets the name of the selected scanner.
        /// </summary>
        public string SelectedScanner
        {
            // Reads ScannerName straight off SelectedScannerInfo, so this throws
            // NullReferenceException when the manager has no selected scanner info.
            get { return m_Manager.SelectedScannerInfo.ScannerName; }
        }

        /// <summary>
        /// A list of available scanners.
        /// </summary>
        public List<ScannerInfo> ScannerList
        {
            get { return m_Manager.DetectedScanners; }
        }

        /// <summary>
        /// Creates the dialog.
        /// </summary>
        /// <param name="manager">The <see cref="SelectScannerManager"/> to use for the dialog.</param>
        public SelectScannerDialog(SelectScannerManager manager)
        {
            // Must run first because the AddControl calls below need the controls it creates.
            InitializeComponent();
            m_Manager = manager;
            m_Manager.Form = this;

            m_Manager.ScannerSelection.AddControl(scannerList, new EventHandler<ChangedEventArgs>(this.ScannerSelectionChanged));
            m_Manager.StatusLabel.AddControl(statusLabel, StatusLabelChanged);
            m_Manager.OkButton.AddControl(OK, CommonChanged);
            m_Manager.CancelButton.AddControl(Cancel, CommonChanged);
            m_Manager.HelpButton.AddControl(Help, CommonChanged);
            // Runs only after all bindings are registered, so change events raised here reach the
            // handlers.
            m_Manager.Initialize();

            m_StatusTextColor = statusLabel.ForeColor;
        }

        private void SelectScannerDialog_Load(object sender, EventArgs e)
        {
            m_Manager.Load();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            if (EclipseScanManager.GetInstance().ChecktoWarningLastUsedScannerNotAvailable)
            {
                string lastUsedScanner = EclipseScanManager.GetInstance().ScanManager.PreferredScannerName;
                // Compares the chosen name with the preferred scanner name, case-sensitively. The
                // cast holds because list items are scanner names. If they differ, the user must
                // confirm, and any answer but OK returns without pushing OK, leaving the dialog
                // open.
                if ((scannerList.SelectedItem != null) && (string.Compare(lastUsedScanner, (string)scannerList.SelectedItem, false) != 0))
                {
                    DialogResult result = EclipseMessageBox.ShowMessage(this, Properties.Resources.SelectScannerDialog_ScannerNotAvailableConfirm, MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                    if (result != System.Windows.Forms.DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            m_Manager.OkButton.Push();
        }
        private void Retry_Click(object sender, EventArgs e)
        {
            m_Manager.RetryButton.Push();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            m_Manager.CancelButton.Push();
        }

        private void Help_Click(object sender, EventArgs e)
        {
            m_Manager.HelpButton.Push();
        }

        private void scannerList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Goes through OK_Click so a double-click gets the same confirmation as the button.
            this.OK.PerformClick();
        }

        private void scannerList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int selectedIndex = scannerList.SelectedIndex;
            // Items are added in CapableValues order, so the list index maps straight onto that
            // list. An index of -1 (nothing selected) clears the value.
            m_Manager.ScannerSelection.Value = selectedIndex == -1 ? null : m_Manager.ScannerSelection.CapableValues[selectedIndex];
        }

        private void SelectScanner_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Have to push the cancel button if the user closes the window without hitting "OK" or "Cancel".
            if (m_Manager.DialogResult == System.Windows.Forms.DialogResult.None)
            {
                m_Manager.CancelButton.Push();
            }
        }
        /// <summary>
        /// Estimates the row under the cursor. It takes the first item with a nonzero height as the
        /// row height and divides the cursor's client Y by it: for height 20 and Y 45, the result
        /// is 0 + 45/20 = 2. It returns 0 when no item has a height, including when the list is
        /// empty.
        /// </summary>
        private int getScannerIndexUnderMouse()
        {
            for (int i = 0; i < scannerList.ItemCount; i++)
            {
                int itemHeight = scannerList.GetItemRectangle(i).Height;
                if (itemHeight > 0)
                {
                    Point mousePos = scannerList.PointToClient(Cursor.Position);
                    return i + (mousePos.Y / itemHeight);
                }
            }
            return 0;
        }
        private void scannerList_MouseHover(object sender, EventArgs e)
        {
            int mouseOverItemIndex = getScannerIndexUnderMouse();
            string tooltip;
            // The estimate can fall outside the list, such as below the last row; such indexes
            // give an empty tooltip.
            if ((mouseOverItemIndex >= 0) && (mouseOverItemIndex < m_Manager.ScannerSelection.CapableValues.Count))
            {
                ScannerInfo currentScannerInfo = m_Manager.ScannerSelection.CapableValues[mouseOverItemIndex];

                tooltip = currentScannerInfo.ToString();
            }
            else
            {
                tooltip = string.Empty;
            }

            // Acts only when the text changes, so repeated moves over the same row do not show the
            // hint again.
            if (scannerList.ToolTip != tooltip)
            {
                scannerList.ToolTip = tooltip;
                if (toolTipController != null)
                {
                    if (!string.IsNullOrEmpty(scannerList.ToolTip))
                    {
                        toolTipController.ShowHint(scannerList.ToolTip);
                    }
                    else
                    {
                        toolTipController.HideHint();
                    }
                }
            }
        }
        private void scannerList_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseHover fires once per hover, so moves are forwarded to keep the tooltip on the
            // row under the cursor.
            scannerList_MouseHover(sender, e);
        }

        private void ScannerSelectionChanged(object sender, ChangedEventArgs e)
        {
            // Detached while rebuilding so that clearing and refilling the items does not write
            // selection changes back into the manager.
            scannerList.SelectedIndexChanged -= new System.EventHandler(this.scannerList_SelectedIndexChanged);
            scannerList.Items.Clear();
            foreach (ScannerInfo capableScanner in m_Manager.ScannerSelection.CapableValues)
            {
                scannerList.Items.Add(capableScanner.ScannerName);
            }

            scannerList.SelectedIndex = -1;

            if (EclipseScanManager.GetInstance().ChecktoWarningLastUsedScannerNotAvailable)
            {
                // Called only when the last-used-scanner warning is on; its return value is not
                // used.
                EclipseScanManager.GetInstance().GetAvailableScannerNames(true);
            }

            ScannerInfo scannerInfo = m_Manager.ScannerSelection.Value;
            if (scannerInfo != null)
            {
                // Restores the manager's current selection by name. The handler is still detached,
                // so this does not loop back into the manager.
                scannerList.SelectedItem = scannerInfo.ScannerName;
            }
            scannerList.SelectedIndexChanged += new System.EventHandler(this.scannerList_SelectedIndexChanged);

            // Keeps the list's enabled state and the form's result in step with the manager after
            // the rebuild.
            this.CommonChanged(sender, e);
        }

        private void StatusLabelChanged(object sender, ChangedEventArgs e)
        {
            this.statusLabel.Text = m_Manager.StatusLabel.Value;
            if (m_Manager.StatusLabel.TextColor != Color.Empty)
            {
                this.statusLabel.ForeColor = m_Manager.StatusLabel.TextColor;
            }
            else
            {
                this.statusLabel.ForeColor = m_StatusTextColor;
            }

            this.CommonChanged(sender, e);
        }

        /// <summary>
        /// Shared by all bindings. It enables the bound control to match its controller, then
        /// copies the manager's result. On a modal form, any value other than None closes the
        /// dialog.
        /// </summary>
        private void CommonChanged(object sender, ChangedEventArgs e)
        {
            Control control = (Control)e.Control;
            control.Enabled = e.Controller.Enabled;
            this.DialogResult = m_Manager.DialogResult;
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectScannerDialog));
            this.scannerList = new DevExpress.XtraEditors.ListBoxControl();
            this.toolTipController = new DevExpress.Utils.ToolTipController(this.components);
            this.OK = new DevExpress.XtraEditors.SimpleButton();
            this.Retry = new DevExpress.XtraEditors.SimpleButton();
            this.Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.Help = new DevExpress.XtraEditors.SimpleButton();
            this.statusLabel = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.scannerList)).BeginInit();
            this.SuspendLayout();
            // 
            // scannerList
            // 
            resources.ApplyResources(this.scannerList, "scannerList");
            this.scannerList.Name = "scannerList";
            this.scannerList.ToolTipController = this.toolTipController;
            this.scannerList.SelectedIndexChanged += new System.EventHandler(this.scannerList_SelectedIndexChanged);
            this.scannerList.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.scannerList_MouseDoubleClick);
            this.scannerList.MouseHover += new System.EventHandler(this.scannerList_MouseHover);
            this.scannerList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.scannerList_MouseMove);
            // 
            // OK
            // 
            resources.ApplyResources(this.OK, "OK");
            this.OK.Name = "OK";
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Retry
            // 
            resources.ApplyResources(this.Retry, "Retry");
            this.Retry.Name = "Retry";
            this.Retry.Click += new System.EventHandler(this.Retry_Click);
            // 
            // Cancel
            // 
            resources.ApplyResources(this.Cancel, "Cancel");
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Name = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // Help
            // 
            resources.ApplyResources(this.Help, "Help");
            this.Help.Name = "Help";
            this.Help.Click += new System.EventHandler(this.Help_Click);
            // 
            // statusLabel
            // 
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // SelectScannerDialog
            // 
            this.AcceptButton = this.OK;
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.Help);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Retry);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.scannerList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectScannerDialog";
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SelectScanner_FormClosing);
            this.Load += new System.EventHandler(this.SelectScannerDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.scannerList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
