namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System.Collections.Generic;
    using System.Drawing;
    using Galtarix.Eclipse.Toolkit;
    using ZXing;

    /// <summary>
    /// Decides, page by page, where the documents of a scan start and which pages are left out, as
    /// the scan profile's separation settings say: a fixed number of sheets, a blank page, a patch
    /// sheet (both left out), a page with a barcode of the chosen types (left out when the profile
    /// discards the separation barcode), or a page whose barcode value changed. Blank pages are left out when the profile deletes them. Barcodes are read
    /// with ZXing.Net.
    /// </summary>
    public class DocumentSeparator
    {
        #region Fields

        private readonly EScanSettingsManager m_EScanSettingsManager;
        private readonly ECorrectionsManager m_ECorrectionsManager;
        private bool m_bStartNextDocument;
        private string m_strLastBarcode;

        #endregion

        #region Constructor

        /// <summary>
        /// A separator for one scan; the first page kept starts a document when startsDocument is
        /// true.
        /// </summary>
        public DocumentSeparator(EScanSettingsManager eScanSettingsManager, ECorrectionsManager eCorrectionsManager, bool startsDocument)
        {
            m_EScanSettingsManager = eScanSettingsManager;
            m_ECorrectionsManager = eCorrectionsManager;
            m_bStartNextDocument = startsDocument;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Makes the next page kept start a new document.
        /// </summary>
        public void StartNextDocument()
        {
            m_bStartNextDocument = true;
        }

        /// <summary>
        /// Tells whether a page is kept, and sets its StartsDocument.
        /// </summary>
        public bool Separate(ScannedPage page)
        {
            DocumentSeparationMode mode = m_EScanSettingsManager.DocumentSeparationEnable.Value
                ? m_EScanSettingsManager.DocumentSeparationMode.Value
                : DocumentSeparationMode.NoSeparation;
            bool separator = false;
            bool startsHere = false;
            switch (mode)
            {
                case DocumentSeparationMode.BlankSheet:
                    separator = m_ECorrectionsManager.IsBlankPage(page.Image);
                    break;
                case DocumentSeparationMode.PatchCode:
                    separator = m_ECorrectionsManager.IsPatchSheet(page.Image);
                    break;
                case DocumentSeparationMode.Barcode:
                    startsHere = ReadBarcode(page.Image) != null;
                    separator = startsHere && (bool)m_EScanSettingsManager.GetValue(ScanSettingsID.DiscardSeparationBarcode);
                    break;
                case DocumentSeparationMode.DSM_IMPRINTER:
                    string barcode = ReadBarcode(page.Image);
                    startsHere = barcode != null && barcode != m_strLastBarcode;
                    if (barcode != null)
                    {
                        m_strLastBarcode = barcode;
                    }
                    break;
                case DocumentSeparationMode.DSM_BANDS:
                    int sheetCount = m_EScanSettingsManager.DocumentSeparationSheetCount.Value;
                    startsHere = !page.BackSide && (page.SheetNumber - 1) % sheetCount == 0;
                    break;
            }
            if (separator)
            {
                m_bStartNextDocument = true;
                return false;
            }
            if (m_EScanSettingsManager.DeleteBlankPage.Value && m_ECorrectionsManager.IsBlankPage(page.Image))
            {
                return false;
            }
            page.StartsDocument = startsHere || m_bStartNextDocument;
            m_bStartNextDocument = false;
            return true;
        }

        /// <summary>
        /// The value of the first barcode of the chosen types on the image; null when there is none.
        /// </summary>
        public string ReadBarcode(Bitmap image)
        {
            BarcodeReader reader = new BarcodeReader();
            reader.Options.TryHarder = true;
            reader.Options.PossibleFormats = GetFormats(m_EScanSettingsManager.DocumentSeparationBarcodeTypeFlags.Value);
            reader.Options.UseCode39ExtendedMode = (m_EScanSettingsManager.DocumentSeparationBarcodeTypeFlags.Value & BarcodeTypeFlags.Ext39) != 0;
            if (reader.Options.PossibleFormats.Count == 0)
            {
                return null;
            }
            Result result = reader.Decode(image);
            return result == null ? null : result.Text;
        }

        /// <summary>
        /// The ZXing formats that read the barcode types.
        /// </summary>
        public static IList<BarcodeFormat> GetFormats(BarcodeTypeFlags types)
        {
            List<BarcodeFormat> formats = new List<BarcodeFormat>();
            AddFormat(formats, types, BarcodeTypeFlags.Codabar, BarcodeFormat.CODABAR);
            AddFormat(formats, types, BarcodeTypeFlags.Code32 | BarcodeTypeFlags.Code39 | BarcodeTypeFlags.Ext39, BarcodeFormat.CODE_39);
            AddFormat(formats, types, BarcodeTypeFlags.Code93 | BarcodeTypeFlags.Ext93, BarcodeFormat.CODE_93);
            AddFormat(formats, types, BarcodeTypeFlags.Code128 | BarcodeTypeFlags.Ean128, BarcodeFormat.CODE_128);
            AddFormat(formats, types, BarcodeTypeFlags.Ean13 | BarcodeTypeFlags.Isbn13, BarcodeFormat.EAN_13);
            AddFormat(formats, types, BarcodeTypeFlags.Ean8, BarcodeFormat.EAN_8);
            AddFormat(formats, types, BarcodeTypeFlags.I2of5, BarcodeFormat.ITF);
            AddFormat(formats, types, BarcodeTypeFlags.Msi, BarcodeFormat.MSI);
            AddFormat(formats, types, BarcodeTypeFlags.Pdf417, BarcodeFormat.PDF_417);
            return formats;
        }

        private static void AddFormat(List<BarcodeFormat> formats, BarcodeTypeFlags types, BarcodeTypeFlags flags, BarcodeFormat format)
        {
            if ((types & flags) != 0)
            {
                formats.Add(format);
            }
        }

        #endregion
    }
}
