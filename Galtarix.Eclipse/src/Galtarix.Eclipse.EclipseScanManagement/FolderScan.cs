namespace Galtarix.Eclipse.EclipseScanManagement
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using Galtarix.Eclipse.Toolkit;
    using Galtarix.Eclipse.Toolkit.Pages;

    /// <summary>
    /// The folder scan: the scanner "FolderScan" that imports the TIFF, PDF, JPEG and BMP files of
    /// a folder as scanned pages, in the order and with the options set here. Its settings are
    /// kept in the settings file.
    /// </summary>
    public class FolderScan : ISerialize
    {
        #region Constants

        /// <summary>
        /// The name the folder scan has in the list of scanners.
        /// </summary>
        public const string c_FolderScanName = "FolderScan";

        private const int c_nPdfResolution = 200;

        #endregion

        #region Fields

        private string m_strFolderPath = string.Empty;
        private string m_strFileName = string.Empty;
        private ImageFileTypes m_FileTypes = ImageFileTypes.Tiff | ImageFileTypes.Pdf | ImageFileTypes.Jpeg | ImageFileTypes.BMP;
        private FileOrdering m_Ordering = FileOrdering.Ascending;
        private bool m_bNewSheetPerFile = false;
        private bool m_bDeleteFiles = false;
        private bool m_bStopOnError = true;
        private bool m_bWaitForFiles = false;

        #endregion

        #region Properties

        /// <summary>The folder whose files are imported.</summary>
        public string FolderPath
        {
            get { return m_strFolderPath; }
            set { m_strFolderPath = value ?? string.Empty; }
        }

        /// <summary>The next file to import; files before it in the order are passed over. Empty starts at the first.</summary>
        public string FileName
        {
            get { return m_strFileName; }
            set { m_strFileName = value ?? string.Empty; }
        }

        /// <summary>The kinds of files imported.</summary>
        public ImageFileTypes FileTypes
        {
            get { return m_FileTypes; }
            set { m_FileTypes = value; }
        }

        /// <summary>The order of the files, by name.</summary>
        public FileOrdering Ordering
        {
            get { return m_Ordering; }
            set { m_Ordering = value; }
        }

        /// <summary>True when each file starts a new document.</summary>
        public bool NewSheetPerFile
        {
            get { return m_bNewSheetPerFile; }
            set { m_bNewSheetPerFile = value; }
        }

        /// <summary>True when each file is deleted once its pages are imported.</summary>
        public bool DeleteFiles
        {
            get { return m_bDeleteFiles; }
            set { m_bDeleteFiles = value; }
        }

        /// <summary>True when a file that can't be read stops the scan; false passes it over.</summary>
        public bool StopOnError
        {
            get { return m_bStopOnError; }
            set { m_bStopOnError = value; }
        }

        /// <summary>True when the scan waits for new files in the folder until it is stopped.</summary>
        public bool WaitForFiles
        {
            get { return m_bWaitForFiles; }
            set { m_bWaitForFiles = value; }
        }

        #endregion

        #region Files

        /// <summary>
        /// The files to import, of the chosen kinds, in the chosen order, from FileName on.
        /// </summary>
        /// <exception cref="DirectoryNotFoundException">The folder does not exist.</exception>
        public List<string> GetFiles()
        {
            if (!Directory.Exists(m_strFolderPath))
            {
                throw new DirectoryNotFoundException(m_strFolderPath);
            }
            IEnumerable<string> files = Directory.GetFiles(m_strFolderPath).Where(file => (GetFileType(file) & m_FileTypes) != 0);
            files = m_Ordering == FileOrdering.Descending
                ? files.OrderByDescending(file => Path.GetFileName(file), StringComparer.OrdinalIgnoreCase)
                : files.OrderBy(file => Path.GetFileName(file), StringComparer.OrdinalIgnoreCase);
            List<string> list = files.ToList();
            int start = list.FindIndex(file => string.Equals(Path.GetFileName(file), m_strFileName, StringComparison.OrdinalIgnoreCase));
            return start > 0 ? list.GetRange(start, list.Count - start) : list;
        }

        /// <summary>
        /// The page images of a file: each frame of a TIFF, each page of a PDF (drawn by poppler's
        /// pdftoppm), the one image of a JPEG or BMP.
        /// </summary>
        public static List<Bitmap> ReadPages(string file)
        {
            List<Bitmap> pages = new List<Bitmap>();
            if (GetFileType(file) == ImageFileTypes.Pdf)
            {
                string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(folder);
                try
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo("pdftoppm", string.Format("-r {0} -png \"{1}\" \"{2}\"", c_nPdfResolution, file, Path.Combine(folder, "page")));
                    startInfo.UseShellExecute = false;
                    startInfo.CreateNoWindow = true;
                    using (Process process = Process.Start(startInfo))
                    {
                        process.WaitForExit();
                        if (process.ExitCode != 0)
                        {
                            throw new InvalidDataException(string.Format("{0} is not a readable PDF file.", Path.GetFileName(file)));
                        }
                    }
                    foreach (string pageFile in Directory.GetFiles(folder, "*.png").OrderBy(name => name.Length).ThenBy(name => name, StringComparer.Ordinal))
                    {
                        pages.Add(CopyImage(pageFile, 0));
                    }
                }
                finally
                {
                    Directory.Delete(folder, true);
                }
                return pages;
            }
            int frameCount;
            using (Image image = Image.FromFile(file))
            {
                frameCount = image.FrameDimensionsList.Contains(FrameDimension.Page.Guid) ? image.GetFrameCount(FrameDimension.Page) : 1;
            }
            for (int frame = 0; frame < frameCount; frame++)
            {
                pages.Add(CopyImage(file, frame));
            }
            return pages;
        }

        private static Bitmap CopyImage(string file, int frame)
        {
            using (Image image = Image.FromFile(file))
            {
                if (frame > 0)
                {
                    image.SelectActiveFrame(FrameDimension.Page, frame);
                }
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

        private static ImageFileTypes GetFileType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".tif":
                case ".tiff":
                    return ImageFileTypes.Tiff;
                case ".pdf":
                    return ImageFileTypes.Pdf;
                case ".jpg":
                case ".jpeg":
                    return ImageFileTypes.Jpeg;
                case ".bmp":
                    return ImageFileTypes.BMP;
                default:
                    return ImageFileTypes.None;
            }
        }

        #endregion

        #region ISerialize Members

        /// <summary>
        /// Version of the settings layout.
        /// </summary>
        public int ClassVersion
        {
            get { return 1; }
        }

        /// <summary>
        /// Writes the settings.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            serializer.Write("FolderPath", m_strFolderPath);
            serializer.Write("FileName", m_strFileName);
            serializer.Write("FileTypes", m_FileTypes);
            serializer.Write("Ordering", m_Ordering);
            serializer.Write("NewSheetPerFile", m_bNewSheetPerFile);
            serializer.Write("DeleteFiles", m_bDeleteFiles);
            serializer.Write("StopOnError", m_bStopOnError);
            serializer.Write("WaitForFiles", m_bWaitForFiles);
        }

        /// <summary>
        /// Reads the settings.
        /// </summary>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            FolderPath = deserializer.Read<string>("FolderPath");
            FileName = deserializer.Read<string>("FileName");
            m_FileTypes = deserializer.Read<ImageFileTypes>("FileTypes");
            m_Ordering = deserializer.Read<FileOrdering>("Ordering");
            m_bNewSheetPerFile = deserializer.Read<bool>("NewSheetPerFile");
            m_bDeleteFiles = deserializer.Read<bool>("DeleteFiles");
            m_bStopOnError = deserializer.Read<bool>("StopOnError");
            m_bWaitForFiles = deserializer.Read<bool>("WaitForFiles");
        }

        #endregion
    }
}
