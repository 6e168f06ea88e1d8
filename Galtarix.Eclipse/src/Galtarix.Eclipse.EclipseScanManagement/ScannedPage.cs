namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System.Drawing;

    /// <summary>
    /// A page image that a scan brought in, processed as the scan profile says.
    /// </summary>
    public class ScannedPage
    {
        /// <summary>
        /// A page of the given sheet and side.
        /// </summary>
        public ScannedPage(Bitmap image, int sheetNumber, bool backSide, string sourceFile)
        {
            Image = image;
            SheetNumber = sheetNumber;
            BackSide = backSide;
            SourceFile = sourceFile;
        }

        /// <summary>
        /// The processed image.
        /// </summary>
        public Bitmap Image { get; private set; }

        /// <summary>
        /// The number of the sheet in the scan, from 1.
        /// </summary>
        public int SheetNumber { get; private set; }

        /// <summary>
        /// True for the back of a sheet.
        /// </summary>
        public bool BackSide { get; private set; }

        /// <summary>
        /// The file the page was read from.
        /// </summary>
        public string SourceFile { get; private set; }

        /// <summary>
        /// True when the page starts a new document.
        /// </summary>
        public bool StartsDocument { get; set; }
    }
}
