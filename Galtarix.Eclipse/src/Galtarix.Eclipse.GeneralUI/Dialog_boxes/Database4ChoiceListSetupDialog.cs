/*
 * Lets the user set up a choice list that is read from an ODBC data source, then stores the result
 * on an IndexField. The user picks a DSN and may enter a user name, password and, for Microsoft
 * Access DSNs only, a workgroup file. Connect loads the schema and enables the table, lookup field
 * and description field combos. OK fills up to MaximumItemAllowed rows and saves a compacted copy
 * on the IndexField. On Load the DSN list is bound first and any saved setting is restored after
 * it. While restoring, the _init flag stops the change handlers from resetting the data source or
 * overwriting saved choices. Editing the DSN or any credential discards the connection, so the
 * user must press Connect again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using DevExpress.XtraGrid.Columns;
using Galtarix.Eclipse.CommonException;
using Galtarix.Eclipse.EclipseTools;
using Galtarix.Eclipse.JobsManagement;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
using DatabaseLookup42 = Galtarix.VRS.UI.Common.DatabaseLookup;
using DatabaseLookup41 = Galtarix.VRS.UI.Common.DatabaseLookup;

using Galtarix.VRS.UI.Common.Tools;
using Galtarix.Eclipse.GeneralUI.Properties;

namespace Galtarix.Eclipse.GeneralUI.Dialog_boxes
{
    /// <summary>
    /// Brief		: This class implements database lookup setup dialog of ChoiceList.
    /// Details	: This class implements database lookup setup dialog of ChoiceList.
    /// </summary>
    public partial class Database4ChoiceListSetupDialog : FormBase
    {
        #region Constant

        /// <summary>
        /// The row limit used by the first fill in btnOK_Click. If a fill goes over it, the error
        /// code below is raised.
        /// </summary>
        private const int MaximumItemAllowed = 100;
        /// <summary>
        /// The EclipseCommonException error code that btnOK_Click treats as "too many rows": it
        /// warns the user and then fills again with the overloads that take no item count.
        /// </summary>
        private const int ChoiceListOutOfBoundsErrorCode = 133;
        #endregion

        #region Field
        /// <summary>
        /// The DSN now selected in ecomboOdbcDataSource, cast from its EditValue. It is null when
        /// nothing is selected. ValidateInputs and btnConnect_Click read it.
        /// </summary>
        private DatabaseLookup42.Entities.Odbc.Dsn _dsn;
        /// <summary>
        /// A lazy cache behind DsnCollection. btnRefresh_Click sets it to null so the next read
        /// asks the provider again.
        /// </summary>
        private DatabaseLookup42.DataCollection<DatabaseLookup42.Entities.Odbc.Dsn> _dsnCollection;
        /// <summary>
        /// The setting being edited. LoadSetting reads its DataSource, and btnOK_Click replaces
        /// that DataSource on success.
        /// </summary>
        private IndexField _indexField;
        /// <summary>
        /// The working data source. Null means not connected, and btnChangeDS_Click resets it to
        /// null. LoadSetting takes a clone of the saved one, so cancelling leaves the IndexField's
        /// own object unchanged.
        /// </summary>
        private DatabaseLookup42.Entities.Data.DataSourceObject _dataSource;
        /// <summary>
        /// A shared controller instance. Load sets this form as its Owner and FormClosed clears it
        /// again.
        /// </summary>
        private DataObjectController _doController = DataObjectController.Instance();
        /// <summary>
        /// True only while LoadSetting restores a saved setting. The change handlers check it so
        /// that they don't clear the connection or write combo values back into _dataSource.
        /// </summary>
        private bool _init;
        #endregion

        #region Property
        private DatabaseLookup42.DataCollection<DatabaseLookup42.Entities.Odbc.Dsn>
            DsnCollection
        {
            // Asks the provider for the DSN list on the first read only and caches it. The
            // provider is disposed as soon as the list is fetched.
            get
            {
                if (_dsnCollection == null)
                {
                    using (DatabaseLookup42.Entities.Odbc.DsnProvider provider =
                               DatabaseLookup42.Entities.Odbc.DsnProvider.Instance())
                    {
                        _dsnCollection = provider.GetDsnList();
                    }
                }

                return _dsnCollection;
            }
        }
        #endregion

        #region [Constructor]
        /// <summary>
        /// Just for the designer
        /// </summary>
        public Database4ChoiceListSetupDialog()
        {
            // This constructor assigns no IndexField and does not subscribe to ConnectFailed.
            InitializeComponent();
        }

        /// <summary>
        /// Initialize a new instance of Database4ChoiceListSetupDialog
        /// </summary>
        /// <param name="indexField">Index field.</param>
        public Database4ChoiceListSetupDialog(IndexField indexField)
            : this()
        {
            _indexField = indexField;
            // The controller is a shared instance that outlives this form. The handler is removed
            // again in Database4ChoiceListSetupDialog_FormClosed so a closed dialog gets no
            // further calls.
            _doController.ConnectFailed += DBConnectionFailed;
        }

        /// <summary>
        /// If connection failed when change database, this function will be trigger.
        /// </summary>
        /// <param name="sender">Sender Object.</param>
        /// <param name="e">New Event Arguments.</param>
        private void DBConnectionFailed(object sender, EventArgs e)
        {
            // A failed connection puts the dialog in the same disconnected state as choosing
            // another DSN: the data source is dropped and the lookup group is disabled.
            btnChangeDS_Click(sender, e);
        }
        #endregion

        #region [Event Handler]
        private void DatabaseLookupSetupDialog_Load(object sender, EventArgs e)
        {
            _doController.Owner = this;
            // The DSN combo must be filled by InitData before LoadSetting runs, because
            // LoadSetting selects the saved DSN among those items.
            Localize();
            InitData();
            LoadSetting(_indexField);
        }

        private void Database4ChoiceListSetupDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This undoes the subscription made in the IndexField constructor and clears the Owner
            // set in Load.
            _doController.ConnectFailed -= DBConnectionFailed;
            _doController.Owner = null;
        }
        /// <summary>
        /// Refresh
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
                _dsnCollection = null;
                // Keeps the current DSN, because rebinding selects index 0. Outside _init that
                // selection also discards any connection.
                DatabaseLookup42.Entities.Odbc.Dsn dsn = _dsn;
                BindDsnCollection();
                if (dsn != null
                    && ecomboOdbcDataSource.Properties.Items.Count > 0)
                {
                    // Tries to select the previous DSN again in the rebuilt list. This is skipped
                    // when nothing was selected or the list came back empty.
                    ecomboOdbcDataSource.SelectedItem = dsn;
                }
            }
            catch (Exception ex)
            {
                EclipseMessageBox.ShowError(this, ex.Message);
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }
        }

        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity",
            Justification = "Cyclomatic complexity acceptable at 16")]
        private void btnOK_Click(object sender, EventArgs e)
        {
            // On failure ValidateInputs has already shown its message, and the dialog stays open.
            if (!ValidateInputs())
            {
                return;
            }

            // The old cursor is put back in the finally block, whether the method returns early,
            // fails or succeeds.
            Cursor preCursor = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;

                try
                {
                    // When the description field is empty or the same as the index field, only the
                    // index field is passed. For example, index "Id" with description "Id" takes
                    // this branch, while index "Id" with description "Name" takes the two-field
                    // overload below.
                    if (string.IsNullOrEmpty(_dataSource.ActiveTable.DescriptionField)
                        || _dataSource.ActiveTable.DescriptionField.Equals(_dataSource.ActiveTable.IndexField))
                    {
                        DataObjectController.Instance().FillDataSource(_dataSource,
                                                                       _dataSource.ActiveTableName,
                                                                       true,
                                                                       MaximumItemAllowed,
                                                                       _dataSource.ActiveTable.IndexField);
                    }
                    else
                    {
                        DataObjectController.Instance().FillDataSource(_dataSource,
                                                                       _dataSource.ActiveTableName,
                                                                       true,
                                                                       MaximumItemAllowed,
                                                                       _dataSource.ActiveTable.IndexField,
                                                                       _dataSource.ActiveTable.DescriptionField);
                    }
                }
                catch (EclipseCommonException eex)
                {
                    // Only the "too many rows" code is handled here. Any other
                    // EclipseCommonException is rethrown to the outer catch, which shows it and
                    // leaves the dialog open.
                    if (eex.ErrorCode == ChoiceListOutOfBoundsErrorCode)
                    {
                        // Button2 (Cancel) is the default button. Choosing Cancel returns with
                        // DialogResult unset, so the user can change the table or fields.
                        if (DialogResult.Cancel ==
                            EclipseMessageBox.ShowWarning(string.Format(Resources.Msg_ChoiceListExceeded, eex.Message),
                                MessageBoxButtons.OKCancel, MessageBoxDefaultButton.Button2))
                        {
                            return;
                        }

                        // The user accepted the larger list, so the fill is repeated with the same
                        // field choice as above but without the count argument.
                        if (string.IsNullOrEmpty(_dataSource.ActiveTable.DescriptionField)
                            || _dataSource.ActiveTable.DescriptionField.Equals(_dataSource.ActiveTable.IndexField))
                        {
                            DataObjectController.Instance().FillDataSource(_dataSource,
                                                                           _dataSource.ActiveTableName,
                                                                           _dataSource.ActiveTable.IndexField);
                        }
                        else
                        {
                            DataObjectController.Instance().FillDataSource(_dataSource,
                                                                           _dataSource.ActiveTableName,
                                                                           _dataSource.ActiveTable.IndexField,
                                                                           _dataSource.ActiveTable.DescriptionField);
                        }
                    }
                    else
                    {
                        throw;
                    }
                }

                // The IndexField is only updated after the fill has succeeded. The controller's
                // compacted form of the data source is what gets stored.
                _indexField.DataSource = _doController.CompactDataSource(_dataSource);
            }
            catch (Exception ex)
            {
                EclipseMessageBox.ShowError(this, ex.Message);
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
                return;
            }
            finally
            {
                Cursor = preCursor;
            }

            // This is reached only when no exception and no cancelled warning came before. Setting
            // DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }


        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region [Private Methods]
        /// <summary>
        /// Checks the conditions in order and reports only the first one that fails. A child
        /// control reports Enabled as false while its parent group is disabled. So the table check
        /// also catches a data source that was never connected or was reset by btnChangeDS_Click.
        /// </summary>
        private bool ValidateInputs()
        {
            string tips = "";
            if (_dsn == null)
            {
                tips = Resources.Error_LackOfDataSource;
                ecomboOdbcDataSource.Focus();
            }
            else if (!ecomboTable.Enabled)
            {
                tips = Resources.Error_InvalidDataSource;
                ecomboOdbcDataSource.Focus();
            }
            else if (!ecomboLookupField.Enabled)
            {
                // Builds the field name for the message from the label text. It trims ':' from
                // both ends and removes one character at the index of '&' found in the untrimmed
                // text.
                tips = string.Format(Resources.Error_LackOfField,
                                     lblLookupField.Text.Trim(':').Remove(lblLookupField.Text.IndexOf('&'), 1)); ;
            }
            if (!string.IsNullOrEmpty(tips))
            {
                EclipseMessageBox.ShowError(tips);
                return false;
            }
            return true;
        }

        private void Localize()
        {
            // The title, field label and group caption are replaced at run time with choice-list
            // wording from Resources.
            Text = Resources.LookupSetup_ChoiceList_Title;
            lblLookupField.Text = Resources.LookupSetup_ChoiceListField;
            groupLookupInformation.Text = Resources.LookupSetup_ChoiceListInformation;
        }

        private void InitData()
        {
            BindDsnCollection();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            try
            {
                // The workgroup box is enabled only for Access DSNs, so the path is checked only
                // in that case. An empty path is allowed, but a non-empty path must name an
                // existing file.
                if (txtWorkgroupFile.Enabled)
                {
                    txtWorkgroupFile.Text = txtWorkgroupFile.Text.Trim();
                    if ((string.Empty != txtWorkgroupFile.Text)
                        && (!System.IO.File.Exists(txtWorkgroupFile.Text)))
                    {
                        EclipseMessageBox.ShowMessage((new FileNotFoundException()).Message,
                                         MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        txtWorkgroupFile.Focus();
                        return;
                    }
                }

                // Checks the combo value directly rather than _dsn, and stops with a warning when
                // no DSN is chosen.
                if (ecomboOdbcDataSource.EditValue == null
                    || string.Empty == ecomboOdbcDataSource.EditValue.ToString())
                {
                    EclipseMessageBox.ShowMessage(Resources.Error_LackOfDataSource,
                                     MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    ecomboOdbcDataSource.Focus();
                    return;
                }

                // A new data source is built on each Connect, so nothing from an earlier
                // connection is kept.
                _dataSource = new Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data.DataSourceObject(DataSourceType.Odbc);

                // The connection is given "dsn" every time. "uid" and "pwd" are added only when
                // their boxes are not empty. The same keys are read back in LoadSetting.
                _dataSource.Connection.AddProperty("dsn", ecomboOdbcDataSource.EditValue.ToString());
                if (!string.IsNullOrEmpty(txtUserName.Text))
                {
                    _dataSource.Connection.AddProperty("uid", txtUserName.Text);
                }

                if (!string.IsNullOrEmpty(txtPassword.Text))
                {
                    _dataSource.Connection.AddProperty("pwd", txtPassword.Text);
                }

                //for access(97,2000,xp), when connect data source, need add userinfo in connection.
                if (_dsn.DsnDriverType == DsnDriverType.MicrosoftAccess)
                {
                    // The "systemdb" property is added only for Access DSNs, and only when a
                    // workgroup path was entered.
                    if (!string.IsNullOrEmpty(txtWorkgroupFile.Text))
                    {
                        _dataSource.Connection.AddProperty("systemdb", txtWorkgroupFile.Text.Trim());
                    }
                }

                // When the schema can't be generated, the lookup group keeps its current enabled
                // state and nothing is bound.
                if (_doController.GenerateSchema(_dataSource, false))
                {
                    // A DSN with no tables gets a warning, and the lookup group is not enabled.
                    if (_dataSource.TableCount == 0)
                    {
                        EclipseMessageBox.ShowMessage(string.Format(Resources.DsnHasNoTables, _dsn.DsnName),
                                         MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        ecomboOdbcDataSource.Focus();
                        return;
                    }
                    SetEnable(groupLookupInformation, true);
                    BindTableCollection();
                }
            }
            catch (Exception ex)
            {
                EclipseMessageBox.ShowError(this, ex.Message);
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }
        }
        /// <summary>
        /// Function to bind into the Data Source Table control
        /// </summary>     
        private void BindTableCollection()
        {
            // Clears any old table names before binding.
            if (ecomboTable.Properties.Items.Count > 0)
            {
                ecomboTable.Properties.Items.Clear();
                ecomboTable.SelectedIndex = -1;
            }

            // With no data source the method returns at once. The combo keeps its earlier Enabled
            // state and the field combos are not rebuilt.
            if (_dataSource == null)
            {
                return;
            }

            if (_dataSource.TableCount > 0)
            {
                // When no table is active yet, the first table by position becomes the active one,
                // so that ActiveTable can be read below.
                if (string.IsNullOrEmpty(_dataSource.ActiveTableName))
                {
                    _dataSource.ActiveTableName = _dataSource.GetTable(0).Name;
                }

                // Names are added in sorted key order, not schema order. For example, tables
                // "Orders" and "Customers" appear as Customers, Orders.
                SortedList<string, TableObject> list = _dataSource.Tables.ToSortedList();
                foreach (string item in list.Keys)
                {
                    _ = ecomboTable.Properties.Items.Add(item);
                }

                // Selects the active table by name. A saved setting therefore reopens on its own
                // table.
                ecomboTable.EditValue = _dataSource.ActiveTable.Name;
            }
            else
            {
                EclipseMessageBox.ShowMessage(string.Format(Resources.DsnHasNoTables, _dsn.DsnName),
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }

            // The fields are rebuilt here whether or not any tables were found. With none, the
            // field combos end up empty and disabled.
            BindFieldCollection();

            // The combo is enabled only when at least one table was listed. ValidateInputs relies
            // on this.
            ecomboTable.Enabled = ecomboTable.Properties.Items.Count > 0;
            ecomboTable.Invalidate();
        }
        /// <summary>
        /// Function to bind into the Data Source LookupField and DescriptionField  control
        /// </summary>   
        private void BindFieldCollection()
        {
            // Both field combos are emptied first, so that fields from an earlier table don't
            // remain.
            if (ecomboLookupField.Properties.Items.Count > 0)
            {
                ecomboLookupField.Properties.Items.Clear();
                ecomboLookupField.SelectedIndex = -1;
            }

            if (ecomboDescriptionField.Properties.Items.Count > 0)
            {
                ecomboDescriptionField.Properties.Items.Clear();
                ecomboDescriptionField.SelectedIndex = -1;
            }

            // Fields are listed only when there is an active table that has at least one field.
            // Otherwise both combos stay empty and are disabled below.
            if (_dataSource != null
                && _dataSource.TableCount > 0
                && _dataSource.ActiveTable != null
                && _dataSource.ActiveTable.Fields.Count > 0)
            {
                foreach (string item in _dataSource.ActiveTable.Fields)
                {
                    ecomboLookupField.Properties.Items.Add(item);
                    ecomboDescriptionField.Properties.Items.Add(item);
                }

                //LookupField
                if (!string.IsNullOrEmpty(_dataSource.ActiveTable.IndexField))
                {
                    // Restores the saved lookup field. Without one, the first field is selected.
                    ecomboLookupField.SelectedItem = _dataSource.ActiveTable.IndexField;
                }
                else
                {
                    ecomboLookupField.SelectedIndex = 0;
                }

                //DescriptionField
                _ = ecomboDescriptionField.Properties.Items.Insert(0, Resources.LookupSetup_NoneItem);
                // The "none" entry inserted at index 0 shifts every real field up by one. Index 0
                // therefore means no description field, and
                // ecomboDescriptionField_EditValueChanged relies on that.
                if (!string.IsNullOrEmpty(_dataSource.ActiveTable.DescriptionField))
                {
                    ecomboDescriptionField.SelectedItem = _dataSource.ActiveTable.DescriptionField;
                }
                else
                {
                    ecomboDescriptionField.SelectedIndex = 0;
                }
            }

            // The description combo follows the lookup combo's state, because both hold the same
            // field list.
            ecomboLookupField.Enabled = ecomboLookupField.Properties.Items.Count > 0;
            ecomboDescriptionField.Enabled = ecomboLookupField.Enabled;
        }

        public void BindDsnCollection()
        {

            // Rebuilds the DSN list from DsnCollection. Clearing first keeps a refresh from adding
            // duplicates.
            if (ecomboOdbcDataSource.Properties.Items.Count > 0)
            {
                ecomboOdbcDataSource.Properties.Items.Clear();
                ecomboOdbcDataSource.SelectedIndex = -1;
            }
            foreach (DatabaseLookup42.Entities.Odbc.Dsn dsn in DsnCollection)
            {
                _ = ecomboOdbcDataSource.Properties.Items.Add(dsn);
            }
            // Always selects the first DSN. Outside _init this change runs btnChangeDS_Click
            // through the EditValueChanged handler.
            ecomboOdbcDataSource.SelectedIndex = 0;
        }


        /// <summary>
        /// Browse the WorkgroupFile
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">EventArgs.</param>
        private void btnBrowseWorkgroupFile_Click(object sender, EventArgs e)
        {
            // Only copies the chosen path into the text box. That edit goes through the same
            // EditValueChanged handler as the credential boxes.
            if (openFileDialogSelectWorkgroupFile.ShowDialog() == DialogResult.OK)
            {
                txtWorkgroupFile.Text = openFileDialogSelectWorkgroupFile.FileName;
            }
        }

        private void ecomboTable_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Table changes are ignored until a data source exists.
                if (_dataSource == null)
                {
                    return;
                }

                // While restoring, the saved ActiveTableName is kept rather than replaced with the
                // combo text. After that, the combo value becomes the active table, or empty when
                // nothing is selected.
                if (!_init)
                {
                    _dataSource.ActiveTableName = ecomboTable.EditValue != null
                                                      ? ecomboTable.EditValue.ToString()
                                                      : string.Empty;
                }

                if (!string.IsNullOrEmpty(_dataSource.ActiveTableName))
                {
                    // Loads the columns of the newly active table before the field combos are
                    // rebuilt from ActiveTable.Fields.
                    _doController.GenerateTableSchema(_dataSource, _dataSource.ActiveTable, false);
                }

                BindFieldCollection();
            }
            catch (Exception ex)
            {
                EclipseMessageBox.ShowError(this, ex.Message);
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }
        }


        private void ecomboOdbcDataSource_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Outside restore, choosing another DSN drops the current connection and disables
                // the lookup group, so the user has to press Connect again.
                if (!_init)
                {
                    btnChangeDS_Click(sender, e);
                }
                _dsn = (Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc.Dsn)ecomboOdbcDataSource.EditValue;

                //for access database
                txtWorkgroupFile.Enabled = _dsn != null
                                            && _dsn.DsnDriverType == DatabaseLookup42.Entities.Odbc.DsnDriverType.MicrosoftAccess;
                btnBrowseWorkgroupFile.Enabled = _dsn != null
                                                    && _dsn.DsnDriverType == DatabaseLookup42.Entities.Odbc.DsnDriverType.MicrosoftAccess;
            }
            catch (Exception ex)
            {
                EclipseMessageBox.ShowError(this, ex.Message);
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }
        }

        /// <summary>
        /// Validate the setting information
        /// </summary>
        /// <returns>If the validation is ok, return true;else, return false</returns>
        private bool ValidateInformation()
        {
            // Returns true only when there is a data source with an active table and a non-empty
            // index field.
            if (_dataSource != null
                && _dataSource.ActiveTable != null
                && !string.IsNullOrEmpty(_dataSource.ActiveTable.IndexField))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Load the exist setting
        /// </summary>
        /// <param name="indexField">Setting.</param>
        private void LoadSetting(IndexField indexField)
        {
            try
            {
                // Suppresses the change handlers while saved values are pushed into the controls.
                // It is cleared on each early return and after the catch.
                _init = true;

                // Works on a clone, so edits made in the dialog reach the IndexField only through
                // btnOK_Click.
                if (indexField.DataSource != null)
                {
                    _dataSource = indexField.DataSource.Clone();
                }
                // No saved data source means a new setting. The user must pick a DSN and press
                // Connect before the lookup group is enabled.
                if (_dataSource == null)
                {
                    //New
                    SetEnable(groupLookupInformation, false);
                    _init = false;
                    return;
                }
                DatabaseLookup42.Entities.Odbc.Dsn dsn;
                if (_dataSource.Connection != null)
                {

                    try
                    {
                        using (DatabaseLookup42.Entities.Odbc.DsnProvider provider =
                               new DatabaseLookup42.Entities.Odbc.DsnProvider())
                        {
                            // Finds the saved DSN by the "dsn" connection property. A
                            // DsnNotFoundException leaves dsn null, and the combo then keeps the
                            // first DSN chosen by BindDsnCollection.
                            dsn = provider.GetByName(_dataSource.Connection.GetProperty("dsn"));
                        }
                    }
                    catch (DatabaseLookup42.Common.Exceptions.DsnNotFoundException)
                    {
                        dsn = null;
                    }

                    if (dsn != null)
                    {
                        ecomboOdbcDataSource.SelectedItem = dsn;

                        //for access database
                        if (dsn.DsnDriverType == DatabaseLookup42.Entities.Odbc.DsnDriverType.MicrosoftAccess)
                        {
                            // The workgroup path is restored only for Access DSNs. The user name
                            // and password are restored for any DSN that is found.
                            txtWorkgroupFile.Text = _dataSource.Connection.GetProperty("systemdb");
                        }

                        txtUserName.Text = _dataSource.Connection.GetProperty("uid");
                        txtPassword.Text = _dataSource.Connection.GetProperty("pwd");
                    };
                }

                //Check connection
                if (!_doController.CheckConnection(_dataSource.Connection, false))
                {
                    SetEnable(groupLookupInformation, false);
                    _init = false;
                    return;
                }

                // Expands the stored data source before its tables are bound, then enables the
                // lookup group so the saved table and fields are shown.
                _dataSource = _doController.ExpandDataSource(_dataSource);
                SetEnable(groupLookupInformation, true);
                BindTableCollection();
            }
            catch (Exception ex)
            {
                EclipseMessageBox.ShowError(ex.Message);
                LogManager.GetInstance().Log(this, ex, LogLevel2.Error);
            }

            _init = false;
        }

        /// <summary>
        /// Set the group control enable fro dis-enable
        /// </summary>
        /// <param name="group">Subject group.</param>
        /// <param name="enabled">Enable.</param>
        public void SetEnable(DevExpress.XtraEditors.GroupControl group, bool enabled)
        {
            group.Enabled = enabled;
        }

        private void btnChangeDS_Click(object sender, EventArgs e)
        {
            // Drops the connection and empties all three lookup combos. Disabling the group also
            // makes ValidateInputs reject OK until the next successful Connect.
            _dataSource = null;

            if (ecomboTable.Properties.Items.Count > 0)
            {
                ecomboTable.Properties.Items.Clear();
                ecomboTable.SelectedIndex = -1;
            }
            if (ecomboLookupField.Properties.Items.Count > 0)
            {
                ecomboLookupField.Properties.Items.Clear();
                ecomboLookupField.SelectedIndex = -1;
            }
            if (ecomboDescriptionField.Properties.Items.Count > 0)
            {
                ecomboDescriptionField.Properties.Items.Clear();
                ecomboDescriptionField.SelectedIndex = -1;
            }

            SetEnable(groupLookupInformation, false);
        }

        private void ecomboLookupField_EditValueChanged(object sender, EventArgs e)
        {
            // Writes the chosen lookup field into the active table, or null when nothing is
            // selected. This is skipped during restore and when there is no active table.
            if (!_init && _dataSource != null && _dataSource.ActiveTable != null)
            {
                if (ecomboLookupField.EditValue != null)
                {
                    _dataSource.ActiveTable.IndexField = ecomboLookupField.EditValue.ToString();
                }
                else
                {
                    _dataSource.ActiveTable.IndexField = null;
                }
            }
        }

        private void ecomboDescriptionField_EditValueChanged(object sender, EventArgs e)
        {
            if (!_init && _dataSource != null && _dataSource.ActiveTable != null)
            {
                // Index 0 is the "none" entry, so only a selection above 0 is stored. Anything
                // else clears DescriptionField.
                if (ecomboDescriptionField.EditValue != null && ecomboDescriptionField.SelectedIndex > 0)
                {
                    _dataSource.ActiveTable.DescriptionField = ecomboDescriptionField.EditValue.ToString();
                }
                else
                {
                    _dataSource.ActiveTable.DescriptionField = null;
                }
            }
        }

        /// <summary>
        /// This handler is shared by the user name, password and workgroup file boxes. Outside
        /// restore, any edit to them discards the current connection.
        /// </summary>
        private void txtUserName_EditValueChanged(object sender, EventArgs e)
        {
            if (!_init)
            {
                btnChangeDS_Click(sender, e);
            }
        }

        #endregion
    }
}
