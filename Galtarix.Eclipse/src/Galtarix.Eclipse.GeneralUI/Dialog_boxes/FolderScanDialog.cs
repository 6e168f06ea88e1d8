/*
 * Runs a modal options dialog for reading image files from a folder: a folder path, the next file
 * to process, which image types to accept, the sort order and four yes/no options. A manager
 * object holds every value, and the form only mirrors it. Data flows both ways. The manager calls
 * the handlers registered in the constructor, which copy its values into the controls. Control
 * events (CheckedChanged, SelectedIndexChanged and Validating) copy control state back into the
 * manager. OK, Reset and the two browse buttons only call Push on manager commands. Cancel sets
 * DialogResult instead.
 */
using DevExpress.XtraEditors;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.Toolkit;
using Galtarix.Eclipse.Toolkit.Controllers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Galtarix.Eclipse.Toolkit.Pages;

namespace Galtarix.Eclipse.GeneralUI.Dialog_boxes
{
  public class FolderScanDialog : FormBase
  {
    /// <summary>
    /// Variables
    /// </summary>
    private FolderScanDialogManager m_Manager;
    /// <summary>
    /// Stays false through InitializeComponent and the AddControl calls. The boolean check-box
    /// handlers and the two Validating handlers test it. The four file-type handlers and the
    /// ordering handler do not.
    /// </summary>
    private bool m_Initialized = false; // Block Events

    private System.ComponentModel.IContainer components = null;
    private DevExpress.XtraEditors.GroupControl groupControl1;
    private DevExpress.XtraEditors.TextEdit txtFolder;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.SimpleButton btnBrowse;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    private DevExpress.XtraEditors.SimpleButton btnOK;
    private DevExpress.XtraEditors.GroupControl groupControl2;
    private DevExpress.XtraEditors.LabelControl labelControl2;
    private DevExpress.XtraEditors.ComboBoxEdit cboOrder;
    private DevExpress.XtraEditors.LabelControl labelControl4;
    private DevExpress.XtraEditors.LabelControl labelControl3;
    private DevExpress.XtraEditors.LabelControl labelControl5;
    private DevExpress.XtraEditors.SimpleButton btnReset;
    private DevExpress.XtraEditors.SimpleButton btnFile;
    private DevExpress.XtraEditors.TextEdit txtNextProcessedFile;
    private DevExpress.XtraEditors.LabelControl labelControl6;
    private DevExpress.XtraEditors.LabelControl labelControl7;
    private DevExpress.XtraEditors.CheckEdit chkFileTypeBMP;
    private DevExpress.XtraEditors.CheckEdit chkFileTypeJPG;
    private DevExpress.XtraEditors.CheckEdit chkFileTypePDF;
    private DevExpress.XtraEditors.CheckEdit chkFileTypeTIFF;
    private DevExpress.XtraEditors.CheckEdit chkContinueOnError;
    private DevExpress.XtraEditors.CheckEdit chkWatchIdefinitely;
    private DevExpress.XtraEditors.CheckEdit chkDeleteScannedFiles;
    private DevExpress.XtraEditors.CheckEdit chkNewDocPerScanFile;
    private DevExpress.XtraEditors.LabelControl labelControl8;
    private DevExpress.Utils.Layout.TablePanel tablePanelFolder;
    private DevExpress.Utils.Layout.TablePanel tablePanelOptions;

    #region Constructor

