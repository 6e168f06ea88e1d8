namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Drawing.Imaging;
    using System.IO;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseStorage.Metadata;
    using Galtarix.Eclipse.Toolkit.Analysis;

    public partial class JobsManager
    {
        #region Events

        /// <summary>
        /// Raised when pages were added to the open batch.
        /// </summary>
        public event EventHandler<BatchPageCountChangedEventArgs> BatchPageCountChanged;

        #endregion

        #region Scanning

        /// <summary>
        /// Scans into the open batch, a new batch when none is open. A batch scan takes every sheet
        /// in the feeder and starts a new document; a page scan takes one sheet and adds it to the
        /// current document. The pages are split into documents as the scan profile's separation
        /// settings say, and the scan's figures are kept in the batch's Performance.
        /// </summary>
        /// <exception cref="Galtarix.Eclipse.CommonException.EclipseCommonException">No job is
        /// open, the new batch did not stay open, or no scanner can be used.</exception>
        public void Scan(ScanMode scanMode)
        {
            CheckCurrentJob();
            if (CurrentBatch == null)
            {
                DiskBatch created = NewBatch(true);
                if (CurrentBatch == null)
                {
                    throw ExceptionFactory.CreateException(ScanExceptionEnum.NEW_BATCH_NOT_OPEN, created.Name);
                }
            }
            DiskBatch batch = CurrentBatch;
            batch.Performance = batch.Performance ?? new BatchPerformance();
            DiskDocument document = scanMode == ScanMode.ScanBatch ? null : (batch.CurrentDocument ?? batch.GetDocument(batch.DocumentCount));
            DiskDocument firstDocument = null;
            ScanPerformance performance = EclipseScanManager.GetInstance().Scan(scanMode, document == null, page =>
            {
                if (page.StartsDocument || document == null)
                {
                    document = batch.NewDocument();
                    Raise(BatchDocumentCountChanged, new BatchDocumentCountChangedEventArgs(batch.DocumentCount));
                }
                firstDocument = firstDocument ?? document;
                AddScannedPage(document, page, document.PageCount);
            });
            FinishScan(batch, performance, firstDocument);
        }

        /// <summary>
        /// Scans one sheet again in place of the current page: the sheet's first page replaces it
        /// and a back side follows it.
        /// </summary>
        public void Rescan()
        {
            RescanCurrentPage(ScanMode.Rescan, true);
        }

        /// <summary>
        /// Scans one sheet and puts its pages before the current page.
        /// </summary>
        public void RescanInsert()
        {
            RescanCurrentPage(ScanMode.Rescan, false);
        }

        /// <summary>
        /// Scans again the sheet that was fed together with another one, in place of the current
        /// page.
        /// </summary>
        public void RescanMultifeed()
        {
            RescanCurrentPage(ScanMode.RescanMultifeed, true);
        }

        private void RescanCurrentPage(ScanMode scanMode, bool replace)
        {
            CheckCurrentJob();
            DiskPage current = CurrentPage;
            if (current == null)
            {
                Scan(ScanMode.ScanPage);
                return;
            }
            DiskBatch batch = CurrentBatch;
            batch.Performance = batch.Performance ?? new BatchPerformance();
            DiskDocument document = current.OfDocument;
            int index = document.Pages.IndexOf(current);
            ScanPerformance performance = EclipseScanManager.GetInstance().Scan(scanMode, false, page =>
            {
                if (replace)
                {
                    page.Image.Save(current.ImageFile, ImageFormat.Png);
                    page.Image.Dispose();
                    replace = false;
                }
                else
                {
                    AddScannedPage(document, page, index);
                }
                index++;
            });
            FinishScan(batch, performance, document);
        }

        private static void AddScannedPage(DiskDocument document, ScannedPage page, int index)
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            page.Image.Save(file, ImageFormat.Png);
            page.Image.Dispose();
            try
            {
                DiskPage added = document.AddPage(file);
                document.Pages.Remove(added);
                document.Pages.Insert(Math.Min(index, document.Pages.Count), added);
            }
            finally
            {
                File.Delete(file);
            }
        }

        private void FinishScan(DiskBatch batch, ScanPerformance performance, DiskDocument firstDocument)
        {
            EScanSettingsManager settings = EclipseScanManager.GetInstance().EScanSettingsManager;
            BatchPerformance batchPerformance = batch.Performance;
            batchPerformance.SheetCount = performance.SheetCount;
            batchPerformance.PageCount = performance.PageCount;
            batchPerformance.SheetsPerMinute = performance.SheetsPerMinute;
            batchPerformance.PagesPerMinute = performance.PagesPerMinute;
            batchPerformance.SecondsPerSheet = performance.SecondsPerSheet;
            batchPerformance.SecondsPerPage = performance.SecondsPerPage;
            batchPerformance.TotalTime = performance.TotalTime;
            batchPerformance.TotalCpuTime = performance.TotalCpuTime;
            batchPerformance.PercentCPU = performance.PercentCPU;
            batchPerformance.ProcessorCores = ScanPerformance.ProcessorCount;
            batchPerformance.ServerCount = ScanPerformance.VrsServerCount;
            batchPerformance.ScanDPI = performance.RawDPI;
            batchPerformance.Sides = settings.Sides.Value;
            batchPerformance.OutputColorMode = settings.OutputColorMode.Value;
            batchPerformance.MasterImageColorMode = settings.EffectiveRawImageColorMode;
            batchPerformance.PaperSize = settings.PaperSize.Value;
            batchPerformance.PaperOrientation = settings.PaperOrientation.Value;
            batchPerformance.FrontSideRotation = settings.RotateFront.Value;
            batchPerformance.BackSideRotation = settings.RotateBack.Value;
            batch.Save();
            Raise(BatchPageCountChanged, new BatchPageCountChangedEventArgs(batch.PageCount));
            if (firstDocument != null)
            {
                SetCurrentDocument(firstDocument.Number);
            }
        }

        #endregion
    }
}
