/*
 * Hosts one index field: a caption label, a required-field marker and a single editor, which is a
 * DevExpress TextEdit when the field has no suggested values and a ComboBoxEdit when it has some.
 * LoadSettings picks the editor kind from the field and rebuilds the editor only when that kind
 * changes. It also wires the editor's events to private handlers, which re-raise them as the
 * public Field* events, and then writes the value and id. Value, IsFocused, SetFocus, UpdateUI and
 * ReleaseFocus all branch on ControlType and cast m_oIndexControl, so ControlType must always
 * match the editor's real type. Setting ErrorMessage and editing the value both repaint the editor
 * through UpdateUI.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Galtarix.Eclipse.GeneralUI.Events;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.EclipseModule;

namespace Galtarix.Eclipse.GeneralUI
{
	/// <summary>
	/// Base class for index field UI controls.
	/// Provides general functionality. Should be overriden for customized index field controls.
	/// </summary>
	public class IndexFieldItemUI : XtraUserControl, IIndexFieldUI
	{
		/// <summary>
		/// Shows indexField.Label after LoadSettings; the Label property reads its text back.
		/// </summary>
		internal LabelControl lblField;
	    /// <summary>
	    /// Required marker. LoadSettings always makes it visible and only changes its colour.
	    /// </summary>
	    internal LabelControl lblRequired;
	    private TableLayoutPanel tableLayoutPanelIndex;
	    private IContainer components;
	    /// <summary>
	    /// Editor currently placed in column 0, row 1 of tableLayoutPanelIndex; null until the
	    /// first LoadSettings.
	    /// </summary>
	    private Control m_oIndexControl = null;
		/// <summary>
		/// Starts as Unknown, and LoadSettings never chooses Unknown as the next kind, so the first
		/// load always counts as a kind change and builds an editor.
		/// </summary>
		private IndexFieldControlType ControlType = IndexFieldControlType.Unknown;
	    /// <summary>
	    /// Static, so LoadSettings calls on every instance of this control are serialized against
	    /// each other, not just calls on one instance.
	    /// </summary>
	    private static object sm_oLock = new Object();
        /// <summary>
        /// True while LoadSettings runs. A nested call, for example from a FieldValueChanged
        /// handler fired when Value is written during the load, returns immediately.
        /// </summary>
        private bool m_bLoading = false;
	    private Guid m_Id;
	    /// <summary>
	    /// Any non-empty text switches UpdateUI to the red error styling.
	    /// </summary>
	    private string m_errorMessage;

		/// <summary>
		/// Creates control instance
		/// </summary>
		public IndexFieldItemUI()
		{
			// Runs first so the designer-created labels and panel exist before the tweaks below.
			InitializeComponent();
			// Layout is suspended so the anchor and label changes apply in a single layout pass.
			tableLayoutPanelIndex.SuspendLayout();
			SuspendLayout();
			tableLayoutPanelIndex.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			// 
			// lblField
			// 
			lblField.AutoSizeMode = LabelAutoSizeMode.Vertical;
			lblField.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			// 
			// lblRequired
			// 
			lblRequired.TabIndex = 2;
			lblRequired.AutoSizeMode = LabelAutoSizeMode.Vertical;
			lblRequired.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			// Mirrors this control's right-to-left setting onto the inner panel, since the panel
			// is what arranges the label, marker and editor.
			if (RightToLeft == RightToLeft.Yes)
			{
				tableLayoutPanelIndex.RightToLeft = RightToLeft.Yes;
			}
			tableLayoutPanelIndex.ResumeLayout();
			tableLayoutPanelIndex.PerformLayout();
			ResumeLayout(false);
		}

		// This method being overriden is required to detach the events from Index Field components so the training
		// components can be properly finalized by Garbage Collector.  Otherwise, the components remain detached
		// from the Garbage Collector and result in a memory leak.
		protected override void Dispose(bool disposing)
		{
			// Disposes designer-tracked components; the editor is handled separately below because
			// it is added at runtime.
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			// Handlers are detached from the same sources they were attached to in LoadSettings
			// before the editor is disposed.
			if (m_oIndexControl != null)
			{
				if (ControlType == IndexFieldControlType.TextEdit)
				{
					var oTextEdit = m_oIndexControl as TextEdit;
					if (oTextEdit != null)
					{
						// Clearing the field first makes later calls to Value, IsFocused or
						// UpdateUI take their null paths instead of touching a disposed editor.
						m_oIndexControl = null;
						oTextEdit.Properties.Enter -= IndexFieldValue_Properties_Enter;
						oTextEdit.Properties.Leave -= IndexFieldValue_Properties_Leave;
						oTextEdit.EditValueChanged -= IndexFieldValue_EditValueChanged;
						oTextEdit.MouseEnter -= IndexFieldValue_MouseEnter;
						// For TextEdit, MouseDown was subscribed on Properties, while for
						// ComboBoxEdit it was subscribed on the control itself. Each removal must
						// target the same source to take effect.
						oTextEdit.Properties.MouseDown -= IndexFieldValue_MouseClick;
						oTextEdit.Dispose();
					}
				}
				else if (ControlType == IndexFieldControlType.ComboBoxEdit)
				{
					var oComboBox = m_oIndexControl as ComboBoxEdit;
					if (oComboBox != null)
					{
						oComboBox.Properties.Enter -= IndexFieldValue_Properties_Enter;
						oComboBox.Properties.Leave -= IndexFieldValue_Properties_Leave;
						oComboBox.EditValueChanged -= IndexFieldValue_EditValueChanged;
						oComboBox.MouseEnter -= IndexFieldValue_MouseEnter;
						oComboBox.MouseDown -= IndexFieldValue_MouseClick;
						oComboBox.Dispose();
					}
				}
			}

			// Detaches the MouseDown handler that InitializeComponent attached to this control.
			MouseDown -= IndexFieldValue_MouseClick;
			base.Dispose(disposing);
		}

		private Control ActiveIndexFieldControl => m_oIndexControl;

	    public event OdbcIndexingEventHandler OdbcFieldValueChanged;

	    /// <summary>
	    /// Fires when focus leaves the whole user control, not just the editor. FieldLeave receives
	    /// the editor, or null before any load, as its sender.
	    /// </summary>
	    protected override void OnLeave(EventArgs e)
	    {
	        base.OnLeave(e);
			if (FieldLeave != null)
	        {
				FieldLeave(ActiveIndexFieldControl, e);
	        }
	    }

        private void IndexFieldValue_Properties_Leave(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Raises FieldMouseEnter and then FieldEnter for a single focus entry, in that order,
        /// passing the editor as sender.
        /// </summary>
        private void IndexFieldValue_Properties_Enter(object sender, EventArgs e)
		{
			if (FieldMouseEnter != null)
				FieldMouseEnter(sender, e);

			if (FieldEnter != null)
                FieldEnter(sender, e);
		}

		//updates UI when field value is changed
	    private void IndexFieldValue_EditValueChanged(object sender, EventArgs e)
	    {
			// Subscribers are notified first, and then the error or normal styling is applied
			// again.
			if (FieldValueChanged != null)
				FieldValueChanged(sender, e);

	        UpdateUI();
	    }

		private void IndexFieldValue_MouseEnter(object sender, EventArgs e)
		{
			if (FieldMouseEnter != null)
				FieldMouseEnter(sender, e);
		}

	    /// <summary>
	    /// Wired to MouseDown events (the TextEdit's Properties, the ComboBoxEdit, and this
	    /// control), so FieldMouseClick is raised when a button is pressed.
	    /// </summary>
	    private void IndexFieldValue_MouseClick(object sender, MouseEventArgs e)
	    {
			if (FieldMouseClick != null)
				FieldMouseClick(sender, e);
	    }

	    #region IIndexFieldUI Members

		/// <summary>
		/// Occurs when index field value is changed
		/// </summary>
		public event EventHandler FieldValueChanged;

		/// <summary>
		/// Occurs when the mouse pointer enters the index field control.
		/// </summary>
		public event EventHandler FieldMouseEnter;

		/// <summary>
		/// Occurs when the mouse pointer is over the index field control and a mouse button is released. 
		/// </summary>
		public event MouseEventHandler FieldMouseClick;

		/// <summary>
		/// Occurs when the input focus leaves the index field control. 
		/// </summary>
		public event EventHandler FieldLeave;

		/// <summary>
		/// Occurs when the index field control is entered.
		/// </summary>
		public event EventHandler FieldEnter;
		#region IIndexFieldUI interface members implementation

		/// <summary>
		/// Field label
		/// </summary>
		public string Label => lblField.Text;

	    /// <summary>
		/// Field ID
		/// </summary>
		public Guid Id => m_Id;

	    /// <summary>
		/// Attached control value
		/// </summary>
		public string Value
		{
			get
			{
				// Stays empty when there is no editor yet or ControlType is Unknown.
				string s = String.Empty;
				if (m_oIndexControl != null)
				{
					if (ControlType == IndexFieldControlType.TextEdit)
					{
						s = ((TextEdit) m_oIndexControl).Text;
					}
					else if (ControlType == IndexFieldControlType.ComboBoxEdit)
					{
						s = ((ComboBoxEdit) m_oIndexControl).Text;
					}
				}
				return s;
			}
			set
			{
				// Assignments made before the first LoadSettings are ignored, because there is no
				// editor to receive them.
				if (m_oIndexControl != null)
				{
					if (ControlType == IndexFieldControlType.TextEdit)
					{
						((TextEdit) m_oIndexControl).Text = value;
						return;
					}
					if (ControlType == IndexFieldControlType.ComboBoxEdit)
					{
						((ComboBoxEdit) m_oIndexControl).Text = value;
					}
				}
			}
		}

		/// <summary>
		/// Coordinates of the root control
		/// </summary>
		public Point FieldLocation
		{
			get
			{
                // The location is relative to tableLayoutPanelIndex, which is the editor's parent,
                // not to this control. Before any load it is (0,0).
                if (m_oIndexControl != null)
                    return m_oIndexControl.Location;
                return new Point(0, 0);
            }
		}

		/// <summary>
		/// Error message text. If it's not equal to empty string then control paints 
		/// the field in order to notify user that mesasge had occured.
		/// </summary>
		public string ErrorMessage
		{
			get => m_errorMessage;
		    set
			{// kept for compatibility!
				// Repaints immediately; assigning null or an empty string restores the normal
				// look.
				m_errorMessage = value;
				UpdateUI();
			}
		}

	    /// <summary>
	    /// Skin colours are read again on every call. Example: ErrorMessage "x" gives red text, a
	    /// red border and Simple style; ErrorMessage "" gives the skin's WindowText colour, a black
	    /// border and HotFlat style. Does nothing before an editor exists.
	    /// </summary>
	    void UpdateUI()
	    {
            Skin skin = CommonSkins.GetSkin(LookAndFeel);
            SkinColors colors = skin.Colors;
            if (m_oIndexControl != null)
            {
                if (IsErrorMessage)
                {
                    if (ControlType == IndexFieldControlType.TextEdit)
                    {
                        ((TextEdit)m_oIndexControl).ForeColor = Color.Red;
                        ((TextEdit)m_oIndexControl).Properties.Appearance.BorderColor = Color.Red;
                        ((TextEdit)m_oIndexControl).Properties.BorderStyle = BorderStyles.Simple;
                    }
                    else if (ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        ((ComboBoxEdit)m_oIndexControl).ForeColor = Color.Red;
                        ((ComboBoxEdit)m_oIndexControl).Properties.Appearance.BorderColor = Color.Red;
                        ((ComboBoxEdit)m_oIndexControl).Properties.BorderStyle = BorderStyles.Simple;
                    }
                }
                else
                {
                    if (ControlType == IndexFieldControlType.TextEdit)
                    {
                        ((TextEdit)m_oIndexControl).ForeColor = colors["WindowText"];
                        ((TextEdit)m_oIndexControl).Properties.Appearance.BorderColor = Color.Black;
                        ((TextEdit)m_oIndexControl).Properties.BorderStyle = BorderStyles.HotFlat;
                    }
                    else if (ControlType == IndexFieldControlType.ComboBoxEdit)
                    {
                        ((ComboBoxEdit)m_oIndexControl).ForeColor = colors["WindowText"];
                        ((ComboBoxEdit)m_oIndexControl).Properties.Appearance.BorderColor = Color.Black;
                        ((ComboBoxEdit)m_oIndexControl).Properties.BorderStyle = BorderStyles.HotFlat;
                    }
                }
            }
        }

		/// <summary>
		/// Value around control is or isn't contain red line whose means error appearing.
		/// </summary>
		public bool IsErrorMessage => !String.IsNullOrEmpty(ErrorMessage);

	    /// <summary>
		/// Control has input focus.
		/// </summary>
		public bool IsFocused
		{
			get
			{
				if (m_oIndexControl != null)
				{
					if (ControlType == IndexFieldControlType.TextEdit)
					{
						// Uses the DevExpress IsEditorActive state rather than Control.Focused.
						return ((TextEdit) m_oIndexControl).IsEditorActive;
					}
					if (ControlType == IndexFieldControlType.ComboBoxEdit)
					{
						return ((ComboBoxEdit) m_oIndexControl).IsEditorActive;
					}
				}
				return false;
			}
		}

		/// <summary>
		/// Sets the input focus to the index field control.
		/// </summary>
		public void SetFocus(bool selectText)
		{
			if (m_oIndexControl != null)
			{
				// Focus is set before SelectAll, so the selection is applied to the focused
				// editor. Does nothing before the first load.
				m_oIndexControl.Focus();
				if (ControlType == IndexFieldControlType.TextEdit)
				{
					if (selectText)
					{
						((TextEdit) m_oIndexControl).SelectAll();
					}
				}
				else if (ControlType == IndexFieldControlType.ComboBoxEdit)
				{
					if (selectText)
					{
						((ComboBoxEdit) m_oIndexControl).SelectAll();
					}
				}
			}
		}

        //! LoadSettings is thread safe
        public void LoadSettings(Galtarix.Eclipse.JobsManagement.IndexField indexField)
		{
            //! for optimisation of redraw 
            if (m_bLoading) 
                return;

		    // The m_bLoading check above runs outside the lock, while the flag itself is set
		    // inside it.
		    lock (sm_oLock)
		    {
		        // because this method is call when user change document, only one index component at once is in concurrent working.
		        // threads for user created/change was skiped.
                m_bLoading = true;
		        try
		        {
		            IndexFieldControlType last = ControlType;
		            IndexFieldControlType next = IndexFieldControlType.Unknown;

		            // Example: zero suggested values gives a TextEdit; three values give a
		            // ComboBoxEdit with those three items.
		            if (indexField.SuggestedValues.Count < 1)
		            {
		                next = IndexFieldControlType.TextEdit;
		            }
		            else
		            {
		                next = IndexFieldControlType.ComboBoxEdit;
		            }

		            lblField.Text = indexField.Label;
		            lblRequired.Visible = true;

		            // Required fields show the black marker. Optional ones recolor it
		            // to the skin's Control color, with DefaultForeColor as a fallback, so the
		            // marker stays visible but blends in.
		            if (!indexField.Required)
		            {
		                // The Contains check guards against skins without a "Control" colour,
		                // falling back to DefaultForeColor.
		                Skin s = CommonSkins.GetSkin(LookAndFeel);
		                if (s.Colors.Contains("Control"))
		                {
		                    lblRequired.ForeColor = s.Colors["Control"];
		                }
		                else
		                {
		                    lblRequired.ForeColor = DefaultForeColor;
		                }
		            }
		            else
		            {
		                lblRequired.ForeColor = Color.Black;
		            }

		            // The editor is rebuilt only when its kind changes. When the kind stays the same,
		            // the existing editor is reused and only its enabled state and items are
		            // refreshed.
		            if (next != last)
		            {
		                // Both the panel and this control are suspended so removing and adding the
		                // editor triggers one layout pass.
		                tableLayoutPanelIndex.SuspendLayout();
		                SuspendLayout();

		                #region Remove old control
		                if (m_oIndexControl != null)
		                {
		                    // ControlType still describes the old editor here, which is what makes
		                    // the cast valid.
		                    if (ControlType == IndexFieldControlType.TextEdit)
		                    {
		                        TextEdit oldIndexControl = (TextEdit) m_oIndexControl;
		                        oldIndexControl.Properties.Enter -= IndexFieldValue_Properties_Enter;
		                        oldIndexControl.Properties.Leave -= IndexFieldValue_Properties_Leave;
		                        oldIndexControl.EditValueChanged -= IndexFieldValue_EditValueChanged;
		                        oldIndexControl.MouseEnter -= IndexFieldValue_MouseEnter;
		                        oldIndexControl.Properties.MouseDown -= IndexFieldValue_MouseClick;

		                    }
		                    else if (ControlType == IndexFieldControlType.ComboBoxEdit)
		                    {
		                        ComboBoxEdit oldIndexControl = (ComboBoxEdit) m_oIndexControl;
		                        oldIndexControl.Properties.Enter -= IndexFieldValue_Properties_Enter;
		                        oldIndexControl.Properties.Leave -= IndexFieldValue_Properties_Leave;
		                        oldIndexControl.EditValueChanged -= IndexFieldValue_EditValueChanged;
		                        oldIndexControl.MouseEnter -= IndexFieldValue_MouseEnter;
		                        oldIndexControl.MouseDown -= IndexFieldValue_MouseClick;
		                    }


		                    // The editor is removed from the panel before disposal, then
		                    // ControlType is reset so no code treats the null field as a live
		                    // editor.
		                    tableLayoutPanelIndex.Controls.Remove(m_oIndexControl);
		                    m_oIndexControl.Dispose();
		                    m_oIndexControl = null;
		                    ControlType = IndexFieldControlType.Unknown;
		                }

		                #endregion


		                // Applies the same rule as next, so ControlType ends up equal to next.
		                if (indexField.SuggestedValues.Count < 1)
		                {
		                    ControlType = IndexFieldControlType.TextEdit;
		                }
		                else
		                {
		                    ControlType = IndexFieldControlType.ComboBoxEdit;
		                }

		                #region Create new control
		                if (ControlType == IndexFieldControlType.TextEdit)
		                {
		                    TextEdit newIndexControl = new TextEdit();
		                    // BeginInit/EndInit batch the property setup of the new TextEdit.
		                    newIndexControl.Properties.BeginInit();

		                    newIndexControl.Properties.Enter += IndexFieldValue_Properties_Enter;
		                    newIndexControl.Properties.Leave += IndexFieldValue_Properties_Leave;
		                    newIndexControl.EditValueChanged += IndexFieldValue_EditValueChanged;
		                    newIndexControl.MouseEnter += IndexFieldValue_MouseEnter;
		                    newIndexControl.Properties.MouseDown += IndexFieldValue_MouseClick;
		                    // Enabled only when ReadOnlyEnabled is true and ReadOnly is false. For
		                    // example, ReadOnlyEnabled false disables the editor whatever ReadOnly
		                    // says.
		                    newIndexControl.Enabled = (indexField.ReadOnlyEnabled && (!indexField.ReadOnly));

		                    newIndexControl.Properties.EndInit();
		                    m_oIndexControl = newIndexControl;
		                }
		                else if (ControlType == IndexFieldControlType.ComboBoxEdit)
		                {
		                    ComboBoxEdit newIndexControl = new ComboBoxEdit();
		                    newIndexControl.Properties.Enter += IndexFieldValue_Properties_Enter;
		                    newIndexControl.Properties.Leave += IndexFieldValue_Properties_Leave;
		                    newIndexControl.EditValueChanged += IndexFieldValue_EditValueChanged;
		                    newIndexControl.MouseEnter += IndexFieldValue_MouseEnter;
		                    newIndexControl.MouseDown += IndexFieldValue_MouseClick;
		                    newIndexControl.Enabled = (indexField.ReadOnlyEnabled && (!indexField.ReadOnly));

		                    ComboBoxItemCollection suggestedValues = newIndexControl.Properties.Items;

		                    // EndUpdate sits in finally so the item collection is not left in
		                    // update mode if adding a value throws.
		                    suggestedValues.BeginUpdate();
		                    suggestedValues.Clear();
		                    try
		                    {
		                        foreach (SuggestedValue sv in indexField.SuggestedValues)
		                        {
		                            suggestedValues.Add(sv.Value);
		                        }
		                    }
		                    finally
		                    {
		                        suggestedValues.EndUpdate();
		                    }

		                    // No item is preselected; the shown text comes from the Value
		                    // assignment at the end of the load.
		                    newIndexControl.SelectedIndex = -1;

		                    m_oIndexControl = newIndexControl;
		                }
		                #endregion

		                #region Add control to parent
		                if (m_oIndexControl != null)
		                {
		                    // Places the editor in column 0, row 1, below lblField (0,0) and
		                    // beside lblRequired (1,1).
		                    tableLayoutPanelIndex.Controls.Add(m_oIndexControl, 0, 1);
		                    m_oIndexControl.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
		                    m_oIndexControl.TabIndex = 1;
		                }
                        #endregion

                        tableLayoutPanelIndex.ResumeLayout(false);
		                tableLayoutPanelIndex.PerformLayout();
		                ResumeLayout(false);
		            }
		            else
		            {
		                // Same kind of editor: a TextEdit only gets its enabled state refreshed,
		                // while a ComboBoxEdit also has its items replaced.
		                if (ControlType == IndexFieldControlType.TextEdit)
		                {
		                    TextEdit ctrl = (TextEdit) m_oIndexControl;
		                    ctrl.Enabled = (indexField.ReadOnlyEnabled && (!indexField.ReadOnly));
		                }
		                else if (ControlType == IndexFieldControlType.ComboBoxEdit)
		                {
		                    ComboBoxEdit ctrl = (ComboBoxEdit) m_oIndexControl;
		                    ComboBoxItemCollection suggestedValues = ctrl.Properties.Items;

		                    suggestedValues.BeginUpdate();
		                    suggestedValues.Clear();
		                    try
		                    {
		                        foreach (SuggestedValue sv in indexField.SuggestedValues)
		                        {
		                            suggestedValues.Add(sv.Value);
		                        }
		                    }
		                    finally
		                    {
		                        suggestedValues.EndUpdate();
		                    }

		                    // Clears any selection left over from the previous field's items.
		                    ctrl.SelectedIndex = -1;

		                    ctrl.Enabled = (indexField.ReadOnlyEnabled && (!indexField.ReadOnly));
		                }
		            }
		            // Runs after the editor exists, so the text reaches it. The cast requires the
		            // argument to be the EclipseModule IndexField type and throws otherwise.
		            Value = ((Galtarix.EclipseModule.IndexField) indexField).Value;
		            // Assigned last, so if an earlier step throws, Id keeps the previous field's
		            // value.
		            m_Id = indexField.Id;
		        }
		        finally
		        {
                // Reset in finally so a failed load does not block every later load on this
                // instance.
                m_bLoading = false;
		        }
            }
		}

		/// <summary>
		/// Release control input focus.
		/// </summary>
		public void ReleaseFocus()
		{
			// Only resets the background to the skin's Window colour; focus is not moved. Disabled
			// editors are left untouched.
			if ((m_oIndexControl != null) && m_oIndexControl.Enabled)
			{
				Skin s = CommonSkins.GetSkin(LookAndFeel);
				if (ControlType == IndexFieldControlType.TextEdit)
				{
					((TextEdit) m_oIndexControl).Properties.Appearance.BackColor = s.Colors["Window"];
				}
				else if (ControlType == IndexFieldControlType.ComboBoxEdit)
				{
					((ComboBoxEdit) m_oIndexControl).Properties.Appearance.BackColor = s.Colors["Window"];
				}
			}
		}

		#endregion

		/// <summary>
		/// Height
		/// </summary>
		int IIndexFieldUI.Height
		{
			// The explicit interface members forward straight to the inherited Control members.
			get => base.Height;
			set => base.Height = value;
		}

	    /// <summary>
		/// Width
		/// </summary>
		int IIndexFieldUI.Width
		{
			get => base.Width;
			set => base.Width = value;
		}

		Point IIndexFieldUI.Location
		{
			get => base.Location;
			set => base.Location = value;
		}

		Point IIndexFieldUI.PointToScreen(Point clientLocation)
		{
			// Converts relative to this user control's client area, not the editor's.
			return PointToScreen(clientLocation);
		}
		#endregion

        /// <summary>
        /// Sizes and texts come from the resource file. lblField sits at (0,0) and lblRequired at
        /// (1,1), leaving (0,1) for the editor that LoadSettings adds. MouseDown on this control
        /// goes to the same handler as the editor's.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndexFieldItemUI));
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
            this.tableLayoutPanelIndex.Controls.Add(this.lblField, 0, 0);
            this.tableLayoutPanelIndex.Controls.Add(this.lblRequired, 1, 1);
            this.tableLayoutPanelIndex.Name = "tableLayoutPanelIndex";
            // 
            // IndexFieldItemUI
            // 
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanelIndex);
            this.Name = "IndexFieldItemUI";
            this.Tag = "    ";
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IndexFieldValue_MouseClick);
            this.tableLayoutPanelIndex.ResumeLayout(false);
            this.tableLayoutPanelIndex.PerformLayout();
            this.ResumeLayout(false);
        }


    }
}
