/*
 * Configures a database lookup for an IndexField with DevExpress controls: the user picks an ODBC
 * DSN, enters optional credentials and, for Access DSNs, a workgroup file, then connects to read
 * the schema and chooses a table, a lookup field, an optional description field and how much of
 * the table to load. On Load, Localize, InitData and LoadSetting run in that order; LoadSetting
 * restores an existing setting while _init is true, so the edit-value handlers do not reset state
 * as controls are filled. Connect builds a fresh _dataSource, and the table and field combos write
 * their choices into it. Any later change to the DSN, credentials or workgroup file discards it.
 * OK validates, may warn about a large row count, and stores a compacted copy on _indexField.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Galtarix.Eclipse.EclipseTools;
using Galtarix.VRS.UI.Common.DatabaseLookup;
using Galtarix.VRS.UI.Common.DatabaseLookup.Common.Exceptions;
using Galtarix.VRS.UI.Common.DatabaseLookup.Data.Query;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc;
using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;
using Galtarix.VRS.UI.Common.Tools;
using Galtarix.Eclipse.JobsManagement;
using DevExpress.XtraEditors;
using Galtarix.Eclipse.GeneralUI;

namespace Galtarix.Eclipse.GeneralUI.Dialog_boxes
{
	public class DatabaseLookupSetupDialog : FormBase
	{
		/// <summary>
		/// Designer container, disposed in Dispose when it was created.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private LabelControl lblOdbcDataSource;
		private LabelControl lblTable;
		private LabelControl lblLookupField;
		private ComboBoxEdit ecomboOdbcDataSource;
		private ComboBoxEdit ecomboTable;
		private ComboBoxEdit ecomboLookupField;
		private SimpleButton btnCancel;
		private SimpleButton btnOK;
		private SimpleButton btnRefresh;
		/// <summary>
		/// DSN currently selected in ecomboOdbcDataSource, set by its EditValueChanged handler;
		/// null means no DSN, which ValidateInputs rejects.
		/// </summary>
		private Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc.Dsn _dsn;
		private DataCollection<Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc.Dsn> _dsnCollection;
		/// <summary>
		/// Lazily fetched DSN list, cached until btnRefresh_Click sets _dsnCollection to null; the
		/// provider is disposed as soon as the list has been read.
		/// </summary>
		private DataCollection<Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc.Dsn> DsnCollection
		{
			get
			{
				if (_dsnCollection == null)
				{
					using (DsnProvider dsnProvider = DsnProvider.Instance())
					{
						_dsnCollection = dsnProvider.GetDsnList();
					}
				}
				return _dsnCollection;
			}
		}

		/// <summary>
		/// the index field that this form belongs
		/// </summary>
		private Galtarix.Eclipse.JobsManagement.IndexField _indexField;
		/// <summary>
		/// the temporily store for datasource, will save to _indexField.datasource when validation is all passed
		/// </summary>
		private Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data.DataSourceObject _dataSource;

        /// <summary>
        /// True only while LoadSetting fills the controls; the edit-value handlers check it so that
        /// programmatic selections neither discard _dataSource nor overwrite its stored table and
        /// field choices.
        /// </summary>
        private bool _init = false;

        private LabelControl lblDescriptionField;
        private ComboBoxEdit ecomboDescriptionField;
        private TextEdit txtPassword;
        private TextEdit txtUserName;
        private LabelControl lblPassword;
        private LabelControl lblUserName;
        private GroupControl groupDataSourceInformation;
        private GroupControl groupLookupInformation;
        private LabelControl lblWorkgroupFile;
        private TextEdit txtWorkgroupFile;
        private SimpleButton btnBrowseWorkgroupFile;
        private SimpleButton btnConnect;
        private OpenFileDialog openFileDialogSelectWorkgroupFile;
        /// <summary>
        /// Controller from Instance(); the IndexField constructor subscribes to its ConnectFailed
        /// event, Load sets Owner and FormClosed undoes both.
        /// </summary>
        private DataObjectController _doController = DataObjectController.Instance();
        private GroupControl groupLoadTableTypes;
        private CheckEdit checkEditLoadMatchingRowsOnly;
        private CheckEdit checkEditLoadEntireTable;
        /// <summary>
        /// A new array on each call; its order gives the index meaning used throughout: 0 loads the
        /// entire table, 1 loads matching rows only.
        /// </summary>
        public DevExpress.XtraEditors.CheckEdit[] RadioButtons
        {
            get
            {
                return new DevExpress.XtraEditors.CheckEdit[] { this.checkEditLoadEntireTable, this.checkEditLoadMatchingRowsOnly };
            }
        }
        public int LoadTableTypesRadioGroupSelectedIndex
        {
            get
            {
                // Returns the index of the first checked box, or -1 when neither is checked.
                for (int i = 0; i < this.RadioButtons.Length; i++)
                {
                    if (this.RadioButtons[i].Checked)
                        return i;
                }
                return -1;
            }
            set
            {
                // Does nothing when the value is unchanged or outside -1..Length-1; otherwise
                // unchecks the current box and checks the new one, e.g. moving from 0 to 1
                // unchecks entire-table and checks matching-rows.
                int selectedIndex = this.LoadTableTypesRadioGroupSelectedIndex;
                if (selectedIndex == value)
                    return;
                if (value < -1 || value >= this.RadioButtons.Length)
                    return;
                if (selectedIndex != -1)
                    this.RadioButtons[selectedIndex].Checked = false;
                if (value != -1)
                    this.RadioButtons[value].Checked = true;
            }
        }

        /// <summary>
        /// Row-count threshold for the entire-table warning in btnOK_Click: a count of 12000
        /// exceeds it and prompts the user, while 10000 does not.
        /// </summary>
        private const int MaximumItemAllowed = 10000;

		#region Constructors
		public DatabaseLookupSetupDialog()
		{
			// Only builds the controls; the IndexField overload also sets the target field and
			// hooks connection failures.
			InitializeComponent();
		}

		/// <summary>
		/// Initialize the LookupSetupForm with a index field passed the parameters
		/// </summary>
		/// <param name="indexField">this form belongs to specified index field</param>
		public DatabaseLookupSetupDialog(Galtarix.Eclipse.JobsManagement.IndexField indexField) : this()
		{
			_indexField = indexField;
			// A new delegate for the same instance and method compares equal, so the removal in
			// FormClosed detaches this handler.
			this._doController.ConnectFailed += new System.EventHandler(DBConnectionFailed);
		}

		private void DBConnectionFailed(object sender, System.EventArgs e)
		{
			// A connection failure reported by the controller resets the dialog as if the DSN had
			// changed, which forces a new Connect.
			btnChangeDS_Click(sender, e);
		}

		#endregion Constructors

        #region Event

        private void DatabaseLookupSetupDialog_Load(object sender, EventArgs e)
        {
            // Owner is set before anything can make the controller report a failure.
            // BindDsnCollection runs before LoadSetting, so the DSN combo already has items when
            // the stored DSN is reselected.
            _doController.Owner = this;
            Localize();
            InitData();
            LoadSetting(_indexField);
        }
        private void DatabaseLookupSetupDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Unsubscribes from the shared controller so it no longer calls into this closed form.
            this._doController.ConnectFailed -= new System.EventHandler(this.DBConnectionFailed);
            _doController.Owner = null;
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            try
            {
				// Clearing the cache makes DsnCollection query the provider again. _dsn is saved
				// first because rebinding selects item 0, and that selection overwrites _dsn
				// through the EditValueChanged handler.
				_dsnCollection = null;
				Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc.Dsn dsn = _dsn;
				BindDsnCollection();
				if(dsn != null && this.ecomboOdbcDataSource.Properties.Items.Count > 0)
				{
					// Reselecting the earlier DSN depends on the combo matching the saved object
					// against the items of the new list. Because _init is false, the selection
					// also discards any connected data source.
					this.ecomboOdbcDataSource.SelectedItem = dsn;
				}
            }
			catch (Exception ex)
			{
				EclipseMessageBox.ShowError(this, ex.Message);
				LogManager.GetInstance().Log(this, ex, LogLevel2.ERROR);
			}
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!ValidateInputs())
                return;
            Cursor cursorTemp = Cursor;
            try
            {
                Cursor = Cursors.WaitCursor;
                // Index 1 maps to MatchingEntriesOnly; 0 and -1 both map to EntireTable.
                _indexField.LoadType = LoadTableTypesRadioGroupSelectedIndex == 1 ? LoadTableType.MatchingEntriesOnly : LoadTableType.EntireTable;
                if (LoadTableTypesRadioGroupSelectedIndex == 0)
                {
                    // The row count is checked only when a table and a connection exist; otherwise
                    // the setting is stored without a warning.
                    if (_dataSource != null
                            && !string.IsNullOrEmpty(_dataSource.ActiveTableName)
                            && _dataSource.Connection != null)
                    {
                        // Counts rows over the active table's index field with a query builder
                        // chosen for this data source, then runs it through the connection's
                        // string form.
                        QueryBuilder builder = DataHelper.CreateQueryBuilder(_dataSource);
                        string query = builder.BuildSelectCountQuery(_dataSource.ActiveTableName
                                , _dataSource.ActiveTable.IndexField);
                        int itemQty = Convert.ToInt32(OdbcHelper.ExecuteScalar(_dataSource.Connection.ToString()
                                , CommandType.Text, query));
                        // Cancel is the default button. Choosing it sets DialogResult to None and
                        // returns, so the dialog stays open and nothing is written to _indexField.
                        if (itemQty > MaximumItemAllowed
                                && System.Windows.Forms.DialogResult.Cancel == Galtarix.VRS.UI.Common.Tools.EclipseMessageBox.ShowWarning(
                                        string.Format(Properties.Resources.Msg_DatabaseLookupExceeded, itemQty),
                                        MessageBoxButtons.OKCancel,
                                        MessageBoxDefaultButton.Button2))
                        {
                            this.DialogResult = System.Windows.Forms.DialogResult.None;
                            return;
                        }
                    }
                    // With the entire table selected, the stored data source is refreshed at once;
                    // the matching-rows branch below clears the cached table instead.
                    _indexField.DataSource = _doController.CompactDataSource(_dataSource);
                    _indexField.CreateDefaultValueOdbc();
                    _indexField.RefreshDataSource();
                }
                else
                {
                    _indexField.DataSource = _doController.CompactDataSource(_dataSource);
                    _indexField.CreateDefaultValueOdbc();
                    _indexField.ClearCachedDataTable();
                }
                // Forces a collection after the index field's data source has been replaced.
                JobsManager.RunGC();
            }
            catch (Exception ex)
            {
                EclipseMessageBox.ShowError(this, ex.Message);
                LogManager.GetInstance().Log(this, ex, LogLevel2.ERROR);
                // Any failure while saving keeps the dialog open after the error is shown and
                // logged.
                this.DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            finally
            {
                // Restores the cursor on every path, including the early returns inside try.
                Cursor = cursorTemp;
            }
            // Reached only when saving succeeded and the user did not cancel the row-count
            // warning.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }
        #endregion Event

        #region Init UI
        /// <summary>
        /// Checks run in order and only the first failure is reported. A disabled table combo means
        /// Connect has not produced any tables, and a disabled lookup combo means the active table
        /// has no fields.
        /// </summary>
        private bool ValidateInputs()
        {
            string errorMessage = "";
            if (_dsn == null)
            {
                errorMessage = Properties.Resources.Error_LackOfDataSource;
                ecomboOdbcDataSource.Focus();
            }
            else if (!ecomboTable.Enabled)
            {
                errorMessage = Properties.Resources.Error_InvalidDataSource;
                ecomboOdbcDataSource.Focus();
            }
            else if (!ecomboLookupField.Enabled)
            {
                // Builds the field name from the label: "&Lookup Field:" loses its colon to become
                // "&Lookup Field", then the '&' at index 0 is removed, giving "Lookup Field".
                errorMessage = string.Format(Properties.Resources.Error_LackOfField, this.lblLookupField.Text.Trim(':').Remove(this.lblLookupField.Text.IndexOf('&'), 1));
            }

            if (!string.IsNullOrEmpty(errorMessage))
            {
                EclipseMessageBox.ShowError(errorMessage);
                return false;
            }
            return true;
		}

		/// <summary>
		/// Localize strings in the dialog box
		/// </summary>
		private void Localize()
		{
			// Only these three texts come from Properties.Resources; the other captions are
			// applied from the designer resources.
			this.Text = Properties.Resources.LookupSetup_DB_Title;

			this.lblLookupField.Text = Properties.Resources.LookupSetup_LookupField;

            this.groupLookupInformation.Text = Properties.Resources.LookupSetup_LookupInformation;
		}

		/// <summary>
		/// initial lookup setup form UI according to the indexfield passed from indexfield property dialog
		/// </summary>
		private void InitData()
		{
			//bind Dsn collection to select control
			BindDsnCollection();
		}

		/// <summary>
		/// establish connection to the database
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnConnect_Click(object sender, EventArgs e)
		{
			try
			{
				// The workgroup box is enabled only for Access DSNs; an empty path is allowed, but
				// a path to a missing file stops the connect.
				if (this.txtWorkgroupFile.Enabled)
				{
					this.txtWorkgroupFile.Text = this.txtWorkgroupFile.Text.Trim();
					if (String.Empty != this.txtWorkgroupFile.Text
						&& !File.Exists(this.txtWorkgroupFile.Text))
					{
						// Uses the default message text of a FileNotFoundException as the warning.
						EclipseMessageBox.ShowMessage(new FileNotFoundException().Message,
							 MessageBoxButtons.OK,
							 MessageBoxIcon.Warning,
							 MessageBoxDefaultButton.Button1);
						this.txtWorkgroupFile.Focus();
						return;
					}
				}
				// Rejects a missing or empty DSN selection.
				if(ecomboOdbcDataSource.EditValue == null || String.Empty == ecomboOdbcDataSource.EditValue.ToString())
				{
					EclipseMessageBox.ShowMessage(Properties.Resources.Error_LackOfDataSource,
							 MessageBoxButtons.OK,
							 MessageBoxIcon.Warning,
							 MessageBoxDefaultButton.Button1);
					ecomboOdbcDataSource.Focus();
					return;
				}
                LoadTableType loadtableType = LoadTableTypesRadioGroupSelectedIndex == 1 ? LoadTableType.MatchingEntriesOnly : LoadTableType.EntireTable;
                // Every connect replaces any earlier data source. Connection properties use the
                // keys dsn, uid, pwd and systemdb, and an empty user name or password is left out.
                _dataSource = new DataSourceObject(DataSourceType.Database);

				_dataSource.Connection.AddProperty("dsn", ecomboOdbcDataSource.EditValue.ToString());

				if (!string.IsNullOrEmpty(txtUserName.Text))
				{
					_dataSource.Connection.AddProperty("uid", txtUserName.Text);
				}
				if (!string.IsNullOrEmpty(txtPassword.Text))
				{
                    _dataSource.Connection.AddProperty("pwd", txtPassword.Text);
				}
                // systemdb is added only for Access DSNs that have a workgroup path.
                if (_dsn.DsnDriverType == DsnDriverType.Access && !String.IsNullOrEmpty(txtWorkgroupFile.Text))
				{
					_dataSource.Connection.AddProperty("systemdb", txtWorkgroupFile.Text.Trim());
				}

                // When schema generation fails, the lookup group keeps its current state and no
                // tables are bound.
                if (_doController.GenerateSchema(_dataSource, false))
				{
					// A DSN with no tables is reported and the lookup group stays disabled, so
					// ValidateInputs will reject OK.
					if (_dataSource.TableCount == 0)
					{
						EclipseMessageBox.ShowMessage(string.Format(Properties.Resources.DsnHasNoTables, _dsn.DsnName),
							MessageBoxButtons.OK,
							MessageBoxIcon.Warning,
							MessageBoxDefaultButton.Button1);
						ecomboOdbcDataSource.Focus();
						return;
					}
					//enable lookup setting control group
					SetEnable(groupLookupInformation, true);

					BindTableCollection();
				}
			}
			catch (Exception ex)
			{
                EclipseMessageBox.ShowError(this, ex.Message);
				LogManager.GetInstance().Log(this, ex, LogLevel2.ERROR);
			}
		}

		//bind table collection to the table select control
		private void BindTableCollection()
		{
			//clear and reinit table select control
			if (ecomboTable.Properties.Items.Count > 0)
			{
				// Clears the old table list before adding new items, so a reconnect does not mix
				// tables from two DSNs.
				ecomboTable.Properties.Items.Clear();
				ecomboTable.SelectedIndex = -1;
			}

			if (_dataSource == null)
			{
				// Returns before Enabled is recomputed, so the combo keeps its previous enabled
				// state.
				return;
			}
			if (_dataSource.TableCount > 0)
			{
                //add table to the control
                if (String.IsNullOrEmpty(_dataSource.ActiveTableName))
                    _dataSource.ActiveTableName = _dataSource.GetTable(0).Name;
                // The table names come back ordered by SortedList's key order, so the combo lists
                // them sorted; ActiveTableName has already defaulted to table 0 when it was empty.
                SortedList<string, TableObject> tableCollection = _dataSource.Tables.ToSortedList();
				foreach (String tableName in tableCollection.Keys)
				{
					ecomboTable.Properties.Items.Add(tableName);
				}
				// Setting EditValue raises ecomboTable_EditValueChanged, which regenerates the
				// table schema and binds the fields. During LoadSetting, that handler keeps the
				// stored ActiveTableName.
				ecomboTable.EditValue = _dataSource.ActiveTable.Name;
			}
			else
			{
                EclipseMessageBox.ShowMessage(string.Format(Properties.Resources.DsnHasNoTables, _dsn.DsnName),
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation,
					MessageBoxDefaultButton.Button1);
			}

			//bind fields collection to the control
			BindFieldCollection();

			// ValidateInputs relies on this Enabled state to tell whether any tables were bound.
			ecomboTable.Enabled = ecomboTable.Properties.Items.Count > 0;
			ecomboTable.Invalidate();
		}

		private void BindFieldCollection()
		{
			//initial lookup field control
			if (ecomboLookupField.Properties.Items.Count > 0)
			{
                // Both field combos are cleared before rebinding so they list only the active
                // table's fields.
                ecomboLookupField.Properties.Items.Clear();
                ecomboLookupField.SelectedIndex = -1;
			}
			//initial description field control
			if (ecomboDescriptionField.Properties.Items.Count > 0)
			{
				ecomboDescriptionField.Properties.Items.Clear();
                ecomboDescriptionField.SelectedIndex = -1;
			}
			
			// Both combos get the same field names; with no active table or no fields, both stay
			// empty and end up disabled.
			if (_dataSource != null && _dataSource.TableCount > 0 && _dataSource.ActiveTable != null
				&& _dataSource.ActiveTable.Fields.Count > 0)
			{
				foreach (string fieldName in _dataSource.ActiveTable.Fields)
				{
					ecomboLookupField.Properties.Items.Add(fieldName);
					ecomboDescriptionField.Properties.Items.Add(fieldName);
				}
			
				if(!string.IsNullOrEmpty(_dataSource.ActiveTable.IndexField))
				{
					// Selecting an item raises ecomboLookupField_EditValueChanged, which writes
					// IndexField back unless _init is set.
					ecomboLookupField.SelectedItem = _dataSource.ActiveTable.IndexField;
				}
				else
				{
					// Falls back to the first field; outside _init, that field then becomes the
					// active table's IndexField.
					ecomboLookupField.SelectedIndex = 0;
				}

				//initial description field control
				ecomboDescriptionField.Properties.Items.Insert(0, Properties.Resources.LookupSetup_NoneItem);
				// The "none" entry inserted at index 0 is why the description handler treats
				// SelectedIndex 0 as no description field.
				if(!string.IsNullOrEmpty(_dataSource.ActiveTable.DescriptionField))
				{
					ecomboDescriptionField.SelectedItem = _dataSource.ActiveTable.DescriptionField;
				}
				else
				{
					ecomboDescriptionField.SelectedIndex = 0;
				}
			}

			// The description combo follows the lookup combo, since both hold the same list.
			ecomboLookupField.Enabled = ecomboLookupField.Properties.Items.Count > 0;
			ecomboDescriptionField.Enabled = ecomboLookupField.Enabled;
		}

		/// <summary>
		/// bind Dsn collection to dsn select control
		/// </summary>
		public void BindDsnCollection()
		{
			//clear and reinit dsn select control
			if (ecomboOdbcDataSource.Properties.Items.Count > 0)
			{
                // Clears the combo so repeated calls do not duplicate DSNs.
                ecomboOdbcDataSource.Properties.Items.Clear();
				ecomboOdbcDataSource.SelectedIndex = -1;
			}			
			// Items are the Dsn objects themselves, which is why the EditValueChanged handler can
			// cast EditValue to Dsn.
			foreach (Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc.Dsn dsnItem in DsnCollection)
			{
				ecomboOdbcDataSource.Properties.Items.Add(dsnItem);
			}
			// Selecting the first DSN raises ecomboOdbcDataSource_EditValueChanged; outside _init,
			// this discards any connected data source.
			ecomboOdbcDataSource.SelectedIndex = 0;
		}

		/// <summary>
		/// brows the workgroup file(mdb) path
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void btnBrowseWorkgroupFile_Click(object sender, EventArgs e)
		{
			// Only an OK result changes the workgroup path; that text change in turn resets the
			// connection.
			if (openFileDialogSelectWorkgroupFile.ShowDialog() == DialogResult.OK)
			{
				txtWorkgroupFile.Text = openFileDialogSelectWorkgroupFile.FileName;
			}
		}

		/// <summary>
		/// update autostamp UI panel when table select control selected item changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ecomboTable_EditValueChanged(object sender, EventArgs e)
		{
			try
			{
                // Before Connect, or after the data source has been discarded, table changes are
                // ignored.
                if (_dataSource == null) return;
                // While LoadSetting binds tables, the stored ActiveTableName is kept; otherwise
                // the combo's selection becomes the active table, or an empty name when nothing is
                // selected.
                if (!_init)
                {
                    if (ecomboTable.EditValue != null)
                        _dataSource.ActiveTableName = ecomboTable.EditValue.ToString();
                    else
                        _dataSource.ActiveTableName = String.Empty;
                }

                if (!string.IsNullOrEmpty(_dataSource.ActiveTableName))
				{
                    // Reads the selected table's schema before its fields are bound, so the field
                    // combos list that table's columns.
                    _doController.GenerateTableSchema(_dataSource, _dataSource.ActiveTable, false);
				}
                BindFieldCollection();
            }
			catch (Exception ex)
			{
				EclipseMessageBox.ShowError(this, ex.Message);
				LogManager.GetInstance().Log(this, ex, LogLevel2.ERROR);
			}
		}

		/// <summary>
		/// update dsn setting UI panel when ecomboOdbcDataSource control selected item changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ecomboOdbcDataSource_EditValueChanged(object sender, EventArgs e)
		{
			try
			{
                // Outside _init, every DSN change discards the connected data source and disables
                // the lookup group until Connect is pressed again.
                if (!_init)
                {
                    btnChangeDS_Click(sender, e);
                }
                _dsn = (Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc.Dsn)ecomboOdbcDataSource.EditValue;
                // The workgroup box and browse button are enabled only for Access DSNs, and are
                // disabled when no DSN is selected.
                txtWorkgroupFile.Enabled = _dsn != null ? _dsn.DsnDriverType == DsnDriverType.Access : false;
                btnBrowseWorkgroupFile.Enabled = _dsn != null ? _dsn.DsnDriverType == DsnDriverType.Access : false;
            }
			catch (Exception ex)
			{
				EclipseMessageBox.ShowError(this, ex.Message);
				LogManager.GetInstance().Log(this, ex, LogLevel2.ERROR);
			}			
		}

		#endregion Init UI

		/// <summary>
		/// validate the current lookup setting is able to used to save
		/// </summary>
		/// <returns>true indicated validate passed, otherwise false</returns>
		private bool ValidateInformation()
		{
            // Succeeds only when a data source with an active table that has a non-empty
            // IndexField exists.
            if (_dataSource != null && _dataSource.ActiveTable != null
                && !string.IsNullOrEmpty(_dataSource.ActiveTable.IndexField))
                return true;
            return false;
		}


        #region Load And Save
        /// <summary>
        /// load lookup setting to UI
        /// </summary>
        /// <param name="indexField">load lookup setting from this indexfield</param>
        private void LoadSetting(Galtarix.Eclipse.JobsManagement.IndexField indexField)
        {
            try
            {
                // Raised before any control is changed so the handlers leave _dataSource and its
                // choices alone; it is cleared on every exit path.
                _init = true;
                if (indexField.DataSource != null)
                    _dataSource = indexField.DataSource.Clone();
                // MatchingEntriesOnly selects box 1; every other load type selects box 0.
                LoadTableTypesRadioGroupSelectedIndex = indexField.LoadType == LoadTableType.MatchingEntriesOnly ? 1 : 0;
                if (_dataSource == null)
                {
                    //disable lookup setting control
                    SetEnable(groupLookupInformation, false);
                    _init = false;
                    return;
                }
                // Looks up the stored DSN by its "dsn" property. An unknown name is treated as no
                // match, so the combo keeps the first DSN chosen by InitData.
                if (_dataSource.Connection != null)
                {
                    Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Odbc.Dsn dsnTemp = null;
                    try
                    {
                        using (DsnProvider dsnProvider = new DsnProvider())
                        {
                            dsnTemp = dsnProvider.GetByName(_dataSource.Connection.GetProperty("dsn"));
                        }
                    }
                    catch (DsnNotFoundException)
                    {
                        dsnTemp = null;
                    }
                    if (dsnTemp != null)
                    {
                        // Under _init, this selection updates _dsn and the workgroup controls
                        // without discarding the cloned data source.
                        ecomboOdbcDataSource.SelectedItem = dsnTemp;

                        if (dsnTemp.DsnDriverType == DsnDriverType.Access)
                        {
                            txtWorkgroupFile.Text = _dataSource.Connection.GetProperty("systemdb");
                        }
                        // These text changes raise txtUserName_EditValueChanged, which _init keeps
                        // from resetting the data source.
                        txtUserName.Text = _dataSource.Connection.GetProperty("uid");
                        txtPassword.Text = _dataSource.Connection.GetProperty("pwd");

                    }
                }

                // If the stored connection cannot be opened, the lookup group is disabled and
                // Connect stays available for a new attempt.
                if (!_doController.CheckConnection(_dataSource.Connection, false))
                {
                    SetEnable(groupLookupInformation, false);
                    _init = false;
                    return;
                }

                // Replaces the data source with its expanded form before tables are bound from it.
                _dataSource = _doController.ExpandDataSource(_dataSource);

                SetEnable(groupLookupInformation, true);

                BindTableCollection();
            }
            catch (Exception ex)
            {
                EclipseMessageBox.ShowError(ex.Message);
                LogManager.GetInstance().Log(this, ex, LogLevel2.ERROR);
            }
            // Cleared after the catch, so the handlers resume normal behaviour even after an
            // exception.
            _init = false;
        }



        public void SetEnable(GroupControl group, bool enabled)
        {
            // The lookup group and Connect are always opposite: an enabled lookup group means a
            // connection exists, and Connect is disabled.
            group.Enabled = enabled;
            this.btnConnect.Enabled = !enabled;
        }
        #endregion Load And Save


        private void btnChangeDS_Click(object sender, EventArgs e)
        {
            // Discards the connected data source and empties the table and field combos. This is
            // the common reset for DSN changes, credential or workgroup edits and connection
            // failures.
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
            //initial description field control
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
            // selected; under _init the stored IndexField is kept.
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
                // Index 0 is the "none" entry, so it and an empty selection both store null.
                if (ecomboDescriptionField.EditValue != null && ecomboDescriptionField.SelectedIndex > 0)
                {
                    this._dataSource.ActiveTable.DescriptionField = ecomboDescriptionField.EditValue.ToString();
                }
                else
                {
                    this._dataSource.ActiveTable.DescriptionField = null;
                }
            }
        }

        private void txtUserName_EditValueChanged(object sender, EventArgs e)
        {
            // Wired to the user name, password and workgroup file boxes; any edit outside _init
            // forces a new Connect.
            if (!_init)
            {
                btnChangeDS_Click(sender, e);
            }
        }
        private void checkEditLoadMatchingRowsOnly_CheckedChanged(object sender, EventArgs e)
        {
            // Each box sets the other to the opposite value, so checking one unchecks the other.
            checkEditLoadEntireTable.Checked = !checkEditLoadMatchingRowsOnly.Checked;
        }

        private void checkEditLoadEntireTable_CheckedChanged(object sender, EventArgs e)
        {
            checkEditLoadMatchingRowsOnly.Checked = !checkEditLoadEntireTable.Checked;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when called from Dispose() rather than a
            // finalizer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Designer layout. Note the wiring: the user name, password and workgroup text boxes all
        /// share txtUserName_EditValueChanged. btnCancel carries DialogResult.Cancel, and
        /// AcceptButton is btnOK, whose own DialogResult is set in btnOK_Click.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DatabaseLookupSetupDialog));
            this.lblOdbcDataSource = new DevExpress.XtraEditors.LabelControl();
            this.lblTable = new DevExpress.XtraEditors.LabelControl();
            this.lblLookupField = new DevExpress.XtraEditors.LabelControl();
            this.ecomboOdbcDataSource = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ecomboTable = new DevExpress.XtraEditors.ComboBoxEdit();
            this.ecomboLookupField = new DevExpress.XtraEditors.ComboBoxEdit();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new DevExpress.XtraEditors.SimpleButton();
            this.groupLookupInformation = new DevExpress.XtraEditors.GroupControl();
            this.groupLoadTableTypes = new DevExpress.XtraEditors.GroupControl();
            this.checkEditLoadMatchingRowsOnly = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditLoadEntireTable = new DevExpress.XtraEditors.CheckEdit();
            this.lblDescriptionField = new DevExpress.XtraEditors.LabelControl();
            this.ecomboDescriptionField = new DevExpress.XtraEditors.ComboBoxEdit();
            this.groupDataSourceInformation = new DevExpress.XtraEditors.GroupControl();
            this.lblWorkgroupFile = new DevExpress.XtraEditors.LabelControl();
            this.lblPassword = new DevExpress.XtraEditors.LabelControl();
            this.txtWorkgroupFile = new DevExpress.XtraEditors.TextEdit();
            this.txtPassword = new Galtarix.VRS.UI.Common.Tools.CustomTextEdit();
            this.txtUserName = new DevExpress.XtraEditors.TextEdit();
            this.lblUserName = new DevExpress.XtraEditors.LabelControl();
            this.btnBrowseWorkgroupFile = new DevExpress.XtraEditors.SimpleButton();
            this.btnConnect = new DevExpress.XtraEditors.SimpleButton();
            this.openFileDialogSelectWorkgroupFile = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboOdbcDataSource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboTable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboLookupField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLookupInformation)).BeginInit();
            this.groupLookupInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupLoadTableTypes)).BeginInit();
            this.groupLoadTableTypes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLoadMatchingRowsOnly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLoadEntireTable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboDescriptionField.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDataSourceInformation)).BeginInit();
            this.groupDataSourceInformation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkgroupFile.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblOdbcDataSource
            // 
            resources.ApplyResources(this.lblOdbcDataSource, "lblOdbcDataSource");
            this.lblOdbcDataSource.Name = "lblOdbcDataSource";
            // 
            // lblTable
            // 
            resources.ApplyResources(this.lblTable, "lblTable");
            this.lblTable.Name = "lblTable";
            // 
            // lblLookupField
            // 
            resources.ApplyResources(this.lblLookupField, "lblLookupField");
            this.lblLookupField.Name = "lblLookupField";
            // 
            // ecomboOdbcDataSource
            // 
            resources.ApplyResources(this.ecomboOdbcDataSource, "ecomboOdbcDataSource");
            this.ecomboOdbcDataSource.Name = "ecomboOdbcDataSource";
            this.ecomboOdbcDataSource.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ecomboOdbcDataSource.Properties.Buttons"))))});
            this.ecomboOdbcDataSource.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ecomboOdbcDataSource.Tag = "dsn";
            this.ecomboOdbcDataSource.EditValueChanged += new System.EventHandler(this.ecomboOdbcDataSource_EditValueChanged);
            // 
            // ecomboTable
            // 
            resources.ApplyResources(this.ecomboTable, "ecomboTable");
            this.ecomboTable.Name = "ecomboTable";
            this.ecomboTable.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ecomboTable.Properties.Buttons"))))});
            this.ecomboTable.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ecomboTable.EditValueChanged += new System.EventHandler(this.ecomboTable_EditValueChanged);
            // 
            // ecomboLookupField
            // 
            resources.ApplyResources(this.ecomboLookupField, "ecomboLookupField");
            this.ecomboLookupField.Name = "ecomboLookupField";
            this.ecomboLookupField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ecomboLookupField.Properties.Buttons"))))});
            this.ecomboLookupField.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ecomboLookupField.EditValueChanged += new System.EventHandler(this.ecomboLookupField_EditValueChanged);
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
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // groupLookupInformation
            // 
            resources.ApplyResources(this.groupLookupInformation, "groupLookupInformation");
            this.groupLookupInformation.Controls.Add(this.groupLoadTableTypes);
            this.groupLookupInformation.Controls.Add(this.lblDescriptionField);
            this.groupLookupInformation.Controls.Add(this.ecomboLookupField);
            this.groupLookupInformation.Controls.Add(this.lblTable);
            this.groupLookupInformation.Controls.Add(this.ecomboDescriptionField);
            this.groupLookupInformation.Controls.Add(this.ecomboTable);
            this.groupLookupInformation.Controls.Add(this.lblLookupField);
            this.groupLookupInformation.Name = "groupLookupInformation";
            // 
            // groupLoadTableTypes
            // 
            this.groupLoadTableTypes.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.groupLoadTableTypes.Controls.Add(this.checkEditLoadMatchingRowsOnly);
            this.groupLoadTableTypes.Controls.Add(this.checkEditLoadEntireTable);
            resources.ApplyResources(this.groupLoadTableTypes, "groupLoadTableTypes");
            this.groupLoadTableTypes.Name = "groupLoadTableTypes";
            this.groupLoadTableTypes.ShowCaption = false;
            // 
            // checkEditLoadMatchingRowsOnly
            // 
            resources.ApplyResources(this.checkEditLoadMatchingRowsOnly, "checkEditLoadMatchingRowsOnly");
            this.checkEditLoadMatchingRowsOnly.Name = "checkEditLoadMatchingRowsOnly";
            this.checkEditLoadMatchingRowsOnly.Properties.Appearance.Options.UseTextOptions = true;
            this.checkEditLoadMatchingRowsOnly.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.checkEditLoadMatchingRowsOnly.Properties.Caption = resources.GetString("checkEditLoadMatchingRowsOnly.Properties.Caption");
            this.checkEditLoadMatchingRowsOnly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditLoadMatchingRowsOnly.Properties.RadioGroupIndex = 1;
            this.checkEditLoadMatchingRowsOnly.TabStop = false;
            this.checkEditLoadMatchingRowsOnly.CheckedChanged += new System.EventHandler(this.checkEditLoadMatchingRowsOnly_CheckedChanged);
            // 
            // checkEditLoadEntireTable
            // 
            resources.ApplyResources(this.checkEditLoadEntireTable, "checkEditLoadEntireTable");
            this.checkEditLoadEntireTable.Name = "checkEditLoadEntireTable";
            this.checkEditLoadEntireTable.Properties.Appearance.Options.UseTextOptions = true;
            this.checkEditLoadEntireTable.Properties.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.checkEditLoadEntireTable.Properties.Caption = resources.GetString("checkEditLoadEntireTable.Properties.Caption");
            this.checkEditLoadEntireTable.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.checkEditLoadEntireTable.Properties.RadioGroupIndex = 0;
            this.checkEditLoadEntireTable.TabStop = false;
            this.checkEditLoadEntireTable.CheckedChanged += new System.EventHandler(this.checkEditLoadEntireTable_CheckedChanged);
            // 
            // lblDescriptionField
            // 
            resources.ApplyResources(this.lblDescriptionField, "lblDescriptionField");
            this.lblDescriptionField.Name = "lblDescriptionField";
            // 
            // ecomboDescriptionField
            // 
            resources.ApplyResources(this.ecomboDescriptionField, "ecomboDescriptionField");
            this.ecomboDescriptionField.Name = "ecomboDescriptionField";
            this.ecomboDescriptionField.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("ecomboDescriptionField.Properties.Buttons"))))});
            this.ecomboDescriptionField.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.ecomboDescriptionField.EditValueChanged += new System.EventHandler(this.ecomboDescriptionField_EditValueChanged);
            // 
            // groupDataSourceInformation
            // 
            this.groupDataSourceInformation.Controls.Add(this.lblOdbcDataSource);
            this.groupDataSourceInformation.Controls.Add(this.lblWorkgroupFile);
            this.groupDataSourceInformation.Controls.Add(this.lblPassword);
            this.groupDataSourceInformation.Controls.Add(this.txtWorkgroupFile);
            this.groupDataSourceInformation.Controls.Add(this.txtPassword);
            this.groupDataSourceInformation.Controls.Add(this.ecomboOdbcDataSource);
            this.groupDataSourceInformation.Controls.Add(this.txtUserName);
            this.groupDataSourceInformation.Controls.Add(this.lblUserName);
            this.groupDataSourceInformation.Controls.Add(this.btnBrowseWorkgroupFile);
            this.groupDataSourceInformation.Controls.Add(this.btnConnect);
            this.groupDataSourceInformation.Controls.Add(this.btnRefresh);
            resources.ApplyResources(this.groupDataSourceInformation, "groupDataSourceInformation");
            this.groupDataSourceInformation.Name = "groupDataSourceInformation";
            // 
            // lblWorkgroupFile
            // 
            resources.ApplyResources(this.lblWorkgroupFile, "lblWorkgroupFile");
            this.lblWorkgroupFile.Name = "lblWorkgroupFile";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtWorkgroupFile
            // 
            resources.ApplyResources(this.txtWorkgroupFile, "txtWorkgroupFile");
            this.txtWorkgroupFile.Name = "txtWorkgroupFile";
            this.txtWorkgroupFile.EditValueChanged += new System.EventHandler(this.txtUserName_EditValueChanged);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            this.txtPassword.Tag = "pwd";
            this.txtPassword.EditValueChanged += new System.EventHandler(this.txtUserName_EditValueChanged);
            // 
            // txtUserName
            // 
            resources.ApplyResources(this.txtUserName, "txtUserName");
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Tag = "uid";
            this.txtUserName.EditValueChanged += new System.EventHandler(this.txtUserName_EditValueChanged);
            // 
            // lblUserName
            // 
            resources.ApplyResources(this.lblUserName, "lblUserName");
            this.lblUserName.Name = "lblUserName";
            // 
            // btnBrowseWorkgroupFile
            // 
            resources.ApplyResources(this.btnBrowseWorkgroupFile, "btnBrowseWorkgroupFile");
            this.btnBrowseWorkgroupFile.Name = "btnBrowseWorkgroupFile";
            this.btnBrowseWorkgroupFile.Click += new System.EventHandler(this.btnBrowseWorkgroupFile_Click);
            // 
            // btnConnect
            // 
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Name = "btnConnect";
            this.btnConnect.Click += new System.EventHandler(this.btnConnect_Click);
            // 
            // openFileDialogSelectWorkgroupFile
            // 
            this.openFileDialogSelectWorkgroupFile.FileName = "system.mdw";
            resources.ApplyResources(this.openFileDialogSelectWorkgroupFile, "openFileDialogSelectWorkgroupFile");
            this.openFileDialogSelectWorkgroupFile.InitialDirectory = "C:\\";
            // 
            // DatabaseLookupSetupDialog
            // 
            this.AcceptButton = this.btnOK;
            this.Appearance.Options.UseFont = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.Controls.Add(this.groupLookupInformation);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupDataSourceInformation);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DatabaseLookupSetupDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.DatabaseLookupSetupDialog_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.DatabaseLookupSetupDialog_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.ecomboOdbcDataSource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboTable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboLookupField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupLookupInformation)).EndInit();
            this.groupLookupInformation.ResumeLayout(false);
            this.groupLookupInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupLoadTableTypes)).EndInit();
            this.groupLoadTableTypes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLoadMatchingRowsOnly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditLoadEntireTable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ecomboDescriptionField.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupDataSourceInformation)).EndInit();
            this.groupDataSourceInformation.ResumeLayout(false);
            this.groupDataSourceInformation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtWorkgroupFile.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtUserName.Properties)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
