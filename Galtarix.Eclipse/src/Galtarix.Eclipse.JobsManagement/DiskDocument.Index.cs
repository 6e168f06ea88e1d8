namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.GeneralUI;
    using Galtarix.Eclipse.Properties;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Utils;
    using Galtarix.VRS.UI.Common.Tools;
    using ZXing;

    /// <summary>
    /// The index values of a document: their checking, the values of the row looked up for it,
    /// the values given by default and what indexing found wrong.
    /// </summary>
    public partial class DiskDocument
    {
        #region Fields

        private SimplifiedDictionary<string, string> m_OdbcIndexValues = new SimplifiedDictionary<string, string>();
        private DocumentInfo m_DocumentInfo = new DocumentInfo();

        #endregion

        #region Properties

        /// <summary>
        /// The index fields of the document's job.
        /// </summary>
        public IndexField[] IndexFields
        {
            get { return m_OfBatch.OfJob.IndexFields; }
        }

        /// <summary>
        /// What indexing found wrong with the document as a whole.
        /// </summary>
        public DocumentInfo DocumentInfo
        {
            get { return m_DocumentInfo; }
        }

        /// <summary>
        /// The document's title: its number, then the values of the index fields shown in the
        /// title.
        /// </summary>
        public string Title
        {
            get
            {
                IEnumerable<string> values = IndexFields.Where(indexField => indexField.ShowInDocTitle).Select(indexField => GetIndexValueData(indexField.Id).Value).Where(value => !string.IsNullOrEmpty(value));
                return string.Join(" - ", new[] { string.Format(Resources.DocumentCaption, Number) }.Concat(values));
            }
        }

        /// <summary>
        /// The row looked up for the document, column name to value; empty for none.
        /// </summary>
        public SimplifiedDictionary<string, string> OdbcIndexValues
        {
            get { return m_OdbcIndexValues; }
            set { m_OdbcIndexValues = value ?? new SimplifiedDictionary<string, string>(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The value as the document keeps it for the index field.
        /// </summary>
        public IndexValueData GetINDEXEDValueData(Guid indexFieldId)
        {
            return GetIndexValueData(indexFieldId);
        }

        /// <summary>
        /// The document's value for the index field of the given label; empty when none.
        /// </summary>
        public string GetIndexDataValue(string label)
        {
            IndexField field = Array.Find(IndexFields, item => item.Label == label);
            return field == null ? string.Empty : (GetIndexValueData(field.Id).Value ?? string.Empty);
        }

        /// <summary>
        /// How sure the reading of the value was, 0 to 100; 100 while the document has none.
        /// </summary>
        public int GetConfidenceValue(Guid indexFieldId)
        {
            IndexValueData data = m_IndexValues.Find(item => item.IndexFieldId == indexFieldId);
            return data == null ? 100 : data.Confidence;
        }

        /// <summary>
        /// True when the field's default value gives the document a value: a default without tags
        /// always, one naming columns of a looked-up row once the document has a row.
        /// </summary>
        public bool CanAutoIndex(Guid indexFieldId)
        {
            IndexField field = m_OfBatch.OfJob.GetIndexField(indexFieldId);
            return field != null && !string.IsNullOrEmpty(field.Default)
                && (!m_OfBatch.OfJob.DefaultIndexValue.HasOdbcTag(field.Default) || m_OdbcIndexValues.Count > 0);
        }

        /// <summary>
        /// The value the field's default value gives the document.
        /// </summary>
        public string GetAutoIndexValueData(Guid indexFieldId)
        {
            IndexField field = m_OfBatch.OfJob.GetIndexField(indexFieldId);
            return field == null ? string.Empty : m_OfBatch.OfJob.DefaultIndexValue.GetValue(field.Default, m_OdbcIndexValues, GetTagValues(field.Default));
        }

        /// <summary>
        /// What the tags of a default value stand for in the document: its job, batch, number and
        /// pages, the scan profile, the user and the station, the time its first page was scanned
        /// and, when the default value names them, the barcodes of its pages.
        /// </summary>
        private Dictionary<string, string> GetTagValues(string defaultValue)
        {
            DiskPage firstPage = GetFirstPage(true);
            Dictionary<string, string> values = DefaultIndexValue.GetDateTimeValues(firstPage == null ? DateTime.Now : File.GetLastWriteTime(firstPage.ImageFile));
            values[DefaultIndexValue.JobName.Tag] = m_OfBatch.OfJob.Name;
            values[DefaultIndexValue.BatchName.Tag] = m_OfBatch.Name;
            values[DefaultIndexValue.BatchProcessPath.Tag] = m_OfBatch.BatchPath;
            values[DefaultIndexValue.ScanProfile.Tag] = m_OfBatch.OfJob.Settings.AssociatedProfile;
            values[DefaultIndexValue.UserName.Tag] = Environment.UserName;
            values[DefaultIndexValue.StationID.Tag] = Environment.MachineName;
            values[DefaultIndexValue.DocumentNumber.Tag] = Number.ToString(CultureInfo.InvariantCulture);
            values[DefaultIndexValue.DocumentNumberP.Tag] = Number.ToString("D4", CultureInfo.InvariantCulture);
            values[DefaultIndexValue.PageCount.Tag] = PageCount.ToString(CultureInfo.InvariantCulture);
            values[DefaultIndexValue.PageCountP.Tag] = PageCount.ToString("D4", CultureInfo.InvariantCulture);
            if (m_OfBatch.OfJob.DefaultIndexValue.HasBarcodeTag(defaultValue))
            {
                List<Result> barcodes = ReadBarcodes();
                values[DefaultIndexValue.AllBarcodeData.Tag] = string.Join(" ", barcodes.Select(barcode => barcode.Text));
                for (int i = 0; i < barcodes.Count; i++)
                {
                    values[DefaultIndexValue.Barcode.TagOf(i + 1)] = barcodes[i].Text;
                    values[DefaultIndexValue.BarcodeType.TagOf(i + 1)] = barcodes[i].BarcodeFormat.ToString();
                }
            }
            return values;
        }

        /// <summary>
        /// The barcodes on the document's pages, page by page and from the top, of the types the
        /// scan settings read for index fields, as long as their minimum length and keeping their
        /// barcode format.
        /// </summary>
        private List<Result> ReadBarcodes()
        {
            EScanSettingsManager settings = EclipseScanManager.GetInstance().EScanSettingsManager;
            BarcodeReader reader = new BarcodeReader();
            reader.Options.TryHarder = true;
            reader.Options.PossibleFormats = DocumentSeparator.GetFormats((BarcodeTypeFlags)settings.GetValue(ScanSettingsID.BARCODE_BARCODE_TYPE_FLAGS));
            List<Result> barcodes = new List<Result>();
            foreach (DiskPage page in m_Pages.Where(page => reader.Options.PossibleFormats.Count > 0 && File.Exists(page.ImageFile)))
            {
                using (Bitmap image = new Bitmap(page.ImageFile))
                {
                    barcodes.AddRange((reader.DecodeMultiple(image) ?? new Result[0]).OrderBy(barcode => barcode.ResultPoints.Select(point => point.Y).DefaultIfEmpty().Min())
                        .Where(barcode => barcode.Text.Length >= settings.BarcodeMinLength.Value && FormatString.IsMatch(settings.BarcodeFormat.Value, barcode.Text)));
                }
            }
            return barcodes;
        }

        /// <summary>
        /// Refuses (error 137) a value of a look-up field that no row of its table holds; a table
        /// that cannot be read refuses nothing.
        /// </summary>
        public void CheckMatchingRowValue(Guid indexFieldId, string value)
        {
            IndexField field = m_OfBatch.OfJob.GetIndexField(indexFieldId);
            if (field == null || !field.IsDBLookup || string.IsNullOrEmpty(value) || IsLookedUpRow(field, value))
            {
                return;
            }
            if (DataHelper.GetExistedFieldDataTable(value, field.DataSource) == null && field.DataSource.ErrorMessage == null)
            {
                throw ExceptionFactory.CreateException(IndexFieldErrors.INDEX_FIELD_VALUE_NOT_IN_LOOKUP_TABLE, value);
            }
        }

        /// <summary>
        /// Makes the row looked up for the document the row holding the look-up field's value;
        /// none when no row holds it, which throws error 137 when asked.
        /// </summary>
        public void ValidateMatchingRowValue(Guid indexFieldId, string value, bool throwWhenMissing)
        {
            IndexField field = m_OfBatch.OfJob.GetIndexField(indexFieldId);
            if (field == null || !field.IsDBLookup || IsLookedUpRow(field, value))
            {
                return;
            }
            DataTable rows = string.IsNullOrEmpty(value) ? null : DataHelper.GetExistedFieldDataTable(value, field.DataSource);
            m_OdbcIndexValues = new SimplifiedDictionary<string, string>();
            if (rows != null)
            {
                foreach (DataColumn column in rows.Columns)
                {
                    m_OdbcIndexValues.Add(column.ColumnName, Convert.ToString(rows.Rows[0][column]));
                }
            }
            else if (throwWhenMissing && !string.IsNullOrEmpty(value))
            {
                throw ExceptionFactory.CreateException(IndexFieldErrors.INDEX_FIELD_VALUE_NOT_IN_LOOKUP_TABLE, value);
            }
        }

        /// <summary>
        /// Forgets the index field and message shown for the document as a whole.
        /// </summary>
        public void ClearInvalidIndexFieldErrorMessage()
        {
            m_DocumentInfo.ErrorMessage = null;
            m_DocumentInfo.InvalidIndexFieldId = Guid.Empty;
        }

        /// <summary>
        /// Keeps the message shown for the document as a whole and the index field it shows on.
        /// </summary>
        public void SetInvalidIndexFieldErrorMessage(Guid indexFieldId, string errorMessage)
        {
            m_DocumentInfo.ErrorMessage = errorMessage;
            m_DocumentInfo.InvalidIndexFieldId = indexFieldId;
        }

        /// <summary>
        /// Why the document's value of the field is refused; null when it is not.
        /// </summary>
        public string GetIndexErrorMessage(Guid indexFieldId)
        {
            IndexValueData data = m_IndexValues.Find(item => item.IndexFieldId == indexFieldId);
            return data == null ? null : data.ErrorMessage;
        }

        /// <summary>
        /// Keeps why the document's value of the field is refused; null or empty when it is not.
        /// </summary>
        public void SetIndexErrorMessage(Guid indexFieldId, string errorMessage)
        {
            GetOrAddIndexValueData(indexFieldId).ErrorMessage = string.IsNullOrEmpty(errorMessage) ? null : errorMessage;
        }

        /// <summary>
        /// The first index field whose value the document lacks or that is refused (only the
        /// required fields left empty with onlyRequired); Guid.Empty when there is none.
        /// </summary>
        public Guid GetFirstIndexingFailureId(bool onlyRequired)
        {
            foreach (IndexField field in IndexFields)
            {
                if (IsIndexingFailure(field, onlyRequired))
                {
                    return field.Id;
                }
            }
            return Guid.Empty;
        }

        /// <summary>
        /// True when the document's value of the field, or the value its default value gives, is
        /// refused or was refused by the validation script.
        /// </summary>
        internal bool IsIndexingFailure(IndexField field, bool onlyRequired)
        {
            IndexValueData data = GetIndexValueData(field.Id);
            string value = data.Value;
            if (string.IsNullOrEmpty(value) && CanAutoIndex(field.Id))
            {
                value = GetAutoIndexValueData(field.Id);
            }
            if (onlyRequired)
            {
                return field.Required && string.IsNullOrEmpty(value);
            }
            if (!string.IsNullOrEmpty(data.ErrorMessage))
            {
                return true;
            }
            try
            {
                m_OfBatch.OfJob.ValidateValue(field.Id, value);
                CheckMatchingRowValue(field.Id, value);
                return false;
            }
            catch (EclipseCommonException)
            {
                return true;
            }
        }

        /// <summary>
        /// Removes the zones the document's values were read from.
        /// </summary>
        public void RemoveAllIndexValueZone()
        {
            foreach (IndexValueData data in m_IndexValues)
            {
                data.Zone = System.Drawing.Rectangle.Empty;
            }
        }

        /// <summary>
        /// The first page of the document (with withImage, the first whose image file is there);
        /// null for none.
        /// </summary>
        public DiskPage GetFirstPage(bool withImage)
        {
            return m_Pages.Find(page => !withImage || File.Exists(page.ImageFile));
        }

        /// <summary>
        /// The document's value data of the field, added when it has none yet.
        /// </summary>
        internal IndexValueData GetOrAddIndexValueData(Guid indexFieldId)
        {
            IndexValueData data = m_IndexValues.Find(item => item.IndexFieldId == indexFieldId);
            if (data == null)
            {
                data = new IndexValueData(indexFieldId);
                m_IndexValues.Add(data);
            }
            return data;
        }

        private bool IsLookedUpRow(IndexField field, string value)
        {
            string column = field.DataSource.ActiveTable.IndexField;
            string lookedUpValue;
            return column != null && m_OdbcIndexValues.TryGetValue(column, out lookedUpValue) && lookedUpValue == value;
        }

        #endregion
    }
}
