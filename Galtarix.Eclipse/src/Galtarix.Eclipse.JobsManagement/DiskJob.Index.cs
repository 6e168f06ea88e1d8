namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Globalization;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseStorage.Metadata;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The rules the index values of a job's documents keep.
    /// </summary>
    public partial class DiskJob
    {
        private readonly DefaultIndexValue m_DefaultIndexValue = new DefaultIndexValue();

        /// <summary>
        /// What the default values of the job's index fields stand for.
        /// </summary>
        public DefaultIndexValue DefaultIndexValue
        {
            get { return m_DefaultIndexValue; }
        }

        /// <summary>
        /// The index field whose values are looked up in a database; null when none is.
        /// </summary>
        public IndexField DbLookupIndexField
        {
            get { return m_IndexFields.Find(indexField => indexField.IsDBLookup); }
        }

        /// <summary>
        /// The user interface language the formats and default values of the fields are written
        /// in; empty when not known.
        /// </summary>
        public string Language
        {
            get { return m_strLanguage; }
            set { m_strLanguage = value ?? string.Empty; }
        }

        /// <summary>
        /// Position of the current index field in the job's fields; -1 for none.
        /// </summary>
        public int CurrentIndexFieldPosition
        {
            get { return m_IndexFields.IndexOf(m_CurrentIndexField); }
        }

        /// <summary>
        /// The settings the exporters keep for the job's export.
        /// </summary>
        public ReleaseScriptData CurrentReleaseScriptData
        {
            get { return m_Profile.ReleaseScriptData; }
        }

        /// <summary>
        /// Removes an index field.
        /// </summary>
        internal void RemoveIndexField(IndexField indexField)
        {
            m_IndexFields.Remove(indexField);
            m_bModified = true;
        }

        /// <summary>
        /// Moves an index field to the given position.
        /// </summary>
        internal void MoveIndexField(IndexField indexField, int position)
        {
            m_IndexFields.Remove(indexField);
            m_IndexFields.Insert(Math.Max(0, Math.Min(position, m_IndexFields.Count)), indexField);
            m_bModified = true;
        }

        /// <summary>
        /// Position of the index field of the given label; -1 when the job has none.
        /// </summary>
        public int GetIndexFieldIndex(string label)
        {
            return m_IndexFields.FindIndex(field => field.Label == label);
        }

        /// <summary>
        /// Drops the rows read from the look-up field's table.
        /// </summary>
        public void ClearDBIndexFieldCachedDataTable()
        {
            IndexField field = DbLookupIndexField;
            if (field != null)
            {
                field.ClearCachedDataTable();
            }
        }

        /// <summary>
        /// Refuses a value that the index field does not take: a required field left empty (130),
        /// too short (134) or too long (135), not in the field's format (143), not a number for a
        /// decimal field (131), not True or False for a check field (138), not in the choice list
        /// (136). A value refused only
        /// for spaces at its start or end is refused for them (132).
        /// </summary>
        public void ValidateValue(Guid indexFieldId, string value)
        {
            IndexField field = GetIndexField(indexFieldId);
            if (field == null)
            {
                return;
            }
            value = value ?? string.Empty;
            try
            {
                CheckValue(field, value);
            }
            catch (EclipseCommonException)
            {
                if (value.Trim() == value || !IsValid(field, value.Trim()))
                {
                    throw;
                }
                throw ExceptionFactory.CreateException(IndexFieldErrors.INDEX_FIELD_VALUE_NEEDS_TRIM, value);
            }
        }

        private bool IsValid(IndexField field, string value)
        {
            try
            {
                CheckValue(field, value);
                return true;
            }
            catch (EclipseCommonException)
            {
                return false;
            }
        }

        private void CheckValue(IndexField field, string value)
        {
            if (value.Trim().Length == 0)
            {
                if (field.Required)
                {
                    throw ExceptionFactory.CreateException(IndexFieldErrors.INDEX_FIELD_VALUE_REQUIRED);
                }
                return;
            }
            if (field.MinimumLength > 0 && value.Length < field.MinimumLength)
            {
                throw ExceptionFactory.CreateException(IndexFieldErrors.INDEX_FIELD_VALUE_TOO_SHORT, field.MinimumLength);
            }
            if (field.MaximumLength > 0 && value.Length > field.MaximumLength)
            {
                throw ExceptionFactory.CreateException(IndexFieldErrors.INDEX_FIELD_VALUE_TOO_LONG, field.MaximumLength);
            }
            if (field.FormatEnabled && !FormatString.IsMatch(field.Format, value))
            {
                throw ExceptionFactory.CreateException(IndexFieldErrors.INDEX_FIELD_VALUE_NOT_IN_FORMAT, value, field.Format);
            }
            decimal number;
            bool check;
            switch (field.FieldType)
            {
                case IndexFieldInfo.Type.Decimal:
                    if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
                    {
                        throw ExceptionFactory.CreateException(IndexFieldErrors.INDEX_FIELD_VALUE_NOT_A_NUMBER, value);
                    }
                    break;
                case IndexFieldInfo.Type.Check:
                    if (!bool.TryParse(value, out check))
                    {
                        throw ExceptionFactory.CreateException(IndexFieldErrors.INDEX_FIELD_VALUE_NOT_A_CHECK, value);
                    }
                    break;
                case IndexFieldInfo.Type.ChoiceList:
                    if (field.AvailableValues.Count > 0 && !field.AvailableValues.Exists(choice => IsChoice(choice, value)))
                    {
                        throw ExceptionFactory.CreateException(IndexFieldErrors.INDEX_FIELD_VALUE_NOT_IN_CHOICE_LIST, value);
                    }
                    break;
            }
        }

        private bool IsChoice(string choice, string value)
        {
            string choiceValue;
            string description;
            m_DefaultIndexValue.ExtractChoiceListValue(choice, out choiceValue, out description);
            return choiceValue == value;
        }
    }
}
