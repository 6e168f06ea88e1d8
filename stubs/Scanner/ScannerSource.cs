// Stand-in for the scanner driver: an opened scanner whose feeder holds the image files of the
// driver's feed folder.
namespace Scanner
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;

    /// <summary>
    /// An opened scanner. Loading paper puts the feed folder's image files into the feeder, in name
    /// order; each sheet fed takes one file, or two (front and back) when scanning duplex.
    /// </summary>
    public class ScannerSource : IDisposable
    {
        private readonly ScannerDriver m_Driver;
        private readonly string m_strName;
        private readonly Queue<string> m_Feeder = new Queue<string>();
        private bool m_bOpen = true;

        internal ScannerSource(ScannerDriver driver, string name)
        {
            m_Driver = driver;
            m_strName = name;
        }

        /// <summary>
        /// The scanner's name.
        /// </summary>
        public string Name
        {
            get { return m_strName; }
        }

        /// <summary>
        /// True when both sides of each sheet are scanned.
        /// </summary>
        public bool Duplex { get; set; }

        /// <summary>
        /// The number of files still in the feeder.
        /// </summary>
        public int FilesInFeeder
        {
            get { return m_Feeder.Count; }
        }

        /// <summary>
        /// Puts the feed folder's files into the feeder when it is empty, as an operator puts the
        /// stack back; a feeder that still holds paper is left as it is.
        /// </summary>
        /// <returns>The number of files in the feeder.</returns>
        public int LoadPaper()
        {
            CheckOpen();
            if (m_Feeder.Count == 0)
            {
                foreach (string file in m_Driver.GetFeedFiles())
                {
                    m_Feeder.Enqueue(file);
                }
            }
            return m_Feeder.Count;
        }

        /// <summary>
        /// Feeds the next sheet; null when the feeder is empty.
        /// </summary>
        public Sheet FeedSheet()
        {
            CheckOpen();
            if (m_Feeder.Count == 0)
            {
                return null;
            }
            string frontFile = m_Feeder.Dequeue();
            string backFile = (Duplex && m_Feeder.Count > 0) ? m_Feeder.Dequeue() : null;
            return new Sheet(frontFile, LoadImage(frontFile), backFile, backFile == null ? null : LoadImage(backFile));
        }

        /// <summary>
        /// Empties the feeder and closes the scanner.
        /// </summary>
        public void Close()
        {
            m_Feeder.Clear();
            m_bOpen = false;
        }

        /// <summary>
        /// Closes the scanner.
        /// </summary>
        public void Dispose()
        {
            Close();
        }

        private void CheckOpen()
        {
            if (!m_bOpen)
            {
                throw new ScannerException(string.Format("The scanner \"{0}\" is closed.", m_strName));
            }
        }

        private static Bitmap LoadImage(string file)
        {
            try
            {
                using (Image image = Image.FromFile(file))
                {
                    Bitmap copy = new Bitmap(image.Width, image.Height);
                    if (image.HorizontalResolution > 0 && image.VerticalResolution > 0)
                    {
                        copy.SetResolution(image.HorizontalResolution, image.VerticalResolution);
                    }
                    using (Graphics graphics = Graphics.FromImage(copy))
                    {
                        graphics.Clear(Color.White);
                        graphics.DrawImage(image, 0, 0, image.Width, image.Height);
                    }
                    return copy;
                }
            }
            catch (Exception e)
            {
                throw new ScannerException(string.Format("The sheet \"{0}\" jammed: {1}", Path.GetFileName(file), e.Message));
            }
        }
    }
}
