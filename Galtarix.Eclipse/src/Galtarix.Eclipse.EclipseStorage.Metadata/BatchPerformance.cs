namespace Galtarix.Eclipse.EclipseStorage.Metadata
{
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The scan statistics of a batch: the figures of its last scan and the scan settings it was
    /// scanned with. The batch keeps them with its documents.
    /// </summary>
    public class BatchPerformance : ISerialize
    {
        #region Properties

        /// <summary>Sheets scanned.</summary>
        public int SheetCount { get; set; }

        /// <summary>Page images scanned.</summary>
        public int PageCount { get; set; }

        /// <summary>Sheets per minute.</summary>
        public double SheetsPerMinute { get; set; }

        /// <summary>Page images per minute.</summary>
        public double PagesPerMinute { get; set; }

        /// <summary>Seconds per sheet.</summary>
        public double SecondsPerSheet { get; set; }

        /// <summary>Seconds per page image.</summary>
        public double SecondsPerPage { get; set; }

        /// <summary>Seconds the scan took.</summary>
        public double TotalTime { get; set; }

        /// <summary>Processor seconds the scan used.</summary>
        public double TotalCpuTime { get; set; }

        /// <summary>The share of the processors' time the scan used, in percent.</summary>
        public double PercentCPU { get; set; }

        /// <summary>The processors of the computer that scanned.</summary>
        public int ProcessorCores { get; set; }

        /// <summary>The image servers that processed the pages.</summary>
        public int ServerCount { get; set; }

        /// <summary>Seconds the image servers worked.</summary>
        public double ServerTotalTime { get; set; }

        /// <summary>Processor seconds of the image servers.</summary>
        public double ServerTotalCpuTime { get; set; }

        /// <summary>Processor share of the image servers, in percent.</summary>
        public double ServerPercentCPU { get; set; }

        /// <summary>The resolution scanned at.</summary>
        public int ScanDPI { get; set; }

        /// <summary>The sides scanned.</summary>
        public ScannerSetting.Sides Sides { get; set; }

        /// <summary>The colour of the page images kept.</summary>
        public ColorMode OutputColorMode { get; set; }

        /// <summary>The colour the scanner scanned in.</summary>
        public ColorMode MasterImageColorMode { get; set; }

        /// <summary>The size of the sheets.</summary>
        public ScannerSetting.PaperSize PaperSize { get; set; }

        /// <summary>How the sheets lay in the feeder.</summary>
        public ScannerSetting.PaperOrientation PaperOrientation { get; set; }

        /// <summary>How the fronts were turned.</summary>
        public Rotation FrontSideRotation { get; set; }

        /// <summary>How the backs were turned.</summary>
        public Rotation BackSideRotation { get; set; }

        #endregion

        #region ISerialize Members

        /// <summary>
        /// Version of the layout.
        /// </summary>
        public int ClassVersion
        {
            get { return 1; }
        }

        /// <summary>
        /// Writes the figures and settings.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            serializer.Write("SheetCount", SheetCount);
            serializer.Write("PageCount", PageCount);
            serializer.Write("SheetsPerMinute", SheetsPerMinute);
            serializer.Write("PagesPerMinute", PagesPerMinute);
            serializer.Write("SecondsPerSheet", SecondsPerSheet);
            serializer.Write("SecondsPerPage", SecondsPerPage);
            serializer.Write("TotalTime", TotalTime);
            serializer.Write("TotalCpuTime", TotalCpuTime);
            serializer.Write("PercentCPU", PercentCPU);
            serializer.Write("ProcessorCores", ProcessorCores);
            serializer.Write("ServerCount", ServerCount);
            serializer.Write("ServerTotalTime", ServerTotalTime);
            serializer.Write("ServerTotalCpuTime", ServerTotalCpuTime);
            serializer.Write("ServerPercentCPU", ServerPercentCPU);
            serializer.Write("ScanDPI", ScanDPI);
            serializer.Write("Sides", Sides);
            serializer.Write("OutputColorMode", OutputColorMode);
            serializer.Write("MasterImageColorMode", MasterImageColorMode);
            serializer.Write("PaperSize", PaperSize);
            serializer.Write("PaperOrientation", PaperOrientation);
            serializer.Write("FrontSideRotation", FrontSideRotation);
            serializer.Write("BackSideRotation", BackSideRotation);
        }

        /// <summary>
        /// Reads the figures and settings.
        /// </summary>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            SheetCount = deserializer.Read<int>("SheetCount");
            PageCount = deserializer.Read<int>("PageCount");
            SheetsPerMinute = deserializer.Read<double>("SheetsPerMinute");
            PagesPerMinute = deserializer.Read<double>("PagesPerMinute");
            SecondsPerSheet = deserializer.Read<double>("SecondsPerSheet");
            SecondsPerPage = deserializer.Read<double>("SecondsPerPage");
            TotalTime = deserializer.Read<double>("TotalTime");
            TotalCpuTime = deserializer.Read<double>("TotalCpuTime");
            PercentCPU = deserializer.Read<double>("PercentCPU");
            ProcessorCores = deserializer.Read<int>("ProcessorCores");
            ServerCount = deserializer.Read<int>("ServerCount");
            ServerTotalTime = deserializer.Read<double>("ServerTotalTime");
            ServerTotalCpuTime = deserializer.Read<double>("ServerTotalCpuTime");
            ServerPercentCPU = deserializer.Read<double>("ServerPercentCPU");
            ScanDPI = deserializer.Read<int>("ScanDPI");
            Sides = deserializer.Read<ScannerSetting.Sides>("Sides");
            OutputColorMode = deserializer.Read<ColorMode>("OutputColorMode");
            MasterImageColorMode = deserializer.Read<ColorMode>("MasterImageColorMode");
            PaperSize = deserializer.Read<ScannerSetting.PaperSize>("PaperSize");
            PaperOrientation = deserializer.Read<ScannerSetting.PaperOrientation>("PaperOrientation");
            FrontSideRotation = deserializer.Read<Rotation>("FrontSideRotation");
            BackSideRotation = deserializer.Read<Rotation>("BackSideRotation");
        }

        #endregion
    }
}
