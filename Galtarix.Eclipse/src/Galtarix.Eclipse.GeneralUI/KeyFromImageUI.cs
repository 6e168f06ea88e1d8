/*
 * Hosts the index-field editors of a key-from-image panel inside its single scrollable child, and
 * turns keyboard shortcuts into navigation requests. AddIndexField creates one editor per field,
 * picked by field type, and adds it to that child. DoLayout then stacks the editors and sizes this
 * control to fit them. The lookup and navigation methods walk that same child collection in order,
 * treating each child as an IIndexFieldUI. Initialize must supply the manager before
 * ReceiveCommand runs, and SetShorcutsList supplies the key map that ProcessCmdKey checks before
 * raising KeyboardActionRequested.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using Galtarix.Eclipse.JobsManagement;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.EclipseStorage.Metadata;

namespace Galtarix.Eclipse.GeneralUI {
  /// <summary>
  /// User control for holding index fields defined for a task.
  /// </summary>
  public class KeyFromImageUI : XtraUserControl {
    #region Class Attributes
    #region Private Variables
    /// <summary>
    /// Set by Initialize; ReceiveCommand forwards navigation and close requests to it, so it must
    /// be set before any command arrives.
    /// </summary>
    private KeyFromImageManager m_myManager;
    #endregion // Private Variables
    #endregion // Class Attributes

    #region Class Properties
    #region Public Properties
    /// <summary>
    /// Controls[0] is the scrollable control added in InitializeComponent, the only control added
    /// there, so the editors live inside it and scroll with it.
    /// </summary>
    internal System.Windows.Forms.Control.ControlCollection IndexFields {
      get {
        return Controls[0].Controls;
      }
    }
    #endregion // Public Properties
    #endregion // Class Properties

    #region Class Events

    internal event EventHandler<Galtarix.Eclipse.EclipseTools.KeyboardActionEventArgs> KeyboardActionRequested;

    #endregion // Class Events

    #region Class Methods
    #region Public Methods
    #region Constructor

    /// <summary>
    /// Default constructor.
    /// </summary>
    public KeyFromImageUI() {
      InitializeComponent();
      Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
      Dock = DockStyle.Fill;
    }

    /// <summary>
    /// Stores the manager that ReceiveCommand uses; call it after construction and before keyboard
    /// commands are routed here.
    /// </summary>
    internal void Initialize(KeyFromImageManager myManager) {
      m_myManager = myManager;
    }

    #endregion // Constructor

    #region Add, Set & Get Fields

    /// <summary>
    /// Regular fields get IndexFieldItemUI, ChoiceList fields get ChoiceListUI, and every other
    /// type falls back to DataLookupUI. Settings are loaded before the editor joins the collection,
    /// and its width is matched to this control, but it is not positioned, so call DoLayout after
    /// adding fields.
    /// </summary>
    internal IIndexFieldUI AddIndexField(JobsManagement.IndexField indexField) {
      XtraUserControl usc;
      switch (indexField.FieldType) {
        case IndexFieldInfo.Type.Regular:
          usc = new IndexFieldItemUI();
          break;

        case IndexFieldInfo.Type.ChoiceList:
          usc = new ChoiceListUI();
          break;

        default:
          usc = new DataLookupUI();
          break;
      }

      (usc as IIndexFieldUI).LoadSettings(indexField);
      IndexFields.Add(usc);
      usc.Width = Width;
      usc.Anchor = AnchorStyles.Left | AnchorStyles.Right; //; set to left and right to allow changing the width when the container is changed
      return (usc as IIndexFieldUI);
    }

    internal void ClearAllIndexFields() {
      // Disposing a child removes it from its parent's collection, which moves the next child into
      // the same slot, so index steps back to visit it; children that are already disposed are
      // skipped and removed by the Clear below.
      for (int index = 0; index < IndexFields.Count; index++) {
        Control control = IndexFields[index];
        if (!control.IsDisposed) {
          control.Dispose();
          index--;
        }
      }
      IndexFields.Clear();
    }

    internal void DoLayout() {
      // Height becomes the sum of the editor heights, and each editor sits directly under the
      // previous one; for editors 24 and 30 pixels high, Height is 54 and they are placed at y 0
      // and y 24.
      Height = 0;
      foreach (IIndexFieldUI indexFieldItemUI in IndexFields) {
        Height += indexFieldItemUI.Height;
      }
      int currentPosition = 0;
      foreach (IIndexFieldUI indexFieldItemUI in IndexFields) {
        indexFieldItemUI.Location = new Point(0, currentPosition);
        currentPosition += indexFieldItemUI.Height;
      }
    }

    internal IIndexFieldUI GetFirstIndexField() {
      IIndexFieldUI firstIndexField = null;
      if (0 < IndexFields.Count) {
        foreach (IIndexFieldUI indexField in IndexFields) {
          if (firstIndexField == null) {
            firstIndexField = indexField;
            break;
          }
        }
      }
      return firstIndexField;
    }

    internal IIndexFieldUI GetLastIndexField() {
      IIndexFieldUI lastIndexField = null;
      if (0 < IndexFields.Count) {
        foreach (IIndexFieldUI indexField in IndexFields) {
          lastIndexField = indexField;
        }
      }
      return lastIndexField;
    }


    /// <summary>
    /// Follows the tab order through GetNextControl. Returns null when there is no next control,
    /// when it is not an index-field editor, when no current editor was given, or when the step
    /// lands on an editor with the same Id.
    /// </summary>
    internal IIndexFieldUI GetNextIndexField(IIndexFieldUI currentIndexFieldItemUI, bool forward) {
      IIndexFieldUI nextIndexField = null;
      if (0 < IndexFields.Count) {
        nextIndexField = GetNextControl(currentIndexFieldItemUI as Control, forward) as IIndexFieldUI;
        if (nextIndexField == null || currentIndexFieldItemUI == null || currentIndexFieldItemUI.Id == nextIndexField.Id) {
          nextIndexField = null;
        }
      }
      return nextIndexField;
    }

    internal IIndexFieldUI GetCurrentIndexField() {
      foreach (IIndexFieldUI indexField in IndexFields) {
        if (indexField.IsFocused) {
          return indexField;
        }
      }
      return null;
    }

    internal IIndexFieldUI GetIndexField(Guid id) {
      foreach (IIndexFieldUI indexField in IndexFields) {
        if (indexField.Id.Equals(id)) {
          return indexField;
        }
      }
      return null;
    }

    internal IIndexFieldUI GetIndexField(string label) {
      foreach (IIndexFieldUI indexField in IndexFields) {
        if (indexField.Label.Equals(label)) {
          return indexField;
        }
      }
      return null;
    }

    /// <summary>
    /// Every editor releases focus first, so an out-of-range fieldIndex leaves no editor focused
    /// and returns false; otherwise the editor at fieldIndex takes focus, with its text selected if
    /// requested.
    /// </summary>
    internal bool SetFocus(int fieldIndex, bool selectText) {
      // Make sure focus get lost in any current text we are in
      foreach (IIndexFieldUI indexField in IndexFields) {
        indexField.ReleaseFocus();
      }

      if (0 <= fieldIndex && fieldIndex < IndexFields.Count) {
        (IndexFields[fieldIndex] as IIndexFieldUI).SetFocus(selectText);
        return true;
      }
      return false;
    }

    internal string GetFieldValue(IIndexFieldUI indexField) {
      return indexField.Value;
    }

    internal void SetFieldValue(IIndexFieldUI indexField, string value) {
      indexField.Value = value;
      // Update repaints any invalidated area at once, so the new value is visible before the
      // caller continues.
      Update();
    }

    #endregion // Set & Get Fields

    #region Miscellaneous

    /// <summary>
    /// Only GoToNextField can ask to close the panel, through closeKfi, and then the manager raises
    /// its closed event with this control as sender; KFI_ACCEPT and any unlisted action do nothing
    /// here.
    /// </summary>
    internal void ReceiveCommand(EclipseShortcutKeysMappingAction action) {
      bool closeKfi = false;
      switch (action) {
        case EclipseShortcutKeysMappingAction.KFI_PREVIOUS_FIELD:
          m_myManager.GoToPrevField();
          break;

        case EclipseShortcutKeysMappingAction.KFI_NEXT_FIELD:
          m_myManager.GoToNextField(ref closeKfi);
          break;

        case EclipseShortcutKeysMappingAction.KFI_INVALID_FIELD:
          m_myManager.GoToNextInvalidField();
          break;

        case EclipseShortcutKeysMappingAction.KFI_ACCEPT:
          break;
      }

      if(closeKfi) {
        m_myManager.RaiseKeyFromImagePanelClosed(this, new EventArgs());
      }
    }

    
    // Keyboard Actions

    SortedList<Keys, EclipseShortcutKeysMappingAction> m_shortcuts
      = new SortedList<Keys, EclipseShortcutKeysMappingAction>();
    /// <summary>
    /// Replaces the key-to-action map used by ProcessCmdKey; the caller's list object is kept as
    /// is.
    /// </summary>
    internal void SetShorcutsList(SortedList<Keys, EclipseShortcutKeysMappingAction> shortcuts) {
      m_shortcuts = shortcuts;
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData) {
      // keyData includes modifier flags, so an entry matches only its exact key combination. Every
      // mapped key is consumed with true, even when its action is not in the list below; unmapped
      // keys go to the base handling.
      if (m_shortcuts.ContainsKey(keyData)) {
        EclipseShortcutKeysMappingAction action = m_shortcuts[keyData];

        // Only a few actions are supported
        switch (action) {
          case EclipseShortcutKeysMappingAction.KFI_ACCEPT:
          case EclipseShortcutKeysMappingAction.KFI_CANCEL:
          case EclipseShortcutKeysMappingAction.KFI_NEXT_FIELD:
          case EclipseShortcutKeysMappingAction.KFI_PREVIOUS_FIELD:
          case EclipseShortcutKeysMappingAction.KFI_INVALID_FIELD:
          case EclipseShortcutKeysMappingAction.KFI_RESET_FIELD:
          case EclipseShortcutKeysMappingAction.BATCH_PREVIOUS_IMAGE:
          case EclipseShortcutKeysMappingAction.BATCH_NEXT_IMAGE:
            if (KeyboardActionRequested != null) {
              KeyboardActionRequested(this, new KeyboardActionEventArgs(action));
            }
            break;
        }
        return true;
      }
      return base.ProcessCmdKey(ref msg, keyData);
    }
    #endregion
    #endregion // Public Methods
    #endregion // Class Methods

    #region Designer-generated code
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KeyFromImageUI));
      this.xtraScrollableControl = new DevExpress.XtraEditors.XtraScrollableControl();
      this.SuspendLayout();
      // 
      // xtraScrollableControl
      // 
      resources.ApplyResources(this.xtraScrollableControl, "xtraScrollableControl");
      this.xtraScrollableControl.Name = "xtraScrollableControl";
      // 
      // Appearance Options
      this.Appearance.Options.UseFont = true;
      // 
      // KeyFromImageUI
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.xtraScrollableControl);
      this.Name = "KeyFromImageUI";
      this.ResumeLayout(false);

    }
    #endregion // Component Designer generated code
    #endregion // Designer-generated code
  }
}