    /// <summary>
    /// The manager owns the values. Each AddControl pairs a control with the handler the manager
    /// calls when the value or focus changes. The Form is assigned before Initialize so the manager
    /// can reach this form when it starts.
    /// </summary>
    public FolderScanDialog(FolderScanDialogManager manager)
    {
      //Initialize Form
      this.InitializeComponent();
      // Stored before the AddControl calls below, because each of them goes through m_Manager.
      this.m_Manager = manager;

      //Create the Controls
      this.m_Manager.FolderPath.AddControl(this.txtFolder, this.FolderPathChanged);
      this.m_Manager.FileName.AddControl(this.txtNextProcessedFile, this.NextFileChanged);
      // FileTypes is bound to groupControl2, the group that holds all the option controls, not to
      // a single box. This is why FileTypesChanged updates four boxes at once.
      this.m_Manager.FileTypes.AddControl(this.groupControl2, this.FileTypesChanged);
      this.m_Manager.Ordering.AddControl(this.cboOrder, this.OrderingChanged);
      this.m_Manager.NewSheetPerFile.AddControl(this.chkNewDocPerScanFile, this.NewSheetPerFileChanged);
      this.m_Manager.DeleteFiles.AddControl(this.chkDeleteScannedFiles, this.DeleteFilesChanged);
      // StopOnError is paired with the "continue" box. ContinuesOnErrorChanged and
      // chkContinueOnError_CheckedChanged both invert the value.
      this.m_Manager.StopOnError.AddControl(this.chkContinueOnError, this.ContinuesOnErrorChanged);
      this.m_Manager.WaitForFiles.AddControl(this.chkWatchIdefinitely, this.WaitForFilesChanged);
      this.m_Manager.Reset.AddControl(this.btnReset, this.ResetChanged);
      // These four buttons are bound without a change handler. Their clicks reach the manager
      // through the Click handlers further down, which call Push.
      this.m_Manager.BrowseFolders.AddControl(this.btnBrowse);
      this.m_Manager.BrowseFiles.AddControl(this.btnFile);
      this.m_Manager.Cancel.AddControl(this.btnCancel);
      this.m_Manager.OK.AddControl(this.btnOK);

      //Set the manager to control this form
      this.m_Manager.Form = this;
      // Set before Initialize so that values the manager pushes into the check boxes are written
      // back into the manager. Handlers that test m_Initialized drop every change made before this
      // point, including the ones InitializeComponent raises.
      this.m_Initialized = true;
      // Runs last, after the Form is set and write-back is enabled, so the values it pushes reach
      // controls that are already bound.
      this.m_Manager.Initialize();
    }
    #endregion

    #region ControlEvents

    #region Folder path

    private void FolderPathChanged(object sender, ChangedEventArgs e)
    {
      // ValueChanged and Focused are tested separately, so one notification can both refresh the
      // text and move focus.
      if (e.Changes.ValueChanged)
      {
        // A null folder path is shown as an empty box.
        this.txtFolder.Text = this.m_Manager.FolderPath.Value != null ? this.m_Manager.FolderPath.Value : "";
      }
      if (e.Changes.Focused)
      {
        this.txtFolder.Focus();
      }
    }
    #endregion

    #region Next File to process

    private void NextFileChanged(object sender, ChangedEventArgs e)
    {
      if (e.Changes.ValueChanged)
      {
        // Unlike FolderPathChanged, the value is assigned without a null check.
        this.txtNextProcessedFile.Text = this.m_Manager.FileName.Value;
      }
      if (e.Changes.Focused)
      {
        this.txtNextProcessedFile.Focus();
      }
    }

    #endregion

    #region File Types

    private void FileTypesChanged(object sender, ChangedEventArgs e)
    {
      if (e.Changes.ValueChanged)
      {
        // SetFileTypeCheckBoxes rebuilds all four boxes from the manager value, not just the one
        // that changed.
        this.SetFileTypeCheckBoxes();
      }
      if (e.Changes.Focused)
      {
        // The file types are one manager value tied to the whole group. Focus goes to the first
        // box, TIFF.
        this.chkFileTypeTIFF.Focus();
      }

    }
    /// <summary>
    /// No Focused branch: a focus request for Ordering is ignored.
    /// </summary>
    private void OrderingChanged(object sender, ChangedEventArgs e)
    {
      if (e.Changes.ValueChanged)
      {
        // Index 0 is Ascending and index 1 is Descending. The order must match the item order
        // added to cboOrder and the mapping in cboOrder_SelectedIndexChanged.
        if (this.m_Manager.Ordering.Value == FileOrdering.Descending)
        {
          // Setting SelectedIndex raises cboOrder_SelectedIndexChanged, which writes the matching
          // enum value back into the manager.
          this.cboOrder.SelectedIndex = 1;
        }
        else
        {
          this.cboOrder.SelectedIndex = 0;
        }
      }
    }
    private void NewSheetPerFileChanged(object sender, ChangedEventArgs e)
    {
      if (e.Changes.ValueChanged)
      {
        // Setting Checked raises chkNewDocPerScanFile_CheckedChanged, which writes the same value
        // back into the manager once m_Initialized is true.
        this.chkNewDocPerScanFile.Checked = this.m_Manager.NewSheetPerFile.Value;
      }
    }

    private void DeleteFilesChanged(object sender, ChangedEventArgs e)
    {
      if (e.Changes.ValueChanged)
      {
        this.chkDeleteScannedFiles.Checked = this.m_Manager.DeleteFiles.Value;
      }
    }

    private void ContinuesOnErrorChanged(object sender, ChangedEventArgs e)
    {
      if (e.Changes.ValueChanged)
      {
        // The manager stores StopOnError while the check box shows "continue on error", so the
        // value is inverted. A manager value of true shows as unchecked.
        this.chkContinueOnError.Checked = !this.m_Manager.StopOnError.Value;
      }
    }

