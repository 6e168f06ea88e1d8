namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;
    using Galtarix.VRS.UI.Common.IOCR;
    using Galtarix.VRS.UI.Common.OCR;
    using Galtarix.VRS.UI.Common.OCR.FR;

    /// <summary>
    /// Zonal OCR: the index fields' values read from their zones on the pages of the current
    /// document, through the OCR engine.
    /// </summary>
    public partial class JobsManager
    {
        private int m_nPageMatchingValue;

        #region Events

        /// <summary>
        /// Raised before the zones of the current document are read.
        /// </summary>
        public event EventHandler<OcrEventArgs> OcrStarted;

        /// <summary>
        /// Raised when the zones of the current document were read. Where text was read on the
        /// user interface's thread, it is raised there once what that thread is handling is done,
        /// so that the text reaches editors that were being loaded.
        /// </summary>
        public event EventHandler<OcrEventArgs> OcrCompleted;

        /// <summary>
        /// Raised when the zones of the current document changed.
        /// </summary>
        public event EventHandler<OcrZonesUpdatedEventArgs> CurrentDocumentZonesUpdated;

        #endregion

        #region Methods

        /// <summary>
        /// The settings of the current index field's zone (indexFieldSettings), else the job's.
        /// </summary>
        public ZonalOCRSettings GetZonalOCRSetting(bool indexFieldSettings)
        {
            if (m_CurrentJob == null)
            {
                return new ZonalOCRSettings();
            }
            return (indexFieldSettings && CurrentIndexField != null) ? CurrentIndexField.OCRSettings : m_CurrentJob.Profile.OCRSettings;
        }

        /// <summary>
        /// Keeps the settings as the current index field's (indexFieldSettings) or the job's, and
        /// writes the job when saveJob.
        /// </summary>
        public void SaveOCRSettings(ZonalOCRSettings settings, bool indexFieldSettings, bool saveJob)
        {
            CheckCurrentJob();
            if (indexFieldSettings && CurrentIndexField != null)
            {
                CurrentIndexField.OCRSettings = settings;
            }
            else
            {
                m_CurrentJob.Profile.OCRSettings = settings;
            }
            m_CurrentJob.IsModified = true;
            if (saveJob)
            {
                m_CurrentJob.Save();
            }
        }

        /// <summary>
        /// Has the OCR engine read with the settings: languages, content, print, ICR and speed;
        /// zonalOCR when it reads zones.
        /// </summary>
        public void UpdateOCREngineSettings(ZonalOCRSettings settings, bool zonalOCR)
        {
            IOCREngine engine = OCREngineFactory.GetInstance().GetFREngine();
            DocumentProperties properties = engine.Settings;
            properties.Languages.Clear();
            foreach (string language in settings.Languages)
            {
                properties.Languages.Add(OCREngineFactory.GetInstance().GetLanguage(language) ?? new OCRLanguage(language, language));
            }
            properties.OCRContent = settings.OCRContent;
            properties.ICR = settings.PrintType == OCRPrintType.ICR;
            properties.ICRCellCount = settings.CellCount;
            properties.PrintType = settings.PrintType == OCRPrintType.Typewriter ? PrintTypeEnum.Typewriter
                : settings.PrintType == OCRPrintType.DotMatrixPrinter ? PrintTypeEnum.DotMatrixPrinter : PrintTypeEnum.Normal;
            properties.FastMode = settings.FastMode;
            properties.DoingZonalOCR = zonalOCR;
        }

        /// <summary>
        /// Has the OCR engine read zones with the job's settings.
        /// </summary>
        public void InitializeOCRSettings()
        {
            UpdateOCREngineSettings(GetZonalOCRSetting(false), true);
        }

        /// <summary>
        /// The current index field's settings changed: its zone is read again.
        /// </summary>
        public void OCRSettingsChanged(bool needClassify)
        {
            if (needClassify)
            {
                CanClassificationPage(CurrentPageNumber, false);
            }
            OcrAllIndexFields(CurrentIndexField == null ? 0 : CurrentIndexField.OnPage, true);
        }

        /// <summary>
        /// Reads the current index field's zone on the current document with the given settings,
        /// without keeping the value.
        /// </summary>
        public OCRResultValues TestOCRCurrentIndexField(ZonalOCRSettings settings)
        {
            UpdateOCREngineSettings(settings, true);
            try
            {
                OCRResultValues result = CurrentIndexField == null || CurrentDocument == null ? null : ReadZone(CurrentDocument, CurrentIndexField);
                return result ?? new OCRResultValues(new[] { string.Empty }, new[] { 0 });
            }
            finally
            {
                InitializeOCRSettings();
            }
        }

        /// <summary>
        /// Reads the zones on the given page (every page for 0) of the current document, each
        /// with its field's settings, and gives each field without value the text read, with its
        /// confidence. With onlyCurrentZone, only the current index field's zone is read, and its
        /// value replaced.
        /// </summary>
        public void OcrAllIndexFields(int pageNumber, bool onlyCurrentZone)
        {
            DiskDocument document = CurrentDocument;
            if (document == null)
            {
                return;
            }
            Raise(OcrStarted, new OcrEventArgs(onlyCurrentZone));
            int confidenceSum = 0;
            int zoneCount = 0;
            try
            {
                foreach (IndexField field in m_CurrentJob.IndexFields)
                {
                    bool isCurrent = field == CurrentIndexField;
                    if ((onlyCurrentZone && !isCurrent) || (pageNumber > 0 && field.OnPage != pageNumber)
                        || (!isCurrent || !onlyCurrentZone) && !string.IsNullOrEmpty(document.GetIndexValueData(field.Id).Value))
                    {
                        continue;
                    }
                    UpdateOCREngineSettings(field.OCRSettings.Languages.Count > 0 ? field.OCRSettings : GetZonalOCRSetting(false), true);
                    OCRResultValues result = ReadZone(document, field);
                    if (result == null)
                    {
                        continue;
                    }
                    string text = result.TextValues[0] == FROCREngine.c_NoResult ? string.Empty : result.TextValues[0];
                    document.SetIndexValue(field.Id, text, result.ConfidenceValues[0]);
                    confidenceSum += result.ConfidenceValues[0];
                    zoneCount++;
                }
                m_nPageMatchingValue = zoneCount == 0 ? 0 : confidenceSum / zoneCount;
            }
            finally
            {
                InitializeOCRSettings();
            }
            OcrEventArgs completed = new OcrEventArgs(onlyCurrentZone);
            WindowsFormsSynchronizationContext context = SynchronizationContext.Current as WindowsFormsSynchronizationContext;
            if (context != null && zoneCount > 0)
            {
                context.Post(state => Raise(OcrCompleted, completed), null);
            }
            else
            {
                Raise(OcrCompleted, completed);
            }
        }

        /// <summary>
        /// Removes the zones of the open job's index fields.
        /// </summary>
        public void RemoveAllIndexFieldZones()
        {
            if (m_CurrentJob == null)
            {
                return;
            }
            foreach (IndexField field in m_CurrentJob.IndexFields)
            {
                if (!field.Zone.IsEmpty)
                {
                    field.Zone = Rectangle.Empty;
                    m_CurrentJob.IsModified = true;
                }
            }
        }

        /// <summary>
        /// Gives the current index field the zone, in pixels of the page image, on the given page
        /// of the current document: the document's value keeps it, to be read again, and the field
        /// too where the job's zonal OCR settings memorise zones or use template zones; the field
        /// is then read from that page.
        /// </summary>
        public void SetCurrentIndexFieldZone(int pageNumber, Rectangle zone)
        {
            DiskDocument document = CurrentDocument;
            if (document == null || CurrentIndexField == null)
            {
                return;
            }
            IndexValueData data = document.GetOrAddIndexValueData(CurrentIndexField.Id);
            data.Zone = zone;
            data.Value = null;
            ZonalOCRSettings settings = GetZonalOCRSetting(false);
            ChangeCurrentIndexField(field =>
            {
                field.OnPage = pageNumber;
                if (settings.MemorizeZones || settings.TemplateZones)
                {
                    field.Zone = zone;
                }
            }, IndexFieldSettingChangedType.ImageArea);
            UpdateCurrentDocumentZones(pageNumber);
        }

        /// <summary>
        /// Tells that the zones of the current document on the given page (every page for 0)
        /// changed, which has them read.
        /// </summary>
        public void UpdateCurrentDocumentZones(int pageNumber)
        {
            if (CurrentDocument != null)
            {
                Raise(CurrentDocumentZonesUpdated, new OcrZonesUpdatedEventArgs(pageNumber));
            }
        }

        /// <summary>
        /// How well, 0 to 100, the zones last read matched the page: their mean confidence.
        /// </summary>
        public int GetPageMatchingValue()
        {
            return m_nPageMatchingValue;
        }

        /// <summary>
        /// True when the page can be matched against the job's template zones: template zones are
        /// on and a field has a zone on that page. With readZones, the zones are read, which gives
        /// the page matching value.
        /// </summary>
        public bool CanClassificationPage(int pageNumber, bool readZones)
        {
            if (m_CurrentJob == null || !m_CurrentJob.Profile.OCRSettings.TemplateZones
                || !Array.Exists(m_CurrentJob.IndexFields, field => !field.Zone.IsEmpty && field.OnPage == pageNumber))
            {
                return false;
            }
            if (readZones)
            {
                OcrAllIndexFields(pageNumber, false);
            }
            return true;
        }

        /// <summary>
        /// Reads the zone of a field on its page of the document: the document's own zone for the
        /// field, else the field's; null when there is no zone or no page.
        /// </summary>
        private OCRResultValues ReadZone(DiskDocument document, IndexField field)
        {
            Rectangle zone = document.GetIndexValueData(field.Id).Zone;
            if (zone.IsEmpty)
            {
                zone = field.Zone;
            }
            DiskPage page = document.GetPage(field.OnPage);
            if (zone.IsEmpty || page == null)
            {
                return null;
            }
            return OCREngineFactory.GetInstance().GetFREngine().ProcessOCRZone(page.ImageFile, new[] { zone }, true);
        }

        #endregion
    }
}
