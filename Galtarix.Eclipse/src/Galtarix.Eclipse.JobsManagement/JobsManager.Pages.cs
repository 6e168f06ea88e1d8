namespace Galtarix.Eclipse.JobsManagement
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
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

        #region Splitting and merging documents

        /// <summary>
        /// True when a chosen page of the current document is not its first, so a new document can
        /// start there.
        /// </summary>
        public bool CanSplit()
        {
            DiskPage first = SelectedPages().OrderBy(page => page.Number).FirstOrDefault(page => page.OfDocument == CurrentDocument);
            return first != null && first.Number > 1;
        }

        /// <summary>
        /// Starts a new document at the first chosen page of the current document, holding it and
        /// the pages after it.
        /// </summary>
        public void SplitFromSelectedPages()
        {
            if (!CanSplit())
            {
                return;
            }
            DiskBatch batch = CurrentBatch;
            DiskDocument document = CurrentDocument;
            int nFirst = SelectedPages().Where(page => page.OfDocument == document).Min(page => page.Number) - 1;
            EditBatch(Resources.Undo_SplitDocument, () =>
            {
                DiskDocument added = new DiskDocument(batch);
                batch.Documents.Insert(document.Number, added);
                MovePages(document.Pages.GetRange(nFirst, document.PageCount - nFirst), added);
            });
        }

        /// <summary>
        /// Tells which merges the chosen documents allow: all of them into one (two or more), the
        /// first with the document before, the last with the document after.
        /// </summary>
        public void AvailableMerges(out bool bAll, out bool bPrevious, out bool bNext)
        {
            List<DiskDocument> documents = SelectedDocuments();
            bAll = documents.Count > 1;
            bPrevious = documents.Count > 0 && documents[0].Number > 1;
            bNext = documents.Count > 0 && documents[documents.Count - 1].Number < CurrentBatch.DocumentCount;
        }

        /// <summary>
        /// Appends the first chosen document to the document before it.
        /// </summary>
        public void MergeWithPreviousDocument()
        {
            List<DiskDocument> documents = SelectedDocuments();
            if (documents.Count > 0 && documents[0].Number > 1)
            {
                MergeDocuments(CurrentBatch.GetDocument(documents[0].Number - 1), new List<DiskDocument> { documents[0] });
            }
        }

        /// <summary>
        /// Appends the document after the last chosen document to it.
        /// </summary>
        public void MergeWithNextDocument()
        {
            List<DiskDocument> documents = SelectedDocuments();
            DiskDocument last = documents.LastOrDefault();
            if (last != null && last.Number < CurrentBatch.DocumentCount)
            {
                MergeDocuments(last, new List<DiskDocument> { CurrentBatch.GetDocument(last.Number + 1) });
            }
        }

        /// <summary>
        /// Appends the chosen documents to the first of them.
        /// </summary>
        public void MergeSelectedDocuments()
        {
            List<DiskDocument> documents = SelectedDocuments();
            if (documents.Count > 1)
            {
                MergeDocuments(documents[0], documents.GetRange(1, documents.Count - 1));
            }
        }

        /// <summary>
        /// Makes the current page the last of its document: the pages after it start a new
        /// document.
        /// </summary>
        public void DeleteEndOfDocuments()
        {
            DiskPage page = CurrentPage;
            if (page == null || page.Number == page.OfDocument.PageCount)
            {
                return;
            }
            DiskBatch batch = CurrentBatch;
            DiskDocument document = page.OfDocument;
            EditBatch(Resources.Undo_SplitDocument, () =>
            {
                DiskDocument added = new DiskDocument(batch);
                batch.Documents.Insert(document.Number, added);
                MovePages(document.Pages.GetRange(page.Number, document.PageCount - page.Number), added);
            });
        }

        private void MergeDocuments(DiskDocument target, List<DiskDocument> documents)
        {
            DiskBatch batch = CurrentBatch;
            EditBatch(Resources.Undo_MergeDocuments, () => documents.ForEach(document =>
            {
                MovePages(new List<DiskPage>(document.Pages), target);
                batch.Documents.Remove(document);
            }));
        }

        private static void MovePages(List<DiskPage> pages, DiskDocument target)
        {
            foreach (DiskPage page in pages)
            {
                page.OfDocument.Pages.Remove(page);
                target.Pages.Add(new DiskPage(target, page.FileName));
            }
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