    private void WaitForFilesChanged(object sender, ChangedEventArgs e)
    {
      if (e.Changes.ValueChanged)
      {
        this.chkWatchIdefinitely.Checked = this.m_Manager.WaitForFiles.Value;
      }
    }
    /// <summary>
    /// This handler reacts to every change notification without checking its kind, and only mirrors
    /// the manager's Enabled state onto the button.
    /// </summary>
    private void ResetChanged(object sender, ChangedEventArgs e)
    {
      this.btnReset.Enabled = this.m_Manager.Reset.Enabled;
    }

    #endregion //File Types

    #endregion //Control Events

    #region Methods

    /// <summary>
    /// All four boxes are cleared first, then each flag found in the value is checked. A value with
    /// no flags leaves every box unchecked. Each Checked change raises a CheckedChanged handler
    /// that writes FileTypes again, so flags are rebuilt one by one while this runs.
    /// </summary>
    private void SetFileTypeCheckBoxes()
    {
      // The value is read into a local before any box is cleared. Clearing a box runs its
      // CheckedChanged handler, which removes that flag from the manager. For example, with
      // Tiff|Pdf, clearing TIFF leaves the manager at Pdf, but the local still holds Tiff|Pdf, so
      // both boxes are checked again below.
      ImageFileTypes fileTypes = this.m_Manager.FileTypes.Value;
      this.chkFileTypeTIFF.Checked = false;
      this.chkFileTypePDF.Checked = false;
      this.chkFileTypeJPG.Checked = false;
      this.chkFileTypeBMP.Checked = false;

      // The mask-and-compare test is true only when every bit of the Tiff flag is present in the
      // value.
      if ((fileTypes & ImageFileTypes.Tiff) == ImageFileTypes.Tiff)
      {
        this.chkFileTypeTIFF.Checked = true;
      }

      if ((fileTypes & ImageFileTypes.Pdf) == ImageFileTypes.Pdf)
      {
        this.chkFileTypePDF.Checked = true;
      }

      if ((fileTypes & ImageFileTypes.Jpeg) == ImageFileTypes.Jpeg)
      {
        this.chkFileTypeJPG.Checked = true;
      }

      if ((fileTypes & ImageFileTypes.BMP) == ImageFileTypes.BMP)
      {
        this.chkFileTypeBMP.Checked = true;
      }
    }
    #endregion //Methods

    #region FileTypeCheckBoxEvents
    /// <summary>
    /// The four file-type handlers do not test m_Initialized, so they also write to the manager
    /// while SetFileTypeCheckBoxes is updating the boxes.
    /// </summary>
    private void chkFileTypeTIFF_CheckedChanged(object sender, EventArgs e)
    {
      // The flag is cleared first and set again only when the box is checked. This keeps the
      // operation idempotent: checking an already-set flag or clearing an absent one leaves the
      // other types untouched. For example, Tiff|Pdf with TIFF unchecked becomes Pdf.
      this.m_Manager.FileTypes.Value = this.m_Manager.FileTypes.Value & ~ImageFileTypes.Tiff;
      if (this.chkFileTypeTIFF.Checked)
      {
        this.m_Manager.FileTypes.Value = this.m_Manager.FileTypes.Value | ImageFileTypes.Tiff;
      }
    }

    private void chkFileTypePDF_CheckedChanged(object sender, EventArgs e)
    {
      // Same clear-then-set pattern as TIFF, applied to the Pdf flag.
      this.m_Manager.FileTypes.Value = this.m_Manager.FileTypes.Value & ~ImageFileTypes.Pdf;
      if (this.chkFileTypePDF.Checked)
      {
        this.m_Manager.FileTypes.Value = this.m_Manager.FileTypes.Value | ImageFileTypes.Pdf;
      }
    }

    private void chkFileTypeJPG_CheckedChanged(object sender, EventArgs e)
    {
      // Same pattern for Jpeg.
      this.m_Manager.FileTypes.Value = this.m_Manager.FileTypes.Value & ~ImageFileTypes.Jpeg;
      if (this.chkFileTypeJPG.Checked)
      {
        this.m_Manager.FileTypes.Value = this.m_Manager.FileTypes.Value | ImageFileTypes.Jpeg;
      }
    }

    private void chkFileTypeBMP_CheckedChanged(object sender, EventArgs e)
    {
      // Same pattern for BMP.
      this.m_Manager.FileTypes.Value = this.m_Manager.FileTypes.Value & ~ImageFileTypes.BMP;
      if (this.chkFileTypeBMP.Checked)
      {
        this.m_Manager.FileTypes.Value = this.m_Manager.FileTypes.Value | ImageFileTypes.BMP;
      }
    }
    #endregion

