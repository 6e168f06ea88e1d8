/*
 * Fills a ListView with one group per document of the JobsManager's current batch and one 96×128
 * thumbnail per page. The whole list is rebuilt whenever the batch, its counts, an index value or
 * a corrected page image changes. Initialize must be called before any event can arrive, and Exit
 * removes the same handlers again. Events raised off the UI thread are re-posted to it with
 * BeginInvoke. The list's selection is pushed back to JobsManager.SelectPages, except while
 * RefreshView is refilling the list, which m_bFilling guards. The current page is marked with the
 * HotTrack colour.
 */
namespace Galtarix.Eclipse.BatchThumbnailViewer
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.JobsManagement;
    using Galtarix.Eclipse.Properties;

    /// <summary>
    /// The thumbnail viewer: the pages of the open batch's documents, one group per document,
    /// processed by the image corrections or, in the packed layout, as scanned. The pages chosen
    /// in it are the ones the page and document commands act on; a double-click makes a page
    /// current.
    /// </summary>
    public class BatchThumbnailViewerManager : EclipseImageViewersManager
    {
        #region Members

        /// <summary>
        /// Both the image list and MakeThumbnail use this size, so each drawn bitmap matches its
        /// list slot.
        /// </summary>
        private static readonly Size s_ThumbnailSize = new Size(96, 128);

        private readonly ListView m_listView;
        /// <summary>
        /// Holds the thumbnail bitmaps; an item's image index is the position its thumbnail was
        /// added at in RefreshView.
        /// </summary>
        private readonly ImageList m_imageList = new ImageList { ImageSize = s_ThumbnailSize, ColorDepth = ColorDepth.Depth24Bit };
        private JobsManager m_jobsManager;
        private ECorrectionsManager m_correctionsManager;
        /// <summary>
        /// False draws pages through the corrections; true draws them as scanned.
        /// </summary>
        private bool m_bPackedLayout;
        /// <summary>
        /// True while RefreshView rebuilds the items. Clearing items and setting item.Selected
        /// raise SelectedIndexChanged, which must not push a half-built selection to the
        /// JobsManager.
        /// </summary>
        private bool m_bFilling;

        #endregion

        /// <summary>
        /// Creates the viewer.
        /// </summary>
        public BatchThumbnailViewerManager() : base(EclipseImageViewerID.OriginalViewer, new ListView())
        {
            // The base class was handed the ListView; the cast gets it back for setup.
            m_listView = (ListView)ImageViewerUI;
            m_listView.Dock = DockStyle.Fill;
            m_listView.View = View.LargeIcon;
            m_listView.MultiSelect = true;
            m_listView.HideSelection = false;
            m_listView.ShowGroups = true;
            m_listView.LargeImageList = m_imageList;
            m_listView.SelectedIndexChanged += new EventHandler(ListView_SelectedIndexChanged);
            m_listView.DoubleClick += new EventHandler(ListView_DoubleClick);
        }

        #region Methods

        /// <summary>
        /// Shows the pages of the open batch and follows them, with the corrections.
        /// </summary>
        public void Initialize(JobsManager jobsManager, ECorrectionsManager correctionsManager)
        {
            m_jobsManager = jobsManager;
            m_correctionsManager = correctionsManager;
            // Every content change triggers a full rebuild; only a change of current page is
            // handled without redrawing thumbnails.
            m_jobsManager.CurrentBatchChanged += new EventHandler(Batch_Changed);
            m_jobsManager.BatchDocumentCountChanged += new EventHandler<BatchDocumentCountChangedEventArgs>(Batch_Changed);
            m_jobsManager.BatchPageCountChanged += new EventHandler<BatchPageCountChangedEventArgs>(Batch_Changed);
            m_jobsManager.CurrentPageChanged += new EventHandler(CurrentPage_Changed);
            m_jobsManager.IndexValueChanged += new EventHandler<IndexValueChangedEventArgs>(Batch_Changed);
            m_correctionsManager.VrsImageManager.PageChanged += new EventHandler(Batch_Changed);
        }

        /// <summary>
        /// Stops following the open batch.
        /// </summary>
        public void Exit()
        {
            // Delegates over the same method and target compare equal, so these new instances
            // remove the handlers added in Initialize.
            m_jobsManager.CurrentBatchChanged -= new EventHandler(Batch_Changed);
            m_jobsManager.BatchDocumentCountChanged -= new EventHandler<BatchDocumentCountChangedEventArgs>(Batch_Changed);
            m_jobsManager.BatchPageCountChanged -= new EventHandler<BatchPageCountChangedEventArgs>(Batch_Changed);
            m_jobsManager.CurrentPageChanged -= new EventHandler(CurrentPage_Changed);
            m_jobsManager.IndexValueChanged -= new EventHandler<IndexValueChangedEventArgs>(Batch_Changed);
            m_correctionsManager.VrsImageManager.PageChanged -= new EventHandler(Batch_Changed);
        }

        /// <summary>
        /// Shows the pages as scanned (packed layout) or processed by the corrections.
        /// </summary>
        public override void ShowPackedLayout(bool bPackedLayout)
        {
            // Refreshes only on a real change, since a rebuild redraws every thumbnail.
            if (bPackedLayout != m_bPackedLayout)
            {
                m_bPackedLayout = bPackedLayout;
                RefreshView();
            }
        }

        /// <inheritdoc/>
        protected override void RefreshView()
        {
            DiskBatch batch = m_jobsManager.CurrentBatch;
            // A hidden list or no batch leaves the list as it is; a later refresh while visible
            // fills it.
            if (!m_listView.Visible || batch == null)
            {
                return;
            }
            // Set before the items are cleared, because clearing a selection also raises
            // SelectedIndexChanged.
            m_bFilling = true;
            m_listView.BeginUpdate();
            try
            {
                m_listView.Items.Clear();
                m_listView.Groups.Clear();
                // Disposes the old thumbnails before new ones are added, so image indexes start
                // again at 0.
                ClearImages();
                // Read before the rebuild so the new items can be selected again to match.
                List<DiskPage> selectedPages = m_jobsManager.SelectedPages();
                DiskPage currentPage = m_jobsManager.CurrentPage;
                foreach (DiskDocument document in batch.Documents)
                {
                    // Group key is the document number; the header shows the document title.
                    ListViewGroup group = m_listView.Groups.Add(document.Number.ToString(), document.Title);
                    foreach (DiskPage page in document.Pages)
                    {
                        m_imageList.Images.Add(MakeThumbnail(page));
                        // Count - 1 is the image just added; for example, the third page in the
                        // whole batch gets index 2.
                        ListViewItem item = new ListViewItem(string.Format(Resources.PageCaption, page.Number), m_imageList.Images.Count - 1, group);
                        item.Tag = page;
                        // Selecting here raises no SelectPages call, because m_bFilling is set.
                        item.Selected = selectedPages.Contains(page);
                        item.ForeColor = page == currentPage ? SystemColors.HotTrack : SystemColors.WindowText;
                        m_listView.Items.Add(item);
                    }
                }
            }
            finally
            {
                // Runs in finally so painting resumes and the flag clears even if a thumbnail
                // fails to load.
                m_listView.EndUpdate();
                m_bFilling = false;
            }
            // Raised only after a completed fill; the early return above skips it.
            m_jobsManager.OnDocumentThumbnailImagesLoaded(batch);
        }

        /// <summary>
        /// The page's image, as scanned or processed, fitted into the thumbnail's size.
        /// </summary>
        private Image MakeThumbnail(DiskPage page)
        {
            Bitmap thumbnail = new Bitmap(s_ThumbnailSize.Width, s_ThumbnailSize.Height);
            using (Graphics graphics = Graphics.FromImage(thumbnail))
            {
                graphics.Clear(Color.White);
                // A missing image file leaves a white tile that has only the border.
                if (File.Exists(page.ImageFile))
                {
                    // The stream stays open while the image is used, as Image.FromStream requires.
                    using (FileStream stream = File.OpenRead(page.ImageFile))
                    using (Image image = Image.FromStream(stream))
                    using (Image shown = m_bPackedLayout ? new Bitmap(image) : m_correctionsManager.ProcessImage(image))
                    {
                        // The smaller ratio makes the page fit both ways. A 1000×2000 page gives
                        // min(0.096, 0.064) = 0.064, so it is drawn 64×128 at x = 16, y = 0. Small
                        // pages are scaled up the same way.
                        double dScale = Math.Min((double)s_ThumbnailSize.Width / shown.Width, (double)s_ThumbnailSize.Height / shown.Height);
                        int nWidth = (int)(shown.Width * dScale);
                        int nHeight = (int)(shown.Height * dScale);
                        graphics.DrawImage(shown, (s_ThumbnailSize.Width - nWidth) / 2, (s_ThumbnailSize.Height - nHeight) / 2, nWidth, nHeight);
                    }
                }
                // Drawn after the image so the border lies on top. Width - 1 is used because
                // DrawRectangle covers one pixel more than its width.
                graphics.DrawRectangle(Pens.Gray, 0, 0, s_ThumbnailSize.Width - 1, s_ThumbnailSize.Height - 1);
            }
            return thumbnail;
        }

        private void ClearImages()
        {
            // The images are gathered first, removed from the list, and then disposed.
            List<Image> images = new List<Image>();
            foreach (Image image in m_imageList.Images)
            {
                images.Add(image);
            }
            m_imageList.Images.Clear();
            images.ForEach(image => image.Dispose());
        }

        private void Batch_Changed(object sender, EventArgs e)
        {
            // Re-posts the same event to the UI thread without waiting, and lets that call do the
            // work.
            if (m_listView.InvokeRequired)
            {
                m_listView.BeginInvoke(new EventHandler(Batch_Changed), sender, e);
                return;
            }
            // Empties the list directly, because RefreshView returns early when there is no batch.
            if (m_jobsManager.CurrentBatch == null)
            {
                m_listView.Items.Clear();
                ClearImages();
                return;
            }
            RefreshView();
        }

        private void CurrentPage_Changed(object sender, EventArgs e)
        {
            if (m_listView.InvokeRequired)
            {
                m_listView.BeginInvoke(new EventHandler(CurrentPage_Changed), sender, e);
                return;
            }
            DiskPage currentPage = m_jobsManager.CurrentPage;
            foreach (ListViewItem item in m_listView.Items)
            {
                // Tag is compared by reference; only colours change, and the thumbnails stay as
                // they are.
                item.ForeColor = item.Tag == currentPage ? SystemColors.HotTrack : SystemColors.WindowText;
                if (item.Tag == currentPage)
                {
                    // Scrolls the current page's thumbnail into view.
                    item.EnsureVisible();
                }
            }
        }

        private void ListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_bFilling)
            {
                return;
            }
            List<DiskPage> pages = new List<DiskPage>();
            foreach (ListViewItem item in m_listView.SelectedItems)
            {
                pages.Add((DiskPage)item.Tag);
            }
            // Replaces the whole selection on every change; an empty list means nothing is
            // selected.
            m_jobsManager.SelectPages(pages);
        }

        private void ListView_DoubleClick(object sender, EventArgs e)
        {
            // The focused item is the one double-clicked; it is null when no item has focus.
            ListViewItem item = m_listView.FocusedItem;
            if (item != null)
            {
                DiskPage page = (DiskPage)item.Tag;
                OnPageDblClick(page.OfDocument.Number, page.Number);
            }
        }

        #endregion
    }
}
