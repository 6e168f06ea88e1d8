/*
 * Shows a fixed-size dialog with a read-only message and one close button, optionally bound to a
 * ConnectionAutoResolveManager. It opens topmost, and once shown a 3000 ms timer fires a single
 * tick that drops TopMost and brings the dialog to front. When closing, it first terminates the
 * application if DialogResult is still Cancel, which is the value the constructor sets and the
 * close button carries. It then cancels the manager's auto resolve when a manager was given. The
 * skin comes from ThemesManager, which first loads the theme named in app settings when no theme
 * is current.
 */
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Galtarix.Eclipse.EclipseStorage.Remote;
using Galtarix.Eclipse.EclipseTools;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Galtarix.Eclipse.GeneralUI.Dialog_boxes
{
	public class ServerFailureDialog : FormBase
	{
		private readonly ConnectionAutoResolveManager _manager;
		private Timer _timerClearTopMost;

		private void _timerClearTopMost_Tick(object sender, EventArgs e)
		{
			base.TopMost = false;
			base.BringToFront();
			// Disabling the timer here makes the tick run only once per showing.
			this._timerClearTopMost.Enabled = false;
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			this._timerClearTopMost.Enabled = true;
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			base.Close();
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Only a result set elsewhere to something other than Cancel avoids termination.
			if (base.DialogResult == DialogResult.Cancel)
			{
				EclipseToolsManager.GetInstance().TerminateApplication();
			}
			if (_manager != null)
			{
				this._manager.AutoResolveCancelled = true;
			}
			base.OnFormClosing(e);
		}

		public ServerFailureDialog(ConnectionAutoResolveManager manager)
			: this()
		{
			_manager = manager;
			ApplyCurrentTheme();
		}

		public static Form CreateAutoResolveDialog(ConnectionAutoResolveManager manager)
		{
			return new ServerFailureDialog(manager);
		}

		private void ApplyCurrentTheme()
		{
			ThemeSettings currentTheme = ThemesManager.GetInstance().CurrentTheme;
			if (currentTheme == null)
			{
				ThemesManager.GetInstance().LoadTheme(AppSettingsManager.GetInstance().ThemeName);
			}
			((UserLookAndFeel)base.LookAndFeel).SetSkinStyle(ThemesManager.GetInstance().CurrentTheme.Name);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ServerFailureDialog));
			this.btnClose = new DevExpress.XtraEditors.SimpleButton();
			this.textMessage = new DevExpress.XtraEditors.MemoEdit();
			((System.ComponentModel.ISupportInitialize)(this.textMessage.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			resources.ApplyResources(this.btnClose, "btnClose");
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Name = "btnClose";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// textMessage
			// 
			resources.ApplyResources(this.textMessage, "textMessage");
			this.textMessage.Name = "textMessage";
			this.textMessage.Properties.AllowFocused = false;
			this.textMessage.Properties.ReadOnly = true;
			this.textMessage.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
			// 
			// ServerFailureDialog
			// 
			this.Appearance.Options.UseFont = true;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.Controls.Add(this.textMessage);
			this.Controls.Add(this.btnClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ServerFailureDialog";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.textMessage.Properties)).EndInit();
			this.ResumeLayout(false);

		}

		public ServerFailureDialog()
		{
			InitializeComponent();

			// required to cancel auto resolve
			this.DialogResult = DialogResult.Cancel;

			_timerClearTopMost = new Timer();
			_timerClearTopMost.Interval = 3000;
			_timerClearTopMost.Tick += new EventHandler(_timerClearTopMost_Tick);
			_timerClearTopMost.Enabled = false;

			// bring to front
			this.TopMost = true;
		}

		private IContainer components;

		private SimpleButton btnClose;

		private MemoEdit textMessage;
	}
}