    /// <summary>
    /// This handler does not test m_Initialized, so every index change, including those made by
    /// OrderingChanged, is written to the manager.
    /// </summary>
    private void cboOrder_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Any index other than 0, including -1 when nothing is selected, is taken as Descending.
      if (this.cboOrder.SelectedIndex == 0)
      {
        this.m_Manager.Ordering.Value = FileOrdering.Ascending;
      }
      else
      {
        this.m_Manager.Ordering.Value = FileOrdering.Descending;
      }
    }

    #region Command Buttons

    private void btnCancel_Click(object sender, EventArgs e)
    {
      // btnCancel also has DialogResult set to Cancel, so this assignment only repeats what the
      // button already does.
      this.DialogResult = DialogResult.Cancel;
    }

    private void btnOK_Click(object sender, EventArgs e)
    {
      // OK does not set DialogResult here. Closing the form is left to the manager's OK command.
      this.m_Manager.OK.Push();
    }

    private void btnReset_Click(object sender, EventArgs e)
    {
      // The form does no reset work itself. It only pushes the manager's command.
      this.m_Manager.Reset.Push();
    }

    private void btnFile_Click(object sender, EventArgs e)
    {
      // As with Reset, the click only pushes the manager's command.
      this.m_Manager.BrowseFiles.Push();
    }

    private void btnBrowse_Click(object sender, EventArgs e)
    {
      this.m_Manager.BrowseFolders.Push();
    }
    #endregion

    #region Free Controlls Events
    /// <summary>
    /// Left empty on purpose: keystrokes are not copied to the manager. The folder text is
    /// committed in txtFolder_Validating.
    /// </summary>
    private void txtFolder_TextChanged(object sender, EventArgs e)
    {
    }

    #endregion

    /// <summary>
    /// Empty for the same reason: the next file name is committed in
    /// txtNextProcessedFile_Validating.
    /// </summary>
    private void txtNextProcessedFile_TextChanged(object sender, EventArgs e)
    {
    }

    #region Copy events

    private void chkWatchIdefinitely_CheckedChanged(object sender, EventArgs e)
    {
      // Without this guard, a box change raised before the manager is bound would be written into
      // it.
      if (this.m_Initialized)
      {
        // The check box state is copied as it is, with no inversion, unlike the continue-on-error
        // box.
        this.m_Manager.WaitForFiles.Value = this.chkWatchIdefinitely.Checked;
      }
    }

    private void chkContinueOnError_CheckedChanged(object sender, EventArgs e)
    {
      if (this.m_Initialized)
      {
        // This inverts the value back, so a checked box stores StopOnError = false. The inversion
        // has to stay symmetric with ContinuesOnErrorChanged.
        this.m_Manager.StopOnError.Value = !this.chkContinueOnError.Checked;
      }
    }

    private void chkDeleteScannedFiles_CheckedChanged(object sender, EventArgs e)
    {
      if (this.m_Initialized)
      {
        // Copied without inversion: checked means DeleteFiles is true.
        this.m_Manager.DeleteFiles.Value = this.chkDeleteScannedFiles.Checked;
      }
    }

    private void chkNewDocPerScanFile_CheckedChanged(object sender, EventArgs e)
    {
      if (this.m_Initialized)
      {
        this.m_Manager.NewSheetPerFile.Value = this.chkNewDocPerScanFile.Checked;
      }
    }
    /// <summary>
    /// The folder text is copied to the manager only on Validating, not on every keystroke. Cancel
    /// has CausesValidation off, so text that has been typed but not yet validated is not pushed
    /// when cancelling.
    /// </summary>
    private void txtFolder_Validating(object sender, CancelEventArgs e)
    {
      if (this.m_Initialized)
      {
        // e.Cancel is never set, so focus always leaves the box, even with an empty path. An empty
        // box stores an empty string, not null.
        this.m_Manager.FolderPath.Value = this.txtFolder.Text;
      }
    }
    /// <summary>
    /// The next file name is committed the same way as the folder path, on Validating only.
    /// </summary>
    private void txtNextProcessedFile_Validating(object sender, CancelEventArgs e)
    {
      if (this.m_Initialized)
      {
        // An empty box stores an empty string here too. Nothing checks that the name exists.
        this.m_Manager.FileName.Value = this.txtNextProcessedFile.Text;
      }
    }
    #endregion

    #region Designer

