namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseStorage.Metadata;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;

    /// <summary>
    /// Index setup: the open job's index fields, their settings and zones.
    /// </summary>
    public partial class JobsManager
    {
        #region Events

        /// <summary>
        /// Raised when the open job's validation scripts were added or removed.
        /// </summary>
        public event EventHandler ValidationScriptsChanged;

        /// <summary>
        /// Raised when the zonal OCR settings are to be set up.
        /// </summary>
        public event EventHandler<OCRSetupFormEventArgs> OcrSetupStarted;

        #endregion

        #region Properties

        /// <summary>
        /// The open job's index field whose values are looked up in a database; null when none.
        /// </summary>
        public IndexField DBLookupField
        {
            get { return m_CurrentJob == null ? null : m_CurrentJob.DbLookupIndexField; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// True when an index field can be added: a job is open.
        /// </summary>
        public bool NewIndexFieldAllowed()
        {
            return m_CurrentJob != null;
        }

        /// <summary>
        /// Refuses a label that is empty or that another field of the open job has.
        /// </summary>
        public void ValidateIndexField(string label)
        {
            CheckCurrentJob();
            if (string.IsNullOrEmpty(label))
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_INVALID_NAME, label);
            }
            if (Array.Exists(m_CurrentJob.IndexFields, field => field != CurrentIndexField && string.Equals(field.Label, label, StringComparison.OrdinalIgnoreCase)))
            {
                throw ExceptionFactory.CreateException(JobExceptionEnum.JOB_EXC_INDEX_FIELD_EXISTS, label);
            }
        }

        /// <summary>
        /// Removes the current index field; the field after it, else the one before, becomes
        /// current.
        /// </summary>
        public void DeleteCurrentIndexField()
        {
            IndexField field = CurrentIndexField;
            if (field == null)
            {
                return;
            }
            int position = CurrentIndexFieldPosition;
            m_CurrentJob.RemoveIndexField(field);
            IndexField[] fields = m_CurrentJob.IndexFields;
            m_CurrentJob.CurrentIndexField = fields.Length == 0 ? null : fields[Math.Min(position, fields.Length - 1)];
            Raise(IndexFieldsListChanged);
            Raise(CurrentIndexFieldChanged);
            Raise(CurrentIndexFieldSettingsChanged, new IndexFieldSettingChangedEventArgs(IndexFieldSettingChangedType.ImageArea));
        }

        /// <summary>
        /// Makes the index field at the given position current; its settings are the current
        /// field's settings now.
        /// </summary>
        public void SetCurrentIndexFieldPosition(int position)
        {
            CheckCurrentJob();
            IndexField[] fields = m_CurrentJob.IndexFields;
            if (position >= 0 && position < fields.Length)
            {
                SetCurrentIndexField(fields[position].Id);
                Raise(CurrentIndexFieldSettingsChanged, new IndexFieldSettingChangedEventArgs(IndexFieldSettingChangedType.ImageArea));
            }
        }

        /// <summary>
        /// Moves the current index field to the given position.
        /// </summary>
        public void MoveCurrentIndexFieldTo(int position)
        {
            if (CurrentIndexField != null && position != CurrentIndexFieldPosition)
            {
                m_CurrentJob.MoveIndexField(CurrentIndexField, position);
                Raise(IndexFieldsListChanged);
            }
        }

        /// <summary>
        /// Sets whether the document's title shows the current index field's value.
        /// </summary>
        public void SetCurrentIndexFieldShowInDocTitle(bool showInDocTitle)
        {
            ChangeCurrentIndexField(field => field.ShowInDocTitle = showInDocTitle, IndexFieldSettingChangedType.Other);
        }

        /// <summary>
        /// Sets whether the current index field's value is keyed.
        /// </summary>
        public void SetCurrentIndexFieldReadOnly(bool readOnly)
        {
            ChangeCurrentIndexField(field => field.ReadOnly = readOnly, IndexFieldSettingChangedType.Other);
        }

        /// <summary>
        /// Sets whether a document needs a value for the current index field.
        /// </summary>
        public void SetCurrentIndexFieldRequired(bool required)
        {
            ChangeCurrentIndexField(field => field.Required = required, IndexFieldSettingChangedType.Other);
        }

        /// <summary>
        /// Sets whether the current index field takes the value of the document before.
        /// </summary>
        public void SetCurrentIndexFieldSticky(bool sticky)
        {
            ChangeCurrentIndexField(field => field.Sticky = sticky, IndexFieldSettingChangedType.Other);
        }

        /// <summary>
        /// Sets the fewest characters a value of the current index field has.
        /// </summary>
        public void SetCurrentIndexFieldMinimumLength(int minimumLength)
        {
            ChangeCurrentIndexField(field => field.MinimumLength = Math.Max(0, minimumLength), IndexFieldSettingChangedType.Other);
        }

        /// <summary>
        /// Sets the page the current index field's value is read from.
        /// </summary>
        public void SetCurrentIndexFieldOnPage(int onPage)
        {
            ChangeCurrentIndexField(field => field.OnPage = Math.Max(1, onPage), IndexFieldSettingChangedType.OnPage);
        }

        /// <summary>
        /// Sets the kind of the current index field.
        /// </summary>
        public void SetCurrentIndexFieldType(IndexFieldInfo.Type type)
        {
            ChangeCurrentIndexField(field => field.FieldType = type, IndexFieldSettingChangedType.Other);
        }

        /// <summary>
        /// Sets the current index field's format, and its maximum length to the format's length; a
        /// format with a piece in braces that is no date or time is refused, and so is one shorter
        /// than the field's minimum length.
        /// </summary>
        public void SetCurrentIndexFieldFormat(string format)
        {
            if (!FormatString.IsValid(format))
            {
                throw ExceptionFactory.CreateException(IndexFieldErrors.FormatIsInvalid, format);
            }
            int length = FormatString.GetLength(format);
            if (CurrentIndexField != null && length > 0 && length < CurrentIndexField.MinimumLength)
            {
                throw ExceptionFactory.CreateException(IndexFieldErrors.MatchCriteriaIsInvalid, format, CurrentIndexField.MinimumLength);
            }
            ChangeCurrentIndexField(field => { field.Format = format; field.MaximumLength = length; }, IndexFieldSettingChangedType.Other);
        }

        /// <summary>
        /// Sets the current index field's default value; a choice list field refuses a value that
        /// is not one of its choices.
        /// </summary>
        public void SetCurrentIndexFieldDefault(string defaultValue)
        {
            IndexField current = CurrentIndexField;
            if (current != null && current.FieldType == IndexFieldInfo.Type.ChoiceList && !string.IsNullOrEmpty(defaultValue))
            {
                try
                {
                    current.ValidateValue(defaultValue);
                }
                catch (EclipseCommonException)
                {
                    throw ExceptionFactory.CreateException(IndexFieldErrors.DefaultValueIsInvalid, defaultValue);
                }
            }
            ChangeCurrentIndexField(field => field.Default = defaultValue, IndexFieldSettingChangedType.Other);
        }

        /// <summary>
        /// Drops a default value without tags that the kind of field does not take: a check
        /// field's that is not True or False, a number field's that is no number.
        /// </summary>
        public void SetCurrentIndexFieldDefaultValueMask(IndexFieldInfo.Type type)
        {
            IndexField current = CurrentIndexField;
            if (current == null || current.FieldType != type || current.Default.Length == 0 || current.Default.Contains("{"))
            {
                return;
            }
            bool bValue;
            decimal dValue;
            if ((type == IndexFieldInfo.Type.Check && !bool.TryParse(current.Default, out bValue))
                || (type == IndexFieldInfo.Type.Decimal && !decimal.TryParse(current.Default, NumberStyles.Number, CultureInfo.CurrentCulture, out dValue)))
            {
                ChangeCurrentIndexField(field => field.Default = string.Empty, IndexFieldSettingChangedType.Other);
            }
        }

        /// <summary>
        /// Sets the current index field's choice list, one "value;description" line per choice;
        /// null empties it.
        /// </summary>
        public void SetCurrentIndexFieldAvailableValues(string[] values)
        {
            ChangeCurrentIndexField(field =>
            {
                field.AvailableValues.Clear();
                field.AvailableValues.AddRange(values ?? new string[0]);
            }, IndexFieldSettingChangedType.Other);
        }

        /// <summary>
        /// Drops the rows read from the look-up field's table, so that they are read again.
        /// </summary>
        public void RefreshDatabaseLookupIndexFieldDataSource()
        {
            if (m_CurrentJob != null)
            {
                m_CurrentJob.ClearDBIndexFieldCachedDataTable();
            }
        }

        /// <summary>
        /// Reads again the choices of the choice list fields whose choices come from a table.
        /// </summary>
        public void UpdateAllChoiceListIndexFieldAvailableValues()
        {
            if (m_CurrentJob == null)
            {
                return;
            }
            foreach (IndexField field in m_CurrentJob.IndexFields)
            {
                if (field.FieldType == IndexFieldInfo.Type.ChoiceList && field.ChoiceListDbLookUp && field.DataSource != null && field.DataSource.ActiveTable != null)
                {
                    field.RefreshDataSource();
                    string[] fields = string.IsNullOrEmpty(field.DataSource.ActiveTable.DescriptionField)
                        ? new[] { field.DataSource.ActiveTable.IndexField }
                        : new[] { field.DataSource.ActiveTable.IndexField, field.DataSource.ActiveTable.DescriptionField };
                    List<string> values = new List<string>(DataHelper.ParseFromDataTableToString(field.DataSource.ActiveTable.Data, fields)
                        .Trim().Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries));
                    values.Sort();
                    field.AvailableValues.Clear();
                    field.AvailableValues.AddRange(values);
                }
            }
        }

        /// <summary>
        /// True when the current index field, or the current document's value of it, has a zone.
        /// </summary>
        public bool CanRemoveZone()
        {
            return CurrentIndexField != null && (!CurrentIndexField.Zone.IsEmpty
                || (CurrentDocument != null && !CurrentDocument.GetIndexValueData(CurrentIndexField.Id).Zone.IsEmpty));
        }

        /// <summary>
        /// True when the index field of the given id has a zone; for Guid.Empty, when any field
        /// of the open job has one.
        /// </summary>
        public bool HasMemorizedZone(Guid indexFieldId)
        {
            return m_CurrentJob != null && Array.Exists(m_CurrentJob.IndexFields, field => (indexFieldId == Guid.Empty || field.Id == indexFieldId) && !field.Zone.IsEmpty);
        }

        /// <summary>
        /// Removes the current index field's zone, and the current document's own zone for it.
        /// </summary>
        public void RemoveCurrentIndexFieldZone()
        {
            ChangeCurrentIndexField(field =>
            {
                field.Zone = Rectangle.Empty;
                if (CurrentDocument != null)
                {
                    CurrentDocument.GetIndexValueData(field.Id).Zone = Rectangle.Empty;
                }
            }, IndexFieldSettingChangedType.ImageArea);
        }

        /// <summary>
        /// Sets whether the job keeps the zones drawn; in indexing the job is written at once.
        /// </summary>
        public void UpdateOCRSettingsMemorizeZones(bool memorizeZones, bool indexing)
        {
            ZonalOCRSettings settings = GetZonalOCRSetting(false);
            settings.MemorizeZones = memorizeZones;
            SaveOCRSettings(settings, false, indexing);
        }

        /// <summary>
        /// Sets whether pages are matched against the job's zones.
        /// </summary>
        public void UpdateOCRSettingsTemplateMode(bool templateZones)
        {
            ZonalOCRSettings settings = GetZonalOCRSetting(false);
            settings.TemplateZones = templateZones;
            SaveOCRSettings(settings, false, false);
        }

        /// <summary>
        /// Has the zonal OCR settings set up: the current index field's (callFromMiniToolbar) or
        /// the job's.
        /// </summary>
        public void RaiseOCRSetupForm(bool callFromMiniToolbar)
        {
            Raise(OcrSetupStarted, new OCRSetupFormEventArgs(callFromMiniToolbar));
        }

        /// <summary>
        /// The current page was turned: its zones are read again.
        /// </summary>
        public void OnOcrRotatedPage()
        {
            UpdateCurrentDocumentZones(CurrentPageNumber);
        }

        private void ChangeCurrentIndexField(Action<IndexField> change, IndexFieldSettingChangedType changedType)
        {
            IndexField field = CurrentIndexField;
            if (field != null)
            {
                string settings = GetIndexFieldSettings(field);
                change(field);
                if (GetIndexFieldSettings(field) != settings)
                {
                    m_CurrentJob.IsModified = true;
                }
                Raise(CurrentIndexFieldSettingsChanged, new IndexFieldSettingChangedEventArgs(changedType));
            }
        }

        /// <summary>
        /// The index field's settings as the job's file keeps them.
        /// </summary>
        private static string GetIndexFieldSettings(IndexField field)
        {
            using (StreamReader reader = new StreamReader(TextSerializer.WriteStream("IndexField", field)))
            {
                return reader.ReadToEnd();
            }
        }

        #endregion
    }
}
