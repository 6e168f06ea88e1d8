using System.Windows.Forms;
using DevExpress.XtraEditors;
using Galtarix.Eclipse.GeneralUI.Properties;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// Implementation of the Choice List user control.
    /// </summary>
    public partial class ChoiceListUI
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// A flag used to determine whether changing value of an active index field control should rise change event.
        /// If the control is loading, then the change event will not be risen.
        /// </summary>
        private bool _sendEditValueChanged = true;
        internal DevExpress.XtraEditors.LabelControl lblField;
        internal DevExpress.XtraEditors.LabelControl lblRequired;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelIndex;

        /// <summary>
        /// Contains the type of current control used for an index value input control.
        /// </summary>
        private IndexFieldControlType ControlType = IndexFieldControlType.Unknown;

        /// <summary>
        /// Initializes an instance of a derived class.
        /// </summary>
        public ChoiceListUI()
        {
            InitializeComponent();
            this.tableLayoutPanelIndex.SuspendLayout();
            this.SuspendLayout();
            this.tableLayoutPanelIndex.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            this.lblField.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.lblField.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;

            this.lblRequired.TabIndex = 2;
            this.lblRequired.AutoSizeMode = LabelAutoSizeMode.Horizontal;
            this.lblRequired.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            if (this.RightToLeft == System.Windows.Forms.RightToLeft.Yes)
            {
                tableLayoutPanelIndex.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            }
            this.tableLayoutPanelIndex.ResumeLayout();
            this.tableLayoutPanelIndex.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
		/// Clean up any resources being used.
		/// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // unsubscribing from events
            if ((disposing) && (m_oIndexControl != null))
            {
                if (ControlType == IndexFieldControlType.LookUpEdit)
                {
                    LookUpEdit control = (LookUpEdit)m_oIndexControl;
                    m_oIndexControl = null;
                    if (control != null)
                    {
                        control.Properties.Enter -= LookupChoiceList_Properties_Enter;
                        control.Properties.Leave -= LookupChoiceList_Properties_Leave;
                        control.EditValueChanged -= LookupChoiceList_EditValueChanged;
                        control.SizeChanged -= LookupChoiceList_SizeChanged;
                        control.MouseEnter -= LookupChoiceList_MouseEnter;
                        control.Properties.MouseDown -= LookupChoiceList_MouseClick;
                    }
                }
                else if (ControlType == IndexFieldControlType.ComboBoxEdit)
                {
                    ComboBoxEdit control = (ComboBoxEdit)m_oIndexControl;
                    m_oIndexControl = null;
                    if (control != null)
                    {
                        control.Properties.Enter -= this.LookupChoiceList_Properties_Enter;
                        control.Properties.Leave -= this.LookupChoiceList_Properties_Leave;
                        control.EditValueChanged -= this.LookupChoiceList_EditValueChanged;
                        control.MouseEnter -= this.LookupChoiceList_MouseEnter;
                        control.Properties.MouseDown -= this.LookupChoiceList_MouseClick;
                    }
                }
            }
            this.MouseDown -= this.LookupChoiceList_MouseClick;
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChoiceListUI));
            this.lblField = new DevExpress.XtraEditors.LabelControl();
            this.lblRequired = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanelIndex = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelIndex.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblField
            // 
            resources.ApplyResources(this.lblField, "lblField");
            this.lblField.AutoEllipsis = true;
            this.lblField.Name = "lblField";
            // 
            // lblRequired
            // 
            resources.ApplyResources(this.lblRequired, "lblRequired");
            this.lblRequired.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblRequired.Appearance.Font")));
            this.lblRequired.Appearance.ForeColor = System.Drawing.Color.Black;
            this.lblRequired.Appearance.Options.UseFont = true;
            this.lblRequired.Appearance.Options.UseForeColor = true;
            this.lblRequired.AutoEllipsis = true;
            this.lblRequired.Name = "lblRequired";
            // 
            // tableLayoutPanelIndex
            // 
            resources.ApplyResources(this.tableLayoutPanelIndex, "tableLayoutPanelIndex");
            this.tableLayoutPanelIndex.Controls.Add((this.lblField), 0, 0);
            this.tableLayoutPanelIndex.Controls.Add((this.lblRequired), 1, 1);
            this.tableLayoutPanelIndex.Name = "tableLayoutPanelIndex";
            // 
            // ChoiceListUI
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add((this.tableLayoutPanelIndex));
            this.Name = "ChoiceListUI";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.LookupChoiceList_MouseClick);
            this.tableLayoutPanelIndex.ResumeLayout(false);
            this.tableLayoutPanelIndex.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
