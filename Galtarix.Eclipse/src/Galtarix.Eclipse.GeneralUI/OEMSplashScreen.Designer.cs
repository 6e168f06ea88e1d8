namespace Galtarix.Eclipse.GeneralUI
{
    partial class OEMSplashScreen
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Timer MaximumDisplayTime;
        private System.Windows.Forms.Timer InitializeAllObjects;
        private System.Windows.Forms.Label Status;
        private System.Windows.Forms.Label Version;
        private System.Windows.Forms.Label Copyright;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OEMSplashScreen));
            this.MaximumDisplayTime = new System.Windows.Forms.Timer(this.components);
            this.InitializeAllObjects = new System.Windows.Forms.Timer(this.components);
            this.Status = new System.Windows.Forms.Label();
            this.Version = new System.Windows.Forms.Label();
            this.Copyright = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // MaximumDisplayTime
            // 
            this.MaximumDisplayTime.Interval = 2000;
            // 
            // InitializeAllObjects
            // 
            this.InitializeAllObjects.Interval = 10;
            // 
            // Status
            // 
            this.Status.BackColor = System.Drawing.Color.Transparent;
            this.Status.ForeColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.Status, "Status");
            this.Status.Name = "Status";
            // 
            // Version
            // 
            this.Version.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Version, "Version");
            this.Version.ForeColor = System.Drawing.Color.White;
            this.Version.Name = "Version";
            // 
            // Copyright
            // 
            this.Copyright.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.Copyright, "Copyright");
            this.Copyright.ForeColor = System.Drawing.Color.Black;
            this.Copyright.Name = "Copyright";
            // 
            // OEMSplashScreen
            // 
            this.Appearance.ForeColor = System.Drawing.Color.Black;
            this.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.Copyright);
            this.Controls.Add(this.Version);
            this.Controls.Add(this.Status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OEMSplashScreen";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OEMSplashScreen_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