    /// <summary>
    /// disposing is true when called through Dispose(), and only then is the components container
    /// disposed. The base call also runs for finalizer cleanup.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Most captions, sizes and positions come from the form's resources through ApplyResources, so
    /// the layout is not spelled out in code. The BeginInit and SuspendLayout calls at the top pair
    /// with the EndInit and ResumeLayout calls at the end. Every event handler of the form is wired
    /// here. AcceptButton makes Enter click OK, and CancelButton makes Escape click Cancel. Cancel
    /// has CausesValidation off, so closing with it skips the Validating handlers. cboOrder gets
    /// exactly two items, which the index mapping in OrderingChanged relies on.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FolderScanDialog));
      this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
      this.tablePanelFolder = new DevExpress.Utils.Layout.TablePanel();
      this.btnBrowse = new DevExpress.XtraEditors.SimpleButton();
      this.txtFolder = new DevExpress.XtraEditors.TextEdit();
      this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
      this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
      this.btnOK = new DevExpress.XtraEditors.SimpleButton();
      this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
      this.tablePanelOptions = new DevExpress.Utils.Layout.TablePanel();
      this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
      this.chkContinueOnError = new DevExpress.XtraEditors.CheckEdit();
      this.chkWatchIdefinitely = new DevExpress.XtraEditors.CheckEdit();
      this.chkDeleteScannedFiles = new DevExpress.XtraEditors.CheckEdit();
      this.chkNewDocPerScanFile = new DevExpress.XtraEditors.CheckEdit();
      this.chkFileTypeBMP = new DevExpress.XtraEditors.CheckEdit();
      this.chkFileTypeJPG = new DevExpress.XtraEditors.CheckEdit();
      this.chkFileTypePDF = new DevExpress.XtraEditors.CheckEdit();
      this.chkFileTypeTIFF = new DevExpress.XtraEditors.CheckEdit();
      this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
      this.btnReset = new DevExpress.XtraEditors.SimpleButton();
      this.btnFile = new DevExpress.XtraEditors.SimpleButton();
      this.cboOrder = new DevExpress.XtraEditors.ComboBoxEdit();
      this.txtNextProcessedFile = new DevExpress.XtraEditors.TextEdit();
      this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
      this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
      this.groupControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tablePanelFolder)).BeginInit();
      this.tablePanelFolder.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtFolder.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
      this.groupControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tablePanelOptions)).BeginInit();
      this.tablePanelOptions.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkContinueOnError.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkWatchIdefinitely.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDeleteScannedFiles.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkNewDocPerScanFile.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkFileTypeBMP.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkFileTypeJPG.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkFileTypePDF.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkFileTypeTIFF.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboOrder.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtNextProcessedFile.Properties)).BeginInit();
      this.SuspendLayout();
      // 
      // groupControl1
      // 
      this.groupControl1.Controls.Add(this.tablePanelFolder);
      resources.ApplyResources(this.groupControl1, "groupControl1");
      this.groupControl1.Name = "groupControl1";
      // 
      // tablePanelFolder
      // 
      this.tablePanelFolder.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 14.45F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 63.19F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 32.36F)});
      this.tablePanelFolder.Controls.Add(this.labelControl1);
      this.tablePanelFolder.Controls.Add(this.btnBrowse);
      this.tablePanelFolder.Controls.Add(this.txtFolder);
      resources.ApplyResources(this.tablePanelFolder, "tablePanelFolder");
      this.tablePanelFolder.Name = "tablePanelFolder";
      this.tablePanelFolder.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F)});
      // 
      // btnBrowse
      // 
      this.tablePanelFolder.SetColumn(this.btnBrowse, 2);
      resources.ApplyResources(this.btnBrowse, "btnBrowse");
      this.btnBrowse.Name = "btnBrowse";
      this.tablePanelFolder.SetRow(this.btnBrowse, 0);
      this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
      // 
      // txtFolder
      // 
      this.tablePanelFolder.SetColumn(this.txtFolder, 1);
      resources.ApplyResources(this.txtFolder, "txtFolder");
      this.txtFolder.Name = "txtFolder";
      this.tablePanelFolder.SetRow(this.txtFolder, 0);
      this.txtFolder.TextChanged += new System.EventHandler(this.txtFolder_TextChanged);
      this.txtFolder.Validating += new System.ComponentModel.CancelEventHandler(this.txtFolder_Validating);
      // 
      // labelControl1
      // 
      this.tablePanelFolder.SetColumn(this.labelControl1, 0);
      resources.ApplyResources(this.labelControl1, "labelControl1");
      this.labelControl1.Name = "labelControl1";
      this.tablePanelFolder.SetRow(this.labelControl1, 0);
      // 
      // btnCancel
      // 
      this.btnCancel.CausesValidation = false;
      this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      resources.ApplyResources(this.btnCancel, "btnCancel");
      this.btnCancel.Name = "btnCancel";
      this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
      // 
      // btnOK
      // 
      resources.ApplyResources(this.btnOK, "btnOK");
      this.btnOK.Name = "btnOK";
      this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
      // 
      // groupControl2
      // 
      this.groupControl2.Controls.Add(this.tablePanelOptions);
      resources.ApplyResources(this.groupControl2, "groupControl2");
      this.groupControl2.Name = "groupControl2";
      // 
      // tablePanelOptions
      // 
      this.tablePanelOptions.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 44.63F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 21.76F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 43.4F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50.21F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
      this.tablePanelOptions.Controls.Add(this.labelControl2);
      this.tablePanelOptions.Controls.Add(this.labelControl7);
      this.tablePanelOptions.Controls.Add(this.chkContinueOnError);
      this.tablePanelOptions.Controls.Add(this.labelControl8);
      this.tablePanelOptions.Controls.Add(this.chkDeleteScannedFiles);
      this.tablePanelOptions.Controls.Add(this.chkWatchIdefinitely);
      this.tablePanelOptions.Controls.Add(this.chkFileTypeTIFF);
      this.tablePanelOptions.Controls.Add(this.chkFileTypePDF);
      this.tablePanelOptions.Controls.Add(this.chkNewDocPerScanFile);
      this.tablePanelOptions.Controls.Add(this.chkFileTypeJPG);
      this.tablePanelOptions.Controls.Add(this.chkFileTypeBMP);
      this.tablePanelOptions.Controls.Add(this.labelControl6);
      this.tablePanelOptions.Controls.Add(this.btnFile);
      this.tablePanelOptions.Controls.Add(this.labelControl3);
      this.tablePanelOptions.Controls.Add(this.txtNextProcessedFile);
      this.tablePanelOptions.Controls.Add(this.labelControl4);
      this.tablePanelOptions.Controls.Add(this.btnReset);
      this.tablePanelOptions.Controls.Add(this.cboOrder);
      this.tablePanelOptions.Controls.Add(this.labelControl5);
      resources.ApplyResources(this.tablePanelOptions, "tablePanelOptions");
      this.tablePanelOptions.Name = "tablePanelOptions";
      this.tablePanelOptions.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F, false)});
      // 
      // labelControl8
      // 
      this.tablePanelOptions.SetColumn(this.labelControl8, 1);
      resources.ApplyResources(this.labelControl8, "labelControl8");
      this.labelControl8.Name = "labelControl8";
      this.tablePanelOptions.SetRow(this.labelControl8, 5);
      // 
      // chkContinueOnError
      // 
      this.tablePanelOptions.SetColumn(this.chkContinueOnError, 3);
      this.tablePanelOptions.SetColumnSpan(this.chkContinueOnError, 2);
      resources.ApplyResources(this.chkContinueOnError, "chkContinueOnError");
      this.chkContinueOnError.Name = "chkContinueOnError";
      this.chkContinueOnError.Properties.Caption = resources.GetString("chkContinueOnError.Properties.Caption");
      this.tablePanelOptions.SetRow(this.chkContinueOnError, 8);
      this.chkContinueOnError.CheckedChanged += new System.EventHandler(this.chkContinueOnError_CheckedChanged);
      // 
      // chkWatchIdefinitely
      // 
      this.tablePanelOptions.SetColumn(this.chkWatchIdefinitely, 3);
      this.tablePanelOptions.SetColumnSpan(this.chkWatchIdefinitely, 2);
      resources.ApplyResources(this.chkWatchIdefinitely, "chkWatchIdefinitely");
      this.chkWatchIdefinitely.Name = "chkWatchIdefinitely";
      this.chkWatchIdefinitely.Properties.Caption = resources.GetString("chkWatchIdefinitely.Properties.Caption");
      this.tablePanelOptions.SetRow(this.chkWatchIdefinitely, 7);
      this.chkWatchIdefinitely.CheckedChanged += new System.EventHandler(this.chkWatchIdefinitely_CheckedChanged);
      // 
      // chkDeleteScannedFiles
      // 
      this.tablePanelOptions.SetColumn(this.chkDeleteScannedFiles, 0);
      this.tablePanelOptions.SetColumnSpan(this.chkDeleteScannedFiles, 3);
      resources.ApplyResources(this.chkDeleteScannedFiles, "chkDeleteScannedFiles");
      this.chkDeleteScannedFiles.Name = "chkDeleteScannedFiles";
      this.chkDeleteScannedFiles.Properties.Caption = resources.GetString("chkDeleteScannedFiles.Properties.Caption");
      this.tablePanelOptions.SetRow(this.chkDeleteScannedFiles, 8);
      this.chkDeleteScannedFiles.CheckedChanged += new System.EventHandler(this.chkDeleteScannedFiles_CheckedChanged);
      // 
      // chkNewDocPerScanFile
      // 
      this.tablePanelOptions.SetColumn(this.chkNewDocPerScanFile, 0);
      this.tablePanelOptions.SetColumnSpan(this.chkNewDocPerScanFile, 3);
      resources.ApplyResources(this.chkNewDocPerScanFile, "chkNewDocPerScanFile");
      this.chkNewDocPerScanFile.Name = "chkNewDocPerScanFile";
      this.chkNewDocPerScanFile.Properties.Caption = resources.GetString("chkNewDocPerScanFile.Properties.Caption");
      this.tablePanelOptions.SetRow(this.chkNewDocPerScanFile, 7);
      this.chkNewDocPerScanFile.CheckedChanged += new System.EventHandler(this.chkNewDocPerScanFile_CheckedChanged);
      // 
      // chkFileTypeBMP
      // 
      this.tablePanelOptions.SetColumn(this.chkFileTypeBMP, 4);
      resources.ApplyResources(this.chkFileTypeBMP, "chkFileTypeBMP");
      this.chkFileTypeBMP.Name = "chkFileTypeBMP";
      this.chkFileTypeBMP.Properties.Caption = resources.GetString("chkFileTypeBMP.Properties.Caption");
      this.tablePanelOptions.SetRow(this.chkFileTypeBMP, 1);
      this.chkFileTypeBMP.CheckedChanged += new System.EventHandler(this.chkFileTypeBMP_CheckedChanged);
      // 
      // chkFileTypeJPG
      // 
      this.tablePanelOptions.SetColumn(this.chkFileTypeJPG, 3);
      resources.ApplyResources(this.chkFileTypeJPG, "chkFileTypeJPG");
      this.chkFileTypeJPG.Name = "chkFileTypeJPG";
      this.chkFileTypeJPG.Properties.Caption = resources.GetString("chkFileTypeJPG.Properties.Caption");
      this.tablePanelOptions.SetRow(this.chkFileTypeJPG, 1);
      this.chkFileTypeJPG.CheckedChanged += new System.EventHandler(this.chkFileTypeJPG_CheckedChanged);
      // 
      // chkFileTypePDF
      // 
      this.tablePanelOptions.SetColumn(this.chkFileTypePDF, 1);
      this.tablePanelOptions.SetColumnSpan(this.chkFileTypePDF, 2);
      resources.ApplyResources(this.chkFileTypePDF, "chkFileTypePDF");
      this.chkFileTypePDF.Name = "chkFileTypePDF";
      this.chkFileTypePDF.Properties.Caption = resources.GetString("chkFileTypePDF.Properties.Caption");
      this.tablePanelOptions.SetRow(this.chkFileTypePDF, 1);
      this.chkFileTypePDF.CheckedChanged += new System.EventHandler(this.chkFileTypePDF_CheckedChanged);
      // 
      // chkFileTypeTIFF
      // 
      this.tablePanelOptions.SetColumn(this.chkFileTypeTIFF, 0);
      resources.ApplyResources(this.chkFileTypeTIFF, "chkFileTypeTIFF");
      this.chkFileTypeTIFF.Name = "chkFileTypeTIFF";
      this.chkFileTypeTIFF.Properties.Caption = resources.GetString("chkFileTypeTIFF.Properties.Caption");
      this.tablePanelOptions.SetRow(this.chkFileTypeTIFF, 1);
      this.chkFileTypeTIFF.CheckedChanged += new System.EventHandler(this.chkFileTypeTIFF_CheckedChanged);
      // 
      // labelControl7
      // 
      this.labelControl7.Appearance.Options.UseTextOptions = true;
      this.labelControl7.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      resources.ApplyResources(this.labelControl7, "labelControl7");
      this.tablePanelOptions.SetColumn(this.labelControl7, 0);
      this.tablePanelOptions.SetColumnSpan(this.labelControl7, 5);
      this.labelControl7.Name = "labelControl7";
      this.tablePanelOptions.SetRow(this.labelControl7, 9);
      // 
      // btnReset
      // 
      this.tablePanelOptions.SetColumn(this.btnReset, 0);
      resources.ApplyResources(this.btnReset, "btnReset");
      this.btnReset.Name = "btnReset";
      this.tablePanelOptions.SetRow(this.btnReset, 5);
      this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
      // 
      // btnFile
      // 
      this.tablePanelOptions.SetColumn(this.btnFile, 4);
      resources.ApplyResources(this.btnFile, "btnFile");
      this.btnFile.Name = "btnFile";
      this.tablePanelOptions.SetRow(this.btnFile, 5);
      this.btnFile.Click += new System.EventHandler(this.btnFile_Click);
      // 
      // cboOrder
      // 
      this.tablePanelOptions.SetColumn(this.cboOrder, 1);
      this.tablePanelOptions.SetColumnSpan(this.cboOrder, 3);
      resources.ApplyResources(this.cboOrder, "cboOrder");
      this.cboOrder.Name = "cboOrder";
      this.cboOrder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboOrder.Properties.Buttons"))))});
      this.cboOrder.Properties.Items.AddRange(new object[] {
            resources.GetString("cboOrder.Properties.Items"),
            resources.GetString("cboOrder.Properties.Items1")});
      this.cboOrder.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.tablePanelOptions.SetRow(this.cboOrder, 3);
      this.cboOrder.SelectedIndexChanged += new System.EventHandler(this.cboOrder_SelectedIndexChanged);
      // 
      // txtNextProcessedFile
      // 
      this.tablePanelOptions.SetColumn(this.txtNextProcessedFile, 2);
      this.tablePanelOptions.SetColumnSpan(this.txtNextProcessedFile, 2);
      resources.ApplyResources(this.txtNextProcessedFile, "txtNextProcessedFile");
      this.txtNextProcessedFile.Name = "txtNextProcessedFile";
      this.tablePanelOptions.SetRow(this.txtNextProcessedFile, 5);
      this.txtNextProcessedFile.TextChanged += new System.EventHandler(this.txtNextProcessedFile_TextChanged);
      this.txtNextProcessedFile.Validating += new System.ComponentModel.CancelEventHandler(this.txtNextProcessedFile_Validating);
      // 
      // labelControl4
      // 
      this.tablePanelOptions.SetColumn(this.labelControl4, 0);
      resources.ApplyResources(this.labelControl4, "labelControl4");
      this.labelControl4.Name = "labelControl4";
      this.tablePanelOptions.SetRow(this.labelControl4, 3);
      // 
      // labelControl6
      // 
      resources.ApplyResources(this.labelControl6, "labelControl6");
      this.tablePanelOptions.SetColumn(this.labelControl6, 0);
      this.tablePanelOptions.SetColumnSpan(this.labelControl6, 5);
      this.labelControl6.LineVisible = true;
      this.labelControl6.Name = "labelControl6";
      this.tablePanelOptions.SetRow(this.labelControl6, 6);
      // 
      // labelControl5
      // 
      resources.ApplyResources(this.labelControl5, "labelControl5");
      this.tablePanelOptions.SetColumn(this.labelControl5, 0);
      this.tablePanelOptions.SetColumnSpan(this.labelControl5, 5);
      this.labelControl5.LineVisible = true;
      this.labelControl5.Name = "labelControl5";
      this.tablePanelOptions.SetRow(this.labelControl5, 4);
      // 
      // labelControl3
      // 
      resources.ApplyResources(this.labelControl3, "labelControl3");
      this.tablePanelOptions.SetColumn(this.labelControl3, 0);
      this.tablePanelOptions.SetColumnSpan(this.labelControl3, 5);
      this.labelControl3.LineVisible = true;
      this.labelControl3.Name = "labelControl3";
      this.tablePanelOptions.SetRow(this.labelControl3, 2);
      // 
      // labelControl2
      // 
      resources.ApplyResources(this.labelControl2, "labelControl2");
      this.tablePanelOptions.SetColumn(this.labelControl2, 0);
      this.tablePanelOptions.SetColumnSpan(this.labelControl2, 5);
      this.labelControl2.LineVisible = true;
      this.labelControl2.Name = "labelControl2";
      this.tablePanelOptions.SetRow(this.labelControl2, 0);
      // 
      // FolderScanDialog
      // 
      this.AcceptButton = this.btnOK;
      this.Appearance.Options.UseFont = true;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.btnCancel;
      this.Controls.Add(this.groupControl2);
      this.Controls.Add(this.btnOK);
      this.Controls.Add(this.btnCancel);
      this.Controls.Add(this.groupControl1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.IconOptions.ShowIcon = false;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FolderScanDialog";
      this.ShowInTaskbar = false;
      ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
      this.groupControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tablePanelFolder)).EndInit();
      this.tablePanelFolder.ResumeLayout(false);
      this.tablePanelFolder.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtFolder.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
      this.groupControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tablePanelOptions)).EndInit();
      this.tablePanelOptions.ResumeLayout(false);
      this.tablePanelOptions.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.chkContinueOnError.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkWatchIdefinitely.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkDeleteScannedFiles.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkNewDocPerScanFile.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkFileTypeBMP.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkFileTypeJPG.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkFileTypePDF.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.chkFileTypeTIFF.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.cboOrder.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtNextProcessedFile.Properties)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion
  }
}
