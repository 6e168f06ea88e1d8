/*
 * Edits the choice list of an index field as one entry per line in a memo box, with an option to
 * fill that list from a database lookup. Load copies the field's available values and lookup flag
 * into the controls. The checkbox turns the Setup and Refresh buttons on and locks the memo while
 * lookup is active. Setup and Refresh both turn the field's active table into sorted memo lines;
 * Refresh caps the rows and asks before loading them all. OK rejects duplicate entries and writes
 * the lookup flag and data source back to the field, while Cancel restores the data source copied
 * at construction.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.DatabaseLookup;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.Eclipse.GeneralUI.Properties;
using System.Data;
using Galtarix.Eclipse.CommonException;

namespace Galtarix.Eclipse.GeneralUI.Dialog_boxes
{
    /// <summary>
    /// This is a dialog box that is called from the Index fields setup dialog box
    /// it provides a GUI updating the Index field values for the Choice List type IndexField
    /// </summary>
    public class ChoiceListSetupDialog : FormBase
    {
        private static readonly Object SyncLock = new Object();

        /// <summary>
        /// IndexField that is after changes
        /// </summary>
        private IndexField _indexField;
        /// <summary>
        /// Copy of the field's data source taken before Setup or Refresh can change it, so Cancel
        /// can put it back. It stays null when the field had no data source, and Cancel then leaves
        /// the field's data source as it is.
        /// </summary>
        private DataSourceObject _prevDataSource = null;
        /// <summary>
        /// This is the row cap passed to FillDataSource on refresh. Going over it raises the
        /// choice-list-out-of-bounds error, which asks whether to load all rows instead.
        /// </summary>
        private const int MaximumItemAllowed = 100;

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Constructor
        /// </summary>
        public ChoiceListSetupDialog()
        {
            InitializeComponent();

        }

        /// <summary>
        /// Constructor that recives an IndexField
        /// </summary>
        /// <param name="indexField"></param>
        public ChoiceListSetupDialog(IndexField indexField)
            : this()
        {
            // A null indexField fails on the next line; only the parameterless constructor leaves
            // _indexField null, which Load tolerates by returning early.
            _indexField = indexField;
            if (_indexField.DataSource != null)
            {
                _prevDataSource = _indexField.DataSource.Clone();
            }
        }

        public DevExpress.XtraEditors.SimpleButton btnCancel;
        public DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.MemoEdit listValues;
        private DevExpress.XtraEditors.CheckEdit echeckDbLookup;
        private DevExpress.XtraEditors.SimpleButton btnRefresh;
        private DevExpress.XtraEditors.SimpleButton btnSetup;

        /// <summary>
        /// Represents the LIst of values the index field has
        /// </summary>
        public string[] Values
        {
            // Each array element is one memo line, and setting the property replaces the whole
            // memo text.
            get { return this.listValues.Lines; }
            set { this.listValues.Lines = value; }
        }

        /// <summary>
        /// Set the choiceListValues to IndexField
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            try
            {
                // OK is set first so that a clean pass closes the form; the duplicate branch
                // resets it to None, which keeps the modal dialog open, and the final write-back
                // checks this value.
                DialogResult = DialogResult.OK;

                // itemsAfterCheck keeps each non-blank line in its typed casing, while
                // checkDuplicated holds the normalised keys already seen.
                List<string> itemsAfterCheck = new List<string>();
                Dictionary<string, bool> checkDuplicated = new Dictionary<string, bool>();

                foreach (string itemString in Values)
                {
                    if (itemString.Trim() != String.Empty)
                    {
                        string indexValue = string.Empty;
                        string description = string.Empty;
                        // The line is uppercased before extraction, so duplicates are found
                        // regardless of case: "red" and "RED" give the same key. The "-|-"
                        // separator keeps pairs such as value "A" with description "BC" apart from
                        // value "AB" with description "C".
                        JobsManager.GetInstance().CurrentJob.DefaultIndexValue.ExtractChoiceListValue(itemString.ToUpper(), out indexValue, out description);
                        indexValue = indexValue + @"-|-" + description;
                        if (checkDuplicated.ContainsKey(indexValue))
                        {
                            EclipseMessageBox.ShowMessage(string.Format(Resources.ChoiceListSetup_Error_KeyExists, itemString));
                            this.listValues.Focus();
                            DialogResult = DialogResult.None;
                            // Only the first duplicate is reported and later lines are not
                            // checked, but the lookup flag and data source below are still written
                            // even though the dialog stays open.
                            break;
                        }
                        else
                        {
                            checkDuplicated.Add(indexValue, true);
                            itemsAfterCheck.Add(itemString);
                        }
                    }
                }
                // The flag is written before the result of the duplicate check is tested, so it is
                // stored on both outcomes.
                _indexField.ChoiceListDbLookUp = this.echeckDbLookup.Checked;
                if (!DataHelper.DataSourceIsEmpty(_indexField.DataSource))
                {
                    if (_indexField.DataSource.ActiveTable != null)
                    {
                        // The loaded rows are cleared first. The source is then compacted if
                        // lookup stays on, or dropped to null if lookup was turned off.
                        _indexField.DataSource.ActiveTable.SetData(null);
                        _indexField.DataSource = _indexField.ChoiceListDbLookUp ? DataObjectController.Instance().CompactDataSource(_indexField.DataSource) : null;
                    }
                }
                 
                if (DialogResult == DialogResult.OK)
                {
                    // Only on success does the memo get rewritten, which drops blank lines and
                    // keeps the casing that was typed.
                    Values = itemsAfterCheck.ToArray();
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown and logged as fatal, and DialogResult keeps whatever value
                // it held when the exception was thrown.
                EclipseMessageBox.ShowError(ex.Message);
                LogManager.GetInstance().Log(this, ex, LogLevel2.Fatal);
            }
        }

        /// <summary>
        /// Enable or disable the database lookup controls
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void echeckDbLookup_CheckedChanged(object sender, EventArgs e)
        {
            SetEnable(this.echeckDbLookup.Checked);
        }

        /// <summary>
        /// Setup database
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblSetup_Click(object sender, EventArgs e)
        {
            // After this dialog returns OK, the code reads _indexField.DataSource.ActiveTable
            // directly, so it relies on that dialog having left an active table on the field.
            using (Database4ChoiceListSetupDialog dataBaseSetup = new Database4ChoiceListSetupDialog(_indexField))
            {
                if (DialogResult.OK == dataBaseSetup.ShowDialog())
                {
                    // The lines hold only the index column when there is no description column,
                    // and the index plus description columns otherwise.
                    string[] parseFileds = !string.IsNullOrEmpty(_indexField.DataSource.ActiveTable.DescriptionField)
                        ? new[] { _indexField.DataSource.ActiveTable.IndexField, _indexField.DataSource.ActiveTable.DescriptionField }
                        : new[] { _indexField.DataSource.ActiveTable.IndexField };
                    // The text is trimmed and split on both CR and LF with empty entries removed,
                    // so CRLF endings produce no blank lines. The result is sorted with the
                    // default string comparer.
                    List<string> stringList =
                        new List<string>(DataHelper.ParseFromDataTableToString(_indexField.DataSource.ActiveTable.Data, parseFileds)
                            .Trim().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries));
                    if (stringList.Count > 0)
                    {
                        stringList.Sort();
                    }
                    // A cancelled setup skips this step, leaving the memo unchanged.
                    Values = stringList.ToArray();
                }
            }   
        }
        /// <summary>
        /// Refresh data
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lblRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                // Refresh does nothing when the field has no data source.
                if (_indexField.DataSource != null)
                {
                    try 
                    {
                        // A single-column fetch is used when there is no description column or
                        // when it names the same column as the index, so the same column is not
                        // requested twice.
                        if (string.IsNullOrEmpty(_indexField.DataSource.ActiveTable.DescriptionField)
                            || _indexField.DataSource.ActiveTable.IndexField.Equals(_indexField.DataSource.ActiveTable.DescriptionField))
                        {
                            DataObjectController.Instance().FillDataSource(_indexField.DataSource, 
                                _indexField.DataSource.ActiveTableName, true, MaximumItemAllowed, _indexField.DataSource.ActiveTable.IndexField); 
                        }
                        else
                        {
                            DataObjectController.Instance().FillDataSource(_indexField.DataSource,
                                _indexField.DataSource.ActiveTableName, true, MaximumItemAllowed, 
                                _indexField.DataSource.ActiveTable.IndexField, _indexField.DataSource.ActiveTable.DescriptionField); 
                        }

                        // Update the GUI with the contents of the index field dictionary.
                        string[] parseFileds = !string.IsNullOrEmpty(_indexField.DataSource.ActiveTable.DescriptionField)
                       ? new[] { _indexField.DataSource.ActiveTable.IndexField, _indexField.DataSource.ActiveTable.DescriptionField }
                       : new[] { _indexField.DataSource.ActiveTable.IndexField };
                        List<string> stringList =
                            new List<string>(DataHelper.ParseFromDataTableToString(_indexField.DataSource.ActiveTable.Data, parseFileds)
                        .Trim().Split(new []{'\n','\r'}, StringSplitOptions.RemoveEmptyEntries));
                        if (stringList.Count > 0)
                        {
                            stringList.Sort();
                        }
                        Values = stringList.ToArray();
                    }
                    catch(EclipseCommonException ex)
                    {
                        // The choice-list-out-of-bounds error is the one this handler answers with a
                        // prompt: Cancel reopens the database setup, and OK loads every record without
                        // the MaximumItemAllowed cap. Any other code is rethrown to the outer handler.
                        if (ex.ErrorCode == (int)IndexFieldErrors.INDEX_FIELD_CHOICE_LIST_OUT_OF_BOUNDS)
                        {
                            // Button2 is the default, so pressing Enter on the warning chooses
                            // Cancel and reopens setup rather than loading every row.
                            if (DialogResult.Cancel == EclipseMessageBox.ShowWarning(string.Format(Resources.Msg_ChoiceListExceeded, ex.Message),
                                MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button2))
                            {
                                // Set up the database again
                                this.lblSetup_Click(sender, e);
                            }
                            else
                            {
                                // Update the dataset with all the records..
                                if (string.IsNullOrEmpty(_indexField.DataSource.ActiveTable.DescriptionField))
                                {
                                    // This overload takes no row cap. Unlike the capped call, a
                                    // description column equal to the index column goes to the
                                    // two-column overload.
                                    DataObjectController.Instance().FillDataSource(_indexField.DataSource,
                                    _indexField.DataSource.ActiveTableName, _indexField.DataSource.ActiveTable.IndexField);
                                }
                                else
                                {
                                    DataObjectController.Instance().FillDataSource(_indexField.DataSource,
                                    _indexField.DataSource.ActiveTableName, _indexField.DataSource.ActiveTable.IndexField, _indexField.DataSource.ActiveTable.DescriptionField);
                                }
                                
                                string[] parseFileds = !string.IsNullOrEmpty(_indexField.DataSource.ActiveTable.DescriptionField)
                                       ? new[] { _indexField.DataSource.ActiveTable.IndexField, _indexField.DataSource.ActiveTable.DescriptionField }
                                       : new[] { _indexField.DataSource.ActiveTable.IndexField };
                                List<string> stringList =
                                    new List<string>(DataHelper.ParseFromDataTableToString(_indexField.DataSource.ActiveTable.Data, parseFileds)
                                .Trim().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries));
                                if (stringList.Count > 0)
                                {
                                    stringList.Sort();
                                }
                                Values = stringList.ToArray();
                            }
                        }
                        else
                        {
                            throw ex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // This handler also catches failures from the uncapped fill and from the reopened
                // setup dialog.
                EclipseMessageBox.ShowError(ex.Message);
                LogManager.GetInstance().Log(this, ex, LogLevel2.Fatal);
            }
        }

        /// <summary>
        /// Return a new instance of this form
        /// </summary>
        /// <param name="indexField"></param>
        /// <returns></returns>
        public static ChoiceListSetupDialog Instance(IndexField indexField)
        {
            // Same as calling the indexField constructor; no instance is cached.
            return new ChoiceListSetupDialog(indexField);
        }

        /// <summary>
        /// The new keyword hides the base method, so a call made through a FormBase reference goes
        /// straight to the base and skips this method.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            return base.ShowDialog();
        }

        /// <summary>
        /// Load Indefield values
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChoiceListSetupDialog_Load(object sender, EventArgs e)
        {
            // With no field, the memo keeps the text the designer put in it.
            if (_indexField == null)
            {
                return;
            }

            // CheckedChanged fires only when the value actually changes, so the explicit SetEnable
            // call below is still needed when the flag matches the default unchecked state.
            echeckDbLookup.Checked = _indexField.ChoiceListDbLookUp;
            // AvailableValues is copied into a fresh array so the memo does not hold the field's
            // own collection.
            string[] valueTaps = new string[_indexField.AvailableValues.Count];
            _indexField.AvailableValues.CopyTo(valueTaps, 0);
            Values = valueTaps;
            SetEnable(echeckDbLookup.Checked);
        }

        private void SetEnable(bool enabled)
        {
            btnSetup.Enabled = enabled;
            btnRefresh.Enabled = enabled;
            // While lookup is on, the list can change only through Setup or Refresh; turning
            // lookup off makes the memo editable again.
            this.listValues.Properties.ReadOnly = enabled;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // A further clone is assigned so the field never shares the saved snapshot, which
            // stays intact for a later Cancel. The Escape key reaches this handler through
            // CancelButton.
            if (_prevDataSource != null)
            {
                _indexField.DataSource = _prevDataSource.Clone();
            }
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer component container is released here; the controls are disposed by
            // the base form.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The EditValue given to listValues here is replaced on Load whenever a field was
        /// supplied.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChoiceListSetupDialog));
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.listValues = new DevExpress.XtraEditors.MemoEdit();
            this.echeckDbLookup = new DevExpress.XtraEditors.CheckEdit();
            this.btnSetup = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.listValues.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.echeckDbLookup.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // listValues
            // 
            resources.ApplyResources(this.listValues, "listValues");
            this.listValues.EditValue = global::Galtarix.Eclipse.GeneralUI.Properties.Resources.Caption_BeepOnMultifeed;
            this.listValues.Name = "listValues";
            // 
            // echeckDbLookup
            // 
            resources.ApplyResources(this.echeckDbLookup, "echeckDbLookup");
            this.echeckDbLookup.Name = "echeckDbLookup";
            this.echeckDbLookup.Properties.Caption = resources.GetString("echeckDbLookup.Properties.Caption");
            this.echeckDbLookup.CheckedChanged += new System.EventHandler(this.echeckDbLookup_CheckedChanged);
            // 
            // btnSetup
            // 
            resources.ApplyResources(this.btnSetup, "btnSetup");
            this.btnSetup.Image = global::Galtarix.Eclipse.GeneralUI.Properties.Resources.setup_16x16;
            this.btnSetup.Name = "btnSetup";
            this.btnSetup.Click += new System.EventHandler(this.lblSetup_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Image = global::Galtarix.Eclipse.GeneralUI.Properties.Resources.reset_16x16;
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.lblRefresh_Click);
            // 
            // ChoiceListSetupDialog
            // 
            this.AcceptButton = this.btnOK;
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnSetup);
            this.Controls.Add(this.echeckDbLookup);
            this.Controls.Add(this.listValues);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MinimizeBox = false;
            this.Name = "ChoiceListSetupDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ChoiceListSetupDialog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listValues.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.echeckDbLookup.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
