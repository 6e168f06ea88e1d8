namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.Properties;

    /// <summary>
    /// The pages and documents chosen in the thumbnail viewer and the commands on them: delete,
    /// cut, copy and paste, and the page images; each edit can be undone.
    /// </summary>
    public partial class JobsManager
    {
        #region Events

        /// <summary>
        /// Raised when the number of chosen documents of the open batch may have changed.
        /// </summary>
        public event EventHandler<BatchDocumentCountChangedEventArgs> BatchSelectedDocumentCountChanged;

        /// <summary>
        /// Raised when the number of chosen pages of the open batch may have changed.
        /// </summary>
        public event EventHandler<BatchPageCountChangedEventArgs> BatchSelectedPageCountChanged;

        /// <summary>
        /// Raised when the thumbnails of a batch's pages were made.
        /// </summary>
        public event EventHandler<DocumentThumbnailImagesLoadedSavedEventArgs> DocumentThumbnailImagesLoaded;

        /// <summary>
        /// Raised when the thumbnails of a batch's pages were kept.
        /// </summary>
        public event EventHandler<DocumentThumbnailImagesLoadedSavedEventArgs> DocumentThumbnailImagesSaved;

        #endregion

        #region Chosen pages and documents

        /// <summary>
        /// The chosen pages of the open batch.
        /// </summary>
        public List<DiskPage> SelectedPages()
        {
            return CurrentBatch == null ? new List<DiskPage>() : new List<DiskPage>(CurrentBatch.SelectedPages);
        }

        /// <summary>
        /// The documents of the open batch whose pages are all chosen.
        /// </summary>
        public List<DiskDocument> SelectedDocuments()
        {
            return CurrentBatch == null ? new List<DiskDocument>() : CurrentBatch.SelectedDocuments;
        }

        /// <summary>
        /// Chooses the given pages of the open batch.
        /// </summary>
        internal void SelectPages(IEnumerable<DiskPage> pages)
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null)
            {
                return;
            }
            batch.SelectedPages.Clear();
            foreach (DiskPage page in pages)
            {
                if (page.OfDocument != null && page.OfDocument.OfBatch == batch)
                {
                    batch.SelectedPages.Add(page);
                }
            }
            RaiseSelectionChanged(batch);
        }

        private void RaiseSelectionChanged(DiskBatch batch)
        {
            Raise(BatchSelectedDocumentCountChanged, new BatchDocumentCountChangedEventArgs(batch.SelectedDocumentCount));
            Raise(BatchSelectedPageCountChanged, new BatchPageCountChangedEventArgs(batch.SelectedPages.Count));
        }

        /// <summary>
        /// Deletes the chosen pages.
        /// </summary>
        /// <exception cref="EclipseCommonException">DeleteLastPageNotAllowed: a document would be
        /// left without pages; nothing is deleted.</exception>
        public void DeleteSelectedPages()
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null || batch.SelectedPages.Count == 0)
            {
                return;
            }
            foreach (DiskDocument document in batch.Documents)
            {
                if (document.PageCount > 0 && document.Pages.TrueForAll(batch.SelectedPages.Contains))
                {
                    throw ExceptionFactory.CreateException(ImageExceptionEnum.DeleteLastPageNotAllowed, document.Number);
                }
            }
            List<DiskPage> pages = new List<DiskPage>(batch.SelectedPages);
            EditBatch(Resources.Undo_DeletePages, () => pages.ForEach(page => page.OfDocument.Pages.Remove(page)));
        }

        /// <summary>
        /// Deletes the documents whose pages are all chosen.
        /// </summary>
        public void DeleteSelectedDocuments()
        {
            DiskBatch batch = CurrentBatch;
            List<DiskDocument> documents = SelectedDocuments();
            if (documents.Count == 0)
            {
                return;
            }
            EditBatch(Resources.Undo_DeleteDocuments, () => documents.ForEach(document => batch.Documents.Remove(document)));
        }

        /// <summary>
        /// Turns or mirrors the current page's image. The page gets a new image file, so that undo
        /// brings back the one before.
        /// </summary>
        internal void RotateFlipCurrentPage(RotateFlipType rotateFlipType, string description)
        {
            DiskPage page = CurrentPage;
            if (page == null)
            {
                return;
            }
            string fileName = Guid.NewGuid().ToString("N") + Path.GetExtension(page.FileName);
            using (Image image = Image.FromFile(page.ImageFile))
            {
                ImageFormat format = image.RawFormat;
                image.RotateFlip(rotateFlipType);
                image.Save(Path.Combine(CurrentBatch.BatchPath, fileName), format);
            }
            EditBatch(description, () => page.OfDocument.Pages[page.Number - 1] = new DiskPage(page.OfDocument, fileName));
        }

        /// <summary>
        /// Tells that the thumbnails of the batch's pages were made.
        /// </summary>
        internal void OnDocumentThumbnailImagesLoaded(DiskBatch batch)
        {
            Raise(DocumentThumbnailImagesLoaded, new DocumentThumbnailImagesLoadedSavedEventArgs(batch.Name));
        }

        #endregion

        #region Clipboard

        /// <summary>
        /// True when the clipboard holds something that can be pasted into the open batch.
        /// </summary>
        public bool CanPaste()
        {
            return CurrentBatch != null && ClipboardManager.GetInstance().HasContent;
        }

        /// <summary>
        /// Puts the chosen documents on the clipboard, or the chosen pages when no document is
        /// chosen whole.
        /// </summary>
        public void Copy()
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null || batch.SelectedPages.Count == 0)
            {
                return;
            }
            List<DiskDocument> documents = batch.SelectedDocuments;
            if (documents.Count > 0)
            {
                ClipboardManager.GetInstance().SetContent(documents, true);
                return;
            }
            List<DiskDocument> parts = new List<DiskDocument>();
            foreach (DiskDocument document in batch.Documents)
            {
                DiskDocument part = new DiskDocument(batch);
                part.Pages.AddRange(document.Pages.FindAll(batch.SelectedPages.Contains).ConvertAll(page => new DiskPage(part, page.FileName)));
                if (part.PageCount > 0)
                {
                    parts.Add(part);
                }
            }
            ClipboardManager.GetInstance().SetContent(parts, false);
        }

        /// <summary>
        /// Puts the chosen documents, or pages, on the clipboard and deletes them.
        /// </summary>
        public void Cut()
        {
            DiskBatch batch = CurrentBatch;
            if (batch == null || batch.SelectedPages.Count == 0)
            {
                return;
            }
            bool bDocuments = batch.SelectedDocumentCount > 0;
            Copy();
            if (bDocuments)
            {
                List<DiskDocument> documents = batch.SelectedDocuments;
                EditBatch(Resources.Undo_Cut, () => documents.ForEach(document => batch.Documents.Remove(document)));
            }
            else
            {
                List<DiskPage> pages = new List<DiskPage>(batch.SelectedPages);
                EditBatch(Resources.Undo_Cut, () => pages.ForEach(page => page.OfDocument.Pages.Remove(page)));
            }
        }

        /// <summary>
        /// Pastes what the clipboard holds into the open batch: documents after the current
        /// document, pages after the current page of the current document.
        /// </summary>
        /// <exception cref="EclipseCommonException">ErrorPasting: some page images of the
        /// clipboard could not be read; the others are pasted.</exception>
        public void Paste()
        {
            DiskBatch batch = CurrentBatch;
            if (!CanPaste())
            {
                return;
            }
            ClipboardManager clipboardManager = ClipboardManager.GetInstance();
            List<DiskDocument> documents = clipboardManager.GetContent();
            SortedList<string, string> failedPages = new SortedList<string, string>();
            SortedList<string, string> failedDocuments = new SortedList<string, string>();
            EditBatch(Resources.Undo_Paste, () =>
            {
                int documentIndex = batch.CurrentDocumentNumber;
                DiskDocument target = batch.CurrentDocument;
                int pageIndex = batch.CurrentPageNumber;
                for (int i = 0; i < documents.Count; i++)
                {
                    DiskDocument document = documents[i];
                    if (clipboardManager.HoldsDocuments || target == null)
                    {
                        target = document;
                        target.OfBatch = batch;
                        batch.Documents.Insert(documentIndex++, target);
                        pageIndex = 0;
                    }
                    List<DiskPage> pages = new List<DiskPage>(document.Pages);
                    if (target == document)
                    {
                        target.Pages.Clear();
                    }
                    for (int j = 0; j < pages.Count; j++)
                    {
                        string source = clipboardManager.GetImageFile(pages[j].FileName);
                        string fileName = Guid.NewGuid().ToString("N") + Path.GetExtension(source);
                        try
                        {
                            Directory.CreateDirectory(batch.BatchPath);
                            File.Copy(source, Path.Combine(batch.BatchPath, fileName));
                        }
                        catch (IOException)
                        {
                            failedPages[source] = string.Format(Resources.PageCaption, j + 1);
                            failedDocuments[source] = string.Format(Resources.DocumentCaption, i + 1);
                            continue;
                        }
                        target.Pages.Insert(pageIndex++, new DiskPage(target, fileName));
                    }
                }
            });
            if (failedPages.Count > 0)
            {
                EclipseCommonException exception = ExceptionFactory.CreateException(ImageExceptionEnum.ErrorPasting, failedPages.Count);
                exception.Data[ImageExceptionParamEnum.PartialIDPartMap.ToString()] = failedPages;
                exception.Data[ImageExceptionParamEnum.PartialIDDocDescMap.ToString()] = failedDocuments;
                exception.Data[ImageExceptionParamEnum.FailedToImportFiles.ToString()] = string.Join(Environment.NewLine, failedPages.Keys);
                throw exception;
            }
        }

        #endregion
    }
}
