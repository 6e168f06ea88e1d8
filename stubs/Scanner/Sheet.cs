// Stand-in for the scanner driver: one sheet fed through the scanner.
namespace Scanner
{
    using System.Drawing;

    /// <summary>
    /// A fed sheet: the image of its front and, when scanned duplex, of its back.
    /// </summary>
    public class Sheet
    {
        internal Sheet(string frontFile, Bitmap front, string backFile, Bitmap back)
        {
            FrontFile = frontFile;
            Front = front;
            BackFile = backFile;
            Back = back;
        }

        /// <summary>
        /// The file the front was read from.
        /// </summary>
        public string FrontFile { get; private set; }

        /// <summary>
        /// The image of the front.
        /// </summary>
        public Bitmap Front { get; private set; }

        /// <summary>
        /// The file the back was read from; null for a simplex sheet.
        /// </summary>
        public string BackFile { get; private set; }

        /// <summary>
        /// The image of the back; null for a simplex sheet.
        /// </summary>
        public Bitmap Back { get; private set; }
    }
}
