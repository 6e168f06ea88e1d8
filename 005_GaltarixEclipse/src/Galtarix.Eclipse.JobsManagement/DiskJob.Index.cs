namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Globalization;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseStorage.Metadata;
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
        /// too short (134) or too long (135), not a number for a decimal field (131), not True
        /// or False for a check field (138), not in the choice list (136). A value refused only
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
