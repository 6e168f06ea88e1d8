namespace Galtarix.Eclipse.GeneralUI
{
    partial class DragDropList
    {
        private System.ComponentModel.IContainer components = null;

        public DevExpress.XtraEditors.ImageListBoxControl imageListBoxControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.imageListBoxControl = new DevExpress.XtraEditors.ImageListBoxControl();
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl)).BeginInit();
            this.SuspendLayout();
            // 
            // imageListBoxControl
            // 
            this.imageListBoxControl.AllowDrop = true;
            this.imageListBoxControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageListBoxControl.ItemHeight = 20;
            this.imageListBoxControl.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageListBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageListBoxItem("Field 1", 0),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem("Field 2", 0),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem("Field 3", 0),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem("Field 4", 0),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem("Field 5", 0),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem("Field 6", 0),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem("Field 7", 0),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem("Field 8", 0),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem("Field 9", 0),
            new DevExpress.XtraEditors.Controls.ImageListBoxItem("Field 10", 0)});
            this.imageListBoxControl.Location = new System.Drawing.Point(0, 0);
            this.imageListBoxControl.Name = "imageListBoxControl";
            this.imageListBoxControl.Size = new System.Drawing.Size(134, 255);
            this.imageListBoxControl.TabIndex = 0;
            this.imageListBoxControl.TabStop = false;
            this.imageListBoxControl.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.ListDragSource_QueryContinueDrag);
            this.imageListBoxControl.DragOver += new System.Windows.Forms.DragEventHandler(this.ListDragTarget_DragOver);
            this.imageListBoxControl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ListDragSource_MouseMove);
            this.imageListBoxControl.DragDrop += new System.Windows.Forms.DragEventHandler(this.ListDragTarget_DragDrop);
            this.imageListBoxControl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ListDragSource_MouseDown);
            this.imageListBoxControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ListDragSource_MouseUp);
            // 
            // DragDropList
            // 
            this.Appearance.Options.UseFont = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.imageListBoxControl);
            this.Name = "DragDropList";
            this.Size = new System.Drawing.Size(134, 255);
            this.Tag = " ";
            ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
