namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using Galtarix.Eclipse.EclipseStorage.Metadata;
    using Galtarix.Eclipse.Properties;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.VRS.UI.Common.DatabaseLookup.Entities.Data;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// An index field of a job: the value every document of the job is indexed with, its kind and
    /// the rules its values keep. As a validation script sees it, its Name is its label and its
    /// Value the current document's value.
    /// </summary>
    public class IndexField : Galtarix.EclipseModule.IndexField, ISerialize
    {
        #region Fields

        private Guid m_Id = Guid.NewGuid();
        private string m_strLabel = string.Empty;
        private IndexFieldInfo.Type m_FieldType = IndexFieldInfo.Type.Regular;
        private bool m_bRequired;
        private bool m_bReadOnly;
        private bool m_bSticky;
        private int m_nOnPage = 1;
        private int m_nMinimumLength;
        private int m_nMaximumLength;
        private string m_strDefault = string.Empty;
        private string m_strFormat = string.Empty;
        private bool m_bShowInDocTitle;
        private bool m_bStickyEnabled = true;
        private string m_strIndexSetupBarCodeValueXText = string.Empty;
        private string m_strIndexSetupBarCodeTypeXText = string.Empty;
        private List<string> m_AvailableValues = new List<string>();
        private bool m_bChoiceListDbLookUp;
        private DataSourceObject m_DataSource;
        private LoadTableType m_LoadType = LoadTableType.EntireTable;
        private Rectangle m_Zone = Rectangle.Empty;
        private ZonalOCRSettings m_OCRSettings = new ZonalOCRSettings();
        private DiskJob m_OfJob;

        #endregion

        #region Constructors

        /// <summary>
        /// Field for reading back.
        /// </summary>
        public IndexField()
        {
        }

        /// <summary>
        /// New field with the given label.
        /// </summary>
        public IndexField(string label)
        {
            m_strLabel = label;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Identifies the field; documents keep their values by it.
        /// </summary>
        public Guid Id
        {
            get { return m_Id; }
        }

        /// <summary>
        /// The field's name, shown beside its value.
        /// </summary>
        public string Label
        {
            get { return m_strLabel; }
            set { m_strLabel = value ?? string.Empty; }
        }

        /// <summary>
        /// The field's label.
        /// </summary>
        public override string Name
        {
            get { return m_strLabel; }
        }

        /// <summary>
        /// The value the job's current document holds for the field; null when there is none.
        /// </summary>
        public override string Value
        {
            get
            {
                DiskDocument document = (m_OfJob == null || m_OfJob.CurrentBatch == null) ? null : m_OfJob.CurrentBatch.CurrentDocument;
                return document == null ? null : document.GetIndexValueData(m_Id).Value;
            }
        }

        /// <summary>
        /// The kind of the field.
        /// </summary>
        public IndexFieldInfo.Type FieldType
        {
            get { return m_FieldType; }
            set { m_FieldType = value; }
        }

        /// <summary>
        /// True when a document needs a value for the field.
        /// </summary>
        public bool Required
        {
            get { return m_bRequired; }
            set { m_bRequired = value; }
        }

        /// <summary>
        /// True when the value is not keyed; it counts only where ReadOnlyEnabled.
        /// </summary>
        public bool ReadOnly
        {
            get { return m_bReadOnly; }
            set { m_bReadOnly = value; }
        }

        /// <summary>
        /// True when the field's kind lets its value be keyed, so that ReadOnly decides; an Auto
        /// field is never keyed.
        /// </summary>
        public bool ReadOnlyEnabled
        {
            get { return m_FieldType != IndexFieldInfo.Type.Auto; }
        }

        /// <summary>
        /// True when a document without a value takes the value of the document before it.
        /// </summary>
        public bool Sticky
        {
            get { return m_bSticky; }
            set { m_bSticky = value; }
        }

        /// <summary>
        /// The page of the document that holds the field's value, from 1.
        /// </summary>
        public int OnPage
        {
            get { return m_nOnPage; }
            set { m_nOnPage = value; }
        }

        /// <summary>
        /// The fewest characters a value may have; 0 for no minimum.
        /// </summary>
        public int MinimumLength
        {
            get { return m_nMinimumLength; }
            set { m_nMinimumLength = value; }
        }

        /// <summary>
        /// The most characters a value may have; 0 for no maximum.
        /// </summary>
        public int MaximumLength
        {
            get { return m_nMaximumLength; }
            set { m_nMaximumLength = value; }
        }

        /// <summary>
        /// The value a document without one is given: text and the tags of DefaultIndexValue, e.g.
        /// the column of a looked-up row.
        /// </summary>
        public string Default
        {
            get { return m_strDefault; }
            set { m_strDefault = value ?? string.Empty; }
        }

        /// <summary>
        /// The layout a value keeps: '#' a digit, '@' a letter, '*' any character, a date or time
        /// in braces, any other character itself; empty for any value.
        /// </summary>
        public string Format
        {
            get { return m_strFormat; }
            set { m_strFormat = value ?? string.Empty; }
        }

        /// <summary>
        /// True when the document's title shows the field's value.
        /// </summary>
        public bool ShowInDocTitle
        {
            get { return m_bShowInDocTitle; }
            set { m_bShowInDocTitle = value; }
        }

        /// <summary>
        /// True when the field's kind takes a fewest number of characters.
        /// </summary>
        public bool MinimumLengthEnabled
        {
            get { return m_FieldType == IndexFieldInfo.Type.Regular || m_FieldType == IndexFieldInfo.Type.Decimal; }
        }

        /// <summary>
        /// True when the field's kind takes a format.
        /// </summary>
        public bool FormatEnabled
        {
            get { return MinimumLengthEnabled; }
        }

        /// <summary>
        /// True when a value can be missing, so that Required decides: a check field always has
        /// one and an Auto field is given one.
        /// </summary>
        public bool RequiredEnabled
        {
            get { return m_FieldType != IndexFieldInfo.Type.Check && m_FieldType != IndexFieldInfo.Type.Auto; }
        }

        /// <summary>
        /// True when the value is read from a page, so that OnPage decides.
        /// </summary>
        public bool OnPageEnabled
        {
            get { return ReadOnlyEnabled; }
        }

        /// <summary>
        /// False while the default value being keyed leaves no room for a sticky value.
        /// </summary>
        public bool StickyEnabled
        {
            get { return m_bStickyEnabled; }
            set { m_bStickyEnabled = value; }
        }

        /// <summary>
        /// True when Sticky can be set: the field has no default value.
        /// </summary>
        public bool StickyAvailable
        {
            get { return m_bStickyEnabled && IsStickyAvailable(m_strDefault); }
        }

        /// <summary>
        /// The barcode number last keyed for the default value's barcode entry.
        /// </summary>
        public string IndexSetupBarCodeValueXText
        {
            get { return m_strIndexSetupBarCodeValueXText; }
            set { m_strIndexSetupBarCodeValueXText = value ?? string.Empty; }
        }

        /// <summary>
        /// The barcode number last keyed for the default value's barcode type entry.
        /// </summary>
        public string IndexSetupBarCodeTypeXText
        {
            get { return m_strIndexSetupBarCodeTypeXText; }
            set { m_strIndexSetupBarCodeTypeXText = value ?? string.Empty; }
        }

        /// <summary>
        /// The choice list: one "value;description" line per choice.
        /// </summary>
        public List<string> AvailableValues
        {
            get { return m_AvailableValues; }
        }

        /// <summary>
        /// The values offered beside what is keyed: the choices of a field that is not a choice
        /// list.
        /// </summary>
        public List<SuggestedValue> SuggestedValues
        {
            get
            {
                List<SuggestedValue> suggestedValues = new List<SuggestedValue>();
                if (m_FieldType != IndexFieldInfo.Type.ChoiceList)
                {
                    DefaultIndexValue defaultIndexValue = m_OfJob != null ? m_OfJob.DefaultIndexValue : new DefaultIndexValue();
                    foreach (string availableValue in m_AvailableValues)
                    {
                        string value;
                        string description;
                        defaultIndexValue.ExtractChoiceListValue(availableValue, out value, out description);
                        suggestedValues.Add(new SuggestedValue(value));
                    }
                }
                return suggestedValues;
            }
        }

        /// <summary>
        /// True when the choice list is read from a database table.
        /// </summary>
        public bool ChoiceListDbLookUp
        {
            get { return m_bChoiceListDbLookUp; }
            set { m_bChoiceListDbLookUp = value; }
        }

        /// <summary>
        /// The database table the field's values are looked up in, or its choice list read from;
        /// null for none.
        /// </summary>
        public DataSourceObject DataSource
        {
            get { return m_DataSource; }
            set { m_DataSource = value; }
        }

        /// <summary>
        /// How the look-up reads its table.
        /// </summary>
        public LoadTableType LoadType
        {
            get { return m_LoadType; }
            set { m_LoadType = value; }
        }

        /// <summary>
        /// True when the field's values are looked up in a database table.
        /// </summary>
        public bool IsDBLookup
        {
            get { return m_FieldType == IndexFieldInfo.Type.Database && m_DataSource != null && m_DataSource.ActiveTable != null; }
        }

        /// <summary>
        /// Where the field's value is on its page (OnPage), in pixels of the page image; empty for
        /// no zone.
        /// </summary>
        public Rectangle Zone
        {
            get { return m_Zone; }
            set { m_Zone = value; }
        }

        /// <summary>
        /// How the field's zone is read.
        /// </summary>
        public ZonalOCRSettings OCRSettings
        {
            get { return m_OCRSettings; }
            set { m_OCRSettings = value; }
        }

        /// <summary>
        /// The job of the field.
        /// </summary>
        public DiskJob OfJob
        {
            get { return m_OfJob; }
            internal set { m_OfJob = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The name of a kind of field.
        /// </summary>
        public static string GetTypeName(IndexFieldInfo.Type type)
        {
            return Resources.GetString("IndexField_TypeName_" + (int)type);
        }

        /// <summary>
        /// What a kind of field holds.
        /// </summary>
        public static string GetTypeDescription(IndexFieldInfo.Type type)
        {
            return Resources.GetString("IndexField_TypeDescription_" + (int)type);
        }

        /// <summary>
        /// True when the kind of field has values to set up: a choice list or a look-up table.
        /// </summary>
        public static bool HasSetup(IndexFieldInfo.Type type)
        {
            return type == IndexFieldInfo.Type.ChoiceList || type == IndexFieldInfo.Type.Database;
        }

        /// <summary>
        /// True when a field with the default value can be sticky: one without default value.
        /// </summary>
        public static bool IsStickyAvailable(string strDefault)
        {
            return string.IsNullOrEmpty(strDefault);
        }

        /// <summary>
        /// Refuses a value the field does not take (see DiskJob.ValidateValue).
        /// </summary>
        public void ValidateValue(string value)
        {
            if (m_OfJob != null)
            {
                m_OfJob.ValidateValue(m_Id, value);
            }
        }

        /// <summary>
        /// Reads the whole look-up table into the data source, every column of every row.
        /// </summary>
        public void RefreshDataSource()
        {
            if (m_DataSource != null && m_DataSource.ActiveTable != null)
            {
                DataObjectController.Instance().FillDataSource(m_DataSource, m_DataSource.ActiveTableName);
            }
        }

        /// <summary>
        /// Drops the rows of the look-up table read before.
        /// </summary>
        public void ClearCachedDataTable()
        {
            if (m_DataSource != null && m_DataSource.ActiveTable != null)
            {
                m_DataSource.ActiveTable.SetData(null);
            }
        }

        /// <summary>
        /// A look-up field without default value takes the look-up column of the looked-up row as
        /// its default value.
        /// </summary>
        public void CreateDefaultValueOdbc()
        {
            if (m_OfJob != null && string.IsNullOrEmpty(m_strDefault) && m_DataSource != null && m_DataSource.ActiveTable != null
                && !string.IsNullOrEmpty(m_DataSource.ActiveTable.IndexField))
            {
                m_strDefault = m_OfJob.DefaultIndexValue.Odbc.TagOf(m_DataSource.ActiveTable.IndexField);
            }
        }

        #endregion

        #region ISerialize Members

        public int ClassVersion
        {
            get { return 1; }
        }

        public void Serialize(Serializer serializer)
        {
            serializer.Write("Id", m_Id);
            serializer.Write("Label", m_strLabel);
            serializer.Write("FieldType", m_FieldType);
            serializer.Write("Required", m_bRequired);
            serializer.Write("ReadOnly", m_bReadOnly);
            serializer.Write("Sticky", m_bSticky);
            serializer.Write("OnPage", m_nOnPage);
            serializer.Write("MinimumLength", m_nMinimumLength);
            serializer.Write("MaximumLength", m_nMaximumLength);
            serializer.Write("Default", m_strDefault);
            serializer.Write("Format", m_strFormat);
            serializer.Write("ShowInDocTitle", m_bShowInDocTitle);
            serializer.WriteList("AvailableValues", m_AvailableValues);
            serializer.Write("ChoiceListDbLookUp", m_bChoiceListDbLookUp);
            serializer.Write("DataSource", m_DataSource);
            serializer.Write("LoadType", m_LoadType);
            serializer.Write("Zone", m_Zone);
            serializer.Write("OCRSettings", m_OCRSettings);
        }

        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            m_Id = deserializer.Read<Guid>("Id");
            m_strLabel = deserializer.Read<string>("Label") ?? string.Empty;
            m_FieldType = deserializer.Read<IndexFieldInfo.Type>("FieldType");
            m_bRequired = deserializer.Read<bool>("Required");
            m_bReadOnly = deserializer.Read<bool>("ReadOnly");
            m_bSticky = deserializer.Read<bool>("Sticky");
            m_nOnPage = Math.Max(1, deserializer.Read<int>("OnPage"));
            m_nMinimumLength = deserializer.Read<int>("MinimumLength");
            m_nMaximumLength = deserializer.Read<int>("MaximumLength");
            m_strDefault = deserializer.Read<string>("Default") ?? string.Empty;
            m_strFormat = deserializer.Read<string>("Format") ?? string.Empty;
            m_bShowInDocTitle = deserializer.Read<bool>("ShowInDocTitle");
            m_AvailableValues = deserializer.ReadList<string>("AvailableValues") ?? new List<string>();
            m_bChoiceListDbLookUp = deserializer.Read<bool>("ChoiceListDbLookUp");
            m_DataSource = deserializer.Read<DataSourceObject>("DataSource");
            m_LoadType = deserializer.Read<LoadTableType>("LoadType");
            m_Zone = deserializer.Read<Rectangle>("Zone");
            m_OCRSettings = deserializer.Read<ZonalOCRSettings>("OCRSettings") ?? new ZonalOCRSettings();
        }

        #endregion
    }
}
