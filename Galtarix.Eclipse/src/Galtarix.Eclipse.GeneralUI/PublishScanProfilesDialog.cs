/*
 * Shows profiles as text in a multi-select list box and reports which of them the user picked.
 * Assigning ProfileList rebuilds the rows from each profile's ToString. SelectedProfiles maps the
 * selected row indices back into that same list, so row order must match list order. Publish
 * closes the dialog with OK and Close closes it with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.ComponentModel;
using DevExpress.XtraEditors;

using Galtarix.Eclipse.EclipseStorage.Metadata;

namespace Galtarix.Eclipse.GeneralUI
{
	public class PublishScanProfilesDialog : EclipseTools.FormBase
	{
		private List<ProfileInfo> _profileList;

		#region ProeprtyInfoDlg_Values

		public List<ProfileInfo> ProfileList {
			set {
				// The field is stored before the rebuild because UpdateProfileList reads it
				// through the getter; a null list throws there.
				_profileList = value;

				this.UpdateProfileList();
			}
			get {
				return this._profileList;
			}
		}

		public List<ProfileInfo> SelectedProfiles {
			get {
				// Row i stands for ProfileList[i], so selecting rows 0 and 2 returns the first and
				// third profiles.
				return
					this.lstProfileList.SelectedIndices.Cast<int>()
						.Select(idx => this.ProfileList[idx])
						.ToList();
			}
		}

		#endregion

		public PublishScanProfilesDialog()
		{
			this.InitializeComponent();

			this.lstProfileList.SelectedIndex = -1;
		}

		private void UpdateProfileList()
		{
			this.lstProfileList.Items.Clear();

			foreach (ProfileInfo profile in this.ProfileList)
				this.lstProfileList.Items.Add(profile.ToString());
		}

		private void btPublish_Click(object sender, EventArgs e)
		{
			// Setting DialogResult closes a modal dialog, and ShowDialog returns OK.
			this.DialogResult = DialogResult.OK;
		}

		#region Windows_Form_Designer_generated_code
		/// <summary>
		/// Clean up any resources being used.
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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PublishScanProfilesDialog));
			this.labelControlScanProfiles = new DevExpress.XtraEditors.LabelControl();
			this.btClose = new DevExpress.XtraEditors.SimpleButton();
			this.btPublish = new DevExpress.XtraEditors.SimpleButton();
			this.lstProfileList = new DevExpress.XtraEditors.ListBoxControl();
			((System.ComponentModel.ISupportInitialize)(this.lstProfileList)).BeginInit();
			this.SuspendLayout();
			// 
			// labelControlScanProfiles
			// 
			resources.ApplyResources(this.labelControlScanProfiles, "labelControlScanProfiles");
			this.labelControlScanProfiles.Name = "labelControlScanProfiles";
			// 
			// btClose
			// 
			this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.btClose, "btClose");
			this.btClose.Name = "btClose";
			// 
			// btPublish
			// 
			resources.ApplyResources(this.btPublish, "btPublish");
			this.btPublish.Name = "btPublish";
			this.btPublish.Click += new System.EventHandler(this.btPublish_Click);
			// 
			// lstProfileList
			// 
			this.lstProfileList.HorizontalScrollbar = true;
			resources.ApplyResources(this.lstProfileList, "lstProfileList");
			this.lstProfileList.Name = "lstProfileList";
			this.lstProfileList.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
			// 
			// PublishScanProfilesDialog
			// 
			this.AcceptButton = this.btPublish;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btClose;
			this.Controls.Add(this.btPublish);
			this.Controls.Add(this.btClose);
			this.Controls.Add(this.labelControlScanProfiles);
			this.Controls.Add(this.lstProfileList);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.IconOptions.ShowIcon = false;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PublishScanProfilesDialog";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.lstProfileList)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		private IContainer components;
		private LabelControl labelControlScanProfiles;
		private SimpleButton btClose;
		private SimpleButton btPublish;
		private ListBoxControl lstProfileList;
	}
}
