/*
 * Shows the current page of the open batch as two pictures: the file as loaded, and the same image
 * passed through the corrections manager. Initialize subscribes to the jobs and corrections
 * events, and every handler is marshalled to the UI thread. Page events reload both images through
 * RefreshView, and zone events only repaint them. LayoutView places the two scrolling panels
 * alone, in a split container or on tabs. ApplyZoom sizes both stretched pictures at one
 * percentage, which is computed from the zoom mode and the processed panel's size. While indexing,
 * a left-button drag on either picture sets the current index field's zone in image pixels, and
 * Picture_Paint draws every field's zone back on the page.
 */
namespace Galtarix.Eclipse.ImagesViewers
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.JobsManagement;
    using Galtarix.Eclipse.Properties;

    /// <summary>
    /// The single image viewer: the current page of the open batch, its image as scanned
    /// (original) and as the image corrections make it (processed), alone, side by side or on
    /// tabs, zoomed to a zoom mode or a scale.
    /// </summary>
    public class SingleImageViewerManager : EclipseImageViewersManager, IEclipseZoomManager
    {
        #region Members

        /// <summary>
        /// Every clamped scale stays between 5 and 800 percent. One zoom step multiplies by 1.25 or
        /// divides by it, so 100 goes to 125 or 80.
        /// </summary>
        private const int c_nMinZoomScale = 5;
        private const int c_nMaxZoomScale = 800;
        private const double c_dZoomStep = 1.25;

        /// <summary>
        /// AutoScroll lets a picture zoomed larger than its panel be scrolled. ApplyZoom measures
        /// only the processed panel.
        /// </summary>
        private readonly Panel m_originalPanel = new Panel { AutoScroll = true, Dock = DockStyle.Fill, BackColor = SystemColors.AppWorkspace };
        private readonly Panel m_processedPanel = new Panel { AutoScroll = true, Dock = DockStyle.Fill, BackColor = SystemColors.AppWorkspace };
        /// <summary>
        /// StretchImage makes the picture's size, set in ApplyZoom, the size at which the image is
        /// drawn.
        /// </summary>
        private readonly PictureBox m_originalPicture = new PictureBox { SizeMode = PictureBoxSizeMode.StretchImage };
        private readonly PictureBox m_processedPicture = new PictureBox { SizeMode = PictureBoxSizeMode.StretchImage };
        private readonly SplitContainer m_splitContainer = new SplitContainer { Dock = DockStyle.Fill };
        private readonly TabControl m_tabControl = new TabControl { Dock = DockStyle.Fill };
        private readonly TabPage m_originalTabPage = new TabPage(Resources.SingleImageViewer_Original);
        private readonly TabPage m_processedTabPage = new TabPage(Resources.SingleImageViewer_Processed);
        private readonly ToolTip m_toolTip = new ToolTip();
        /// <summary>
        /// Default delay, kept so that SetTooltipInitialDelayOneTime lasts for a single popup; the
        /// Popup handler puts it back.
        /// </summary>
        private readonly int m_nToolTipInitialDelay;

        private JobsManager m_jobsManager;
        private ECorrectionsManager m_correctionsManager;
        /// <summary>
        /// In the fitting modes, m_nZoomScale is overwritten by ApplyZoom with the computed scale,
        /// so it always holds the scale in effect.
        /// </summary>
        private EclipseZoomMode m_zoomMode = EclipseZoomMode.BestFit;
        private int m_nZoomScale = 100;
        /// <summary>
        /// Non-null only between a zone-starting press and its release, and it names the picture
        /// being dragged on. m_zoneDragged is in that picture's zoomed pixels.
        /// </summary>
        private PictureBox m_zonePicture;
        private Point m_zoneStart;
        private Rectangle m_zoneDragged = Rectangle.Empty;

        #endregion

        /// <summary>
        /// Creates the viewer, showing the original and processed images side by side.
        /// </summary>
        public SingleImageViewerManager() : base(EclipseImageViewerID.IndexingViewer, new Panel { Dock = DockStyle.Fill })
        {
            m_originalPanel.Controls.Add(m_originalPicture);
            m_processedPanel.Controls.Add(m_processedPicture);
            m_tabControl.TabPages.Add(m_originalTabPage);
            m_tabControl.TabPages.Add(m_processedTabPage);
            foreach (PictureBox picture in new[] { m_originalPicture, m_processedPicture })
            {
                picture.MouseDown += new MouseEventHandler(Picture_MouseDown);
                picture.MouseMove += new MouseEventHandler(Picture_MouseMove);
                picture.MouseUp += new MouseEventHandler(Picture_MouseUp);
                picture.Paint += new PaintEventHandler(Picture_Paint);
                // Added after Picture_MouseUp, so it runs after a zone drag has been handled, and
                // it runs for every release with any button.
                picture.MouseUp += (sender, e) => SingleImageViewerMouseUp?.Invoke(this, EventArgs.Empty);
                // The double-click toggles to the two-image view only from the tabbed view; from
                // the single or two-image views it goes to tabs.
                picture.DoubleClick += (sender, e) => OnRequestChangeViewMode(ViewMode == EclipseImageViewModes.TabbedView ? EclipseImageViewModes.TwoImagesView : EclipseImageViewModes.TabbedView);
            }
            m_nToolTipInitialDelay = m_toolTip.InitialDelay;
            m_toolTip.Popup += (sender, e) => m_toolTip.InitialDelay = m_nToolTipInitialDelay;
            // A resized panel re-fits the fitting modes; in the None mode the same scale is kept.
            m_processedPanel.Resize += (sender, e) => ApplyZoom();
            // Keeps the splitter in the middle but never below Panel1's minimum size.
            m_splitContainer.SizeChanged += (sender, e) => m_splitContainer.SplitterDistance = Math.Max(m_splitContainer.Panel1MinSize, m_splitContainer.Width / 2);
            LayoutView(EclipseImageViewModes.TwoImagesView);
        }

        #region Events

        /// <summary>
        /// Raised when a mouse button is released over the page.
        /// </summary>
        public event EventHandler SingleImageViewerMouseUp;

        /// <inheritdoc/>
        public event EventHandler<EventArgs> RequestUpdateZoomModeUI;

        /// <inheritdoc/>
        public event EventHandler<EventArgs> RequestUpdateZoomScaleUI;

        #endregion

        #region Properties

        /// <summary>
        /// The zoom mode.
        /// </summary>
        public EclipseZoomMode ZoomMode
        {
            get { return m_zoomMode; }
        }

        /// <summary>
        /// The scale, in percent.
        /// </summary>
        public int ZoomScale
        {
            get { return m_nZoomScale; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the current page of the open batch and follows it, with the corrections.
        /// </summary>
        public void Initialize(JobsManager jobsManager, ECorrectionsManager correctionsManager)
        {
            // Must run before any page is shown or command handled, since RefreshView, OnCommand
            // and the handlers use both managers without null checks.
            m_jobsManager = jobsManager;
            m_correctionsManager = correctionsManager;
            // Page and batch changes reload the images, while field and zone changes only repaint
            // the zones over the same images.
            m_jobsManager.CurrentBatchChanged += new EventHandler(Page_Changed);
            m_jobsManager.CurrentPageChanged += new EventHandler(Page_Changed);
            m_correctionsManager.VrsImageManager.PageChanged += new EventHandler(Page_Changed);
            m_jobsManager.CurrentIndexFieldChanged += new EventHandler(Zones_Changed);
            m_jobsManager.CurrentIndexFieldSettingsChanged += new EventHandler<IndexFieldSettingChangedEventArgs>(Zones_Changed);
            m_jobsManager.CurrentDocumentZonesUpdated += new EventHandler<OcrZonesUpdatedEventArgs>(Zones_Changed);
        }

        /// <summary>
        /// Stops following the open batch.
        /// </summary>
        public void Exit()
        {
            // A new delegate with the same target and method equals the one added, so each line
            // removes its subscription. Calling Exit before Initialize throws.
            m_jobsManager.CurrentBatchChanged -= new EventHandler(Page_Changed);
            m_jobsManager.CurrentPageChanged -= new EventHandler(Page_Changed);
            m_correctionsManager.VrsImageManager.PageChanged -= new EventHandler(Page_Changed);
            m_jobsManager.CurrentIndexFieldChanged -= new EventHandler(Zones_Changed);
            m_jobsManager.CurrentIndexFieldSettingsChanged -= new EventHandler<IndexFieldSettingChangedEventArgs>(Zones_Changed);
            m_jobsManager.CurrentDocumentZonesUpdated -= new EventHandler<OcrZonesUpdatedEventArgs>(Zones_Changed);
        }

        /// <inheritdoc/>
        public override void OnCommand(EclipseViewerCommand eViewerCommand)
        {
            // Commands not listed here are ignored by this viewer.
            switch (eViewerCommand)
            {
                case EclipseViewerCommand.SingleImageView:
                    LayoutView(EclipseImageViewModes.SingleImageView);
                    break;
                case EclipseViewerCommand.TwoImagesView:
                    LayoutView(EclipseImageViewModes.TwoImagesView);
                    break;
                case EclipseViewerCommand.TabbedView:
                    LayoutView(EclipseImageViewModes.TabbedView);
                    break;
                case EclipseViewerCommand.FlipPageHorizontal:
                    m_jobsManager.RotateFlipCurrentPage(RotateFlipType.RotateNoneFlipX, Resources.Undo_FlipPageHorizontal);
                    break;
            }
        }

        /// <summary>
        /// Makes the page's tooltip wait the given time, in milliseconds, the next time it shows.
        /// </summary>
        public void SetTooltipInitialDelayOneTime(int nInitialDelay)
        {
            m_toolTip.InitialDelay = nInitialDelay;
        }

        /// <summary>
        /// How far the processed image is scrolled.
        /// </summary>
        public Point GetViewOffset()
        {
            // AutoScrollPosition reads back negative when scrolled, so it is negated to give a
            // positive distance.
            return new Point(-m_processedPanel.AutoScrollPosition.X, -m_processedPanel.AutoScrollPosition.Y);
        }

        /// <summary>
        /// Zooms and scrolls the view as it was.
        /// </summary>
        /// <param name="zoomMode">The zoom mode.</param>
        /// <param name="nZoomScale">The scale, for the zoom mode None.</param>
        /// <param name="viewOffset">How far the processed image is scrolled.</param>
        /// <param name="originalViewOffset">How far the original image is scrolled.</param>
        public void SetViewPreferences(EclipseZoomMode zoomMode, int nZoomScale, Point viewOffset, Point originalViewOffset)
        {
            m_zoomMode = zoomMode;
            m_nZoomScale = nZoomScale;
            // Zoom is applied first so the scroll range fits the new picture size before the
            // positions are set. The setter takes positive values, matching GetViewOffset. The
            // scale is used unclamped when the mode is None.
            ApplyZoom();
            m_processedPanel.AutoScrollPosition = viewOffset;
            m_originalPanel.AutoScrollPosition = originalViewOffset;
        }

        /// <summary>
        /// The scale, in percent, at which the zoom mode shows an image of the given size in a
        /// window of the given size; the given scale for the zoom mode None. Fitting the width
        /// leaves room for the vertical scroll bar, fitting the height for the horizontal one.
        /// </summary>
        internal static int GetZoomScale(EclipseZoomMode zoomMode, Size imageSize, Size windowSize, int nZoomScale)
        {
            // A zero-sized image would divide by zero, so the given scale is returned unchanged.
            if (imageSize.Width <= 0 || imageSize.Height <= 0)
            {
                return nZoomScale;
            }
            double dWidthScale = 100.0 * windowSize.Width / imageSize.Width;
            double dHeightScale = 100.0 * windowSize.Height / imageSize.Height;
            // Fitting one side so that the image overflows the other brings in a scroll bar on the
            // fitted side, so these scales leave its room out.
            double dScrolledWidthScale = 100.0 * (windowSize.Width - SystemInformation.VerticalScrollBarWidth) / imageSize.Width;
            double dScrolledHeightScale = 100.0 * (windowSize.Height - SystemInformation.HorizontalScrollBarHeight) / imageSize.Height;
            switch (zoomMode)
            {
                case EclipseZoomMode.ActualZoom:
                    // ActualZoom returns 100, and the default case returns the given scale, both
                    // without clamping.
                    return 100;
                case EclipseZoomMode.BestFit:
                    return ClampScale((int)Math.Min(dWidthScale, dHeightScale));
                case EclipseZoomMode.FitHeight:
                    // Example: a 1000x2000 image in an 800x1000 window gives width scale 80 and
                    // height scale 50. FitHeight finds 80 < 50 false, so no scroll bar is expected
                    // and it returns 50. FitWidth finds 50 < 80, so the page will scroll
                    // vertically, and it returns (800 - bar width) / 1000 * 100, truncated.
                    return ClampScale((int)(dWidthScale < dHeightScale ? dScrolledHeightScale : dHeightScale));
                case EclipseZoomMode.FitWidth:
                    return ClampScale((int)(dHeightScale < dWidthScale ? dScrolledWidthScale : dWidthScale));
                default:
                    return nZoomScale;
            }
        }

        /// <inheritdoc/>
        protected override void RefreshView()
        {
            // Nothing is loaded while hidden, and the pictures keep their old images until a
            // refresh runs while visible.
            if (!ImageViewerUI.Visible)
            {
                return;
            }
            DiskPage page = m_jobsManager.CurrentPage;
            Image original = null;
            Image processed = null;
            if (page != null && File.Exists(page.ImageFile))
            {
                // Image.FromStream needs its stream for the image's whole life, so the image is
                // copied into a new Bitmap and both are disposed. This leaves the file unlocked.
                using (FileStream stream = File.OpenRead(page.ImageFile))
                using (Image image = Image.FromStream(stream))
                {
                    original = new Bitmap(image);
                }
                processed = m_correctionsManager.ProcessImage(original);
            }
            // Empty pictures are hidden when there is no page or its file is missing.
            SetImage(m_originalPicture, original);
            SetImage(m_processedPicture, processed);
            // The tooltip shows the document number and page number, and it is cleared when there
            // is no page.
            string strToolTip = page == null ? string.Empty : string.Format(Resources.SingleImageViewer_PageToolTip, page.OfDocument.Number, page.Number);
            m_toolTip.SetToolTip(m_originalPicture, strToolTip);
            m_toolTip.SetToolTip(m_processedPicture, strToolTip);
            ApplyZoom();
        }

        private static void SetImage(PictureBox picture, Image image)
        {
            // The new image is set before the old one is disposed, so the picture never paints a
            // disposed image.
            Image oldImage = picture.Image;
            picture.Image = image;
            picture.Visible = image != null;
            if (oldImage != null)
            {
                oldImage.Dispose();
            }
        }

        /// <summary>
        /// Puts the original and processed images where the view mode shows them.
        /// </summary>
        private void LayoutView(EclipseImageViewModes eViewMode)
        {
            Control view = ImageViewerUI;
            view.SuspendLayout();
            // Every container is emptied first, so each panel has one parent and the view holds a
            // single layout.
            view.Controls.Clear();
            m_splitContainer.Panel1.Controls.Clear();
            m_splitContainer.Panel2.Controls.Clear();
            m_originalTabPage.Controls.Clear();
            m_processedTabPage.Controls.Clear();
            switch (eViewMode)
            {
                case EclipseImageViewModes.SingleImageView:
                    // The single view shows only the processed image.
                    view.Controls.Add(m_processedPanel);
                    break;
                case EclipseImageViewModes.TabbedView:
                    m_originalTabPage.Controls.Add(m_originalPanel);
                    m_processedTabPage.Controls.Add(m_processedPanel);
                    view.Controls.Add(m_tabControl);
                    break;
                // TwoImagesView and any other mode get the split layout.
                default:
                    m_splitContainer.Panel1.Controls.Add(m_originalPanel);
                    m_splitContainer.Panel2.Controls.Add(m_processedPanel);
                    view.Controls.Add(m_splitContainer);
                    break;
            }
            view.ResumeLayout();
            SetViewMode(eViewMode);
            ApplyZoom();
        }

        /// <summary>
        /// Sizes the images at the scale of the zoom mode for the window that shows them.
        /// </summary>
        private void ApplyZoom()
        {
            // The original image stands in when processing gave none; with no image at all, sizes
            // and scale stay as they are.
            Image image = m_processedPicture.Image ?? m_originalPicture.Image;
            if (image == null)
            {
                return;
            }
            // The whole panel size is used, scroll bars included, which is why GetZoomScale allows
            // room for them.
            int nZoomScale = GetZoomScale(m_zoomMode, image.Size, m_processedPanel.Size, m_nZoomScale);
            bool bChanged = nZoomScale != m_nZoomScale;
            m_nZoomScale = nZoomScale;
            foreach (PictureBox picture in new[] { m_originalPicture, m_processedPicture })
            {
                if (picture.Image != null)
                {
                    // Integer percent with truncation: a 1000-pixel-wide image at 78 percent
                    // becomes 780 pixels wide.
                    picture.Size = new Size(picture.Image.Width * m_nZoomScale / 100, picture.Image.Height * m_nZoomScale / 100);
                }
            }
            // The scale UI is told only when a fitting mode produced a new scale.
            if (bChanged)
            {
                RequestUpdateZoomScaleUI?.Invoke(this, EventArgs.Empty);
            }
        }

        private static int ClampScale(int nZoomScale)
        {
            return Math.Max(c_nMinZoomScale, Math.Min(c_nMaxZoomScale, nZoomScale));
        }

        private void Page_Changed(object sender, EventArgs e)
        {
            // The managers may raise events off the UI thread; BeginInvoke reposts the handler
            // there and returns without waiting.
            if (ImageViewerUI.InvokeRequired)
            {
                ImageViewerUI.BeginInvoke(new EventHandler(Page_Changed), sender, e);
                return;
            }
            RefreshView();
        }

        private void Zones_Changed(object sender, EventArgs e)
        {
            if (ImageViewerUI.InvokeRequired)
            {
                ImageViewerUI.BeginInvoke(new EventHandler(Zones_Changed), sender, e);
                return;
            }
            // Repainting runs Picture_Paint, which redraws the zones.
            m_originalPicture.Invalidate();
            m_processedPicture.Invalidate();
        }

        /// <summary>
        /// The page shown while indexing when it is a page of the current document that has a
        /// current index field; else null.
        /// </summary>
        private DiskPage GetZonePage()
        {
            DiskPage page = m_jobsManager == null ? null : m_jobsManager.CurrentPage;
            // Zones are edited and drawn only in the indexing mode, only for a page of the current
            // document, and only when an index field is current.
            return EclipseViewersManager.GetInstance().WorkingMode == EclipseWorkingMode.Indexing && page != null
                && page.OfDocument == m_jobsManager.CurrentDocument && m_jobsManager.CurrentIndexField != null ? page : null;
        }

        /// <summary>
        /// A rectangle on the picture in pixels of its image (toImage), or one in pixels of its
        /// image on the picture as zoomed.
        /// </summary>
        private static Rectangle ScaleZone(PictureBox picture, Rectangle zone, bool toImage)
        {
            // Example: a 1000-pixel-wide image shown 500 wide gives 2 toward the image and 0.5
            // back. A zone from x 10 to 105 on the picture maps to 20 to 210 in the image.
            double dScaleX = toImage ? (double)picture.Image.Width / picture.Width : (double)picture.Width / picture.Image.Width;
            double dScaleY = toImage ? (double)picture.Image.Height / picture.Height : (double)picture.Height / picture.Image.Height;
            // Left and top are truncated and right and bottom rounded up, so the result covers
            // every pixel the zone touches.
            return Rectangle.FromLTRB((int)(zone.Left * dScaleX), (int)(zone.Top * dScaleY), (int)Math.Ceiling(zone.Right * dScaleX), (int)Math.Ceiling(zone.Bottom * dScaleY));
        }

        private void Picture_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a left press while a zone can be set starts a drag, and any earlier dragged
            // rectangle is dropped.
            if (e.Button == MouseButtons.Left && GetZonePage() != null)
            {
                m_zonePicture = (PictureBox)sender;
                m_zoneStart = e.Location;
                m_zoneDragged = Rectangle.Empty;
            }
        }

        private void Picture_MouseMove(object sender, MouseEventArgs e)
        {
            if (m_zonePicture == sender)
            {
                // Normalised so that dragging up or left still gives a positive width and height.
                m_zoneDragged = Rectangle.FromLTRB(Math.Min(m_zoneStart.X, e.X), Math.Min(m_zoneStart.Y, e.Y), Math.Max(m_zoneStart.X, e.X), Math.Max(m_zoneStart.Y, e.Y));
                m_zonePicture.Invalidate();
            }
        }

        /// <summary>
        /// A rectangle dragged on the page while indexing is the current index field's zone there;
        /// a press and release that moves less than the system's drag size is a click.
        /// </summary>
        private void Picture_MouseUp(object sender, MouseEventArgs e)
        {
            if (m_zonePicture != sender)
            {
                return;
            }
            // Takes the release point as the rectangle's last corner.
            Picture_MouseMove(sender, e);
            PictureBox picture = m_zonePicture;
            // The drag ends here whether or not the zone is kept, and the repaint removes the
            // dragged rectangle.
            m_zonePicture = null;
            picture.Invalidate();
            DiskPage page = GetZonePage();
            // Clipped to the image, so dragging past the edge keeps only the part on the page.
            Rectangle zone = Rectangle.Intersect(ScaleZone(picture, m_zoneDragged, true), new Rectangle(Point.Empty, picture.Image.Size));
            Size dragSize = SystemInformation.DragSize;
            // Measured in zoomed pixels: moving under the system drag size in both directions
            // counts as a click and changes nothing.
            bool bDragged = m_zoneDragged.Width >= dragSize.Width || m_zoneDragged.Height >= dragSize.Height;
            // The page is looked up again at release, and a clipped zone must be at least 2 image
            // pixels each way.
            if (page != null && bDragged && zone.Width > 1 && zone.Height > 1)
            {
                m_jobsManager.SetCurrentIndexFieldZone(page.Number, zone);
            }
        }

        /// <summary>
        /// Draws the zones of the current document's index fields on the page shown while
        /// indexing, the current field's apart, and the rectangle being dragged.
        /// </summary>
        private void Picture_Paint(object sender, PaintEventArgs e)
        {
            PictureBox picture = (PictureBox)sender;
            DiskPage page = GetZonePage();
            if (page == null || picture.Image == null)
            {
                return;
            }
            foreach (IndexField field in m_jobsManager.CurrentJob.IndexFields)
            {
                // The document's own value zone wins, and the field's default zone is used when it
                // has none.
                Rectangle zone = page.OfDocument.GetIndexValueData(field.Id).Zone;
                if (zone.IsEmpty)
                {
                    zone = field.Zone;
                }
                // Only fields placed on this page number are drawn, in red for the current field
                // and blue for the rest, with a 2-pixel pen.
                if (!zone.IsEmpty && field.OnPage == page.Number)
                {
                    using (Pen pen = new Pen(field == m_jobsManager.CurrentIndexField ? Color.Red : Color.Blue, 2))
                    {
                        e.Graphics.DrawRectangle(pen, ScaleZone(picture, zone, false));
                    }
                }
            }
            if (m_zonePicture == picture)
            {
                // Already in picture pixels, so it is drawn without scaling.
                e.Graphics.DrawRectangle(Pens.Red, m_zoneDragged);
            }
        }

        #endregion

        #region IEclipseZoomManager

        /// <inheritdoc/>
        public EclipseZoomMode Zoom_GetZoomMode()
        {
            return m_zoomMode;
        }

        /// <inheritdoc/>
        public void Zoom_SetZoomMode(EclipseZoomMode zoomMode)
        {
            m_zoomMode = zoomMode;
            // ApplyZoom may also raise the scale event when the new mode changes the scale.
            ApplyZoom();
            RequestUpdateZoomModeUI?.Invoke(this, EventArgs.Empty);
        }

        /// <inheritdoc/>
        public int Zoom_GetZoomScale()
        {
            return m_nZoomScale;
        }

        /// <inheritdoc/>
        public void Zoom_SetZoomScale(int nZoomScale)
        {
            // Any explicit scale leaves the fitting modes for None. The mode UI is told only when
            // the mode really changed.
            bool bModeChanged = m_zoomMode != EclipseZoomMode.None;
            m_zoomMode = EclipseZoomMode.None;
            m_nZoomScale = ClampScale(nZoomScale);
            // In the None mode ApplyZoom keeps the clamped scale, so it raises no second scale
            // event.
            ApplyZoom();
            RequestUpdateZoomScaleUI?.Invoke(this, EventArgs.Empty);
            if (bModeChanged)
            {
                RequestUpdateZoomModeUI?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <inheritdoc/>
        public string Zoom_GetZoomScaleText()
        {
            return string.Format(Resources.SingleImageViewer_ZoomScaleFormat, m_nZoomScale);
        }

        /// <inheritdoc/>
        public int Zoom_GetMinZoomScale()
        {
            return c_nMinZoomScale;
        }

        /// <inheritdoc/>
        public int Zoom_GetMaxZoomScale()
        {
            return c_nMaxZoomScale;
        }

        /// <inheritdoc/>
        public void Zoom_ZoomIn(bool bKeepCenter)
        {
            ZoomBy(c_dZoomStep, bKeepCenter);
        }

        /// <inheritdoc/>
        public void Zoom_ZoomOut(bool bKeepCenter)
        {
            ZoomBy(1 / c_dZoomStep, bKeepCenter);
        }

        private void ZoomBy(double dFactor, bool bKeepCenter)
        {
            Size client = m_processedPanel.ClientSize;
            Point offset = GetViewOffset();
            // The centre of the client area, divided by the percentage, is position-per-percent,
            // which stays fixed while zooming.
            double dCenterX = (offset.X + client.Width / 2.0) / m_nZoomScale;
            double dCenterY = (offset.Y + client.Height / 2.0) / m_nZoomScale;
            // Rounded, then clamped by Zoom_SetZoomScale: zooming out from 5 gives 4, which stays
            // 5, and zooming in from 800 stays 800.
            Zoom_SetZoomScale((int)Math.Round(m_nZoomScale * dFactor));
            if (bKeepCenter)
            {
                // Uses the clamped new scale. Example: at 100 with offset 0 and an 800-wide
                // client, the centre is 4.0. After zooming to 125, the new offset is 4.0 * 125 -
                // 400 = 100, so the middle stays in place.
                m_processedPanel.AutoScrollPosition = new Point((int)(dCenterX * m_nZoomScale - client.Width / 2.0), (int)(dCenterY * m_nZoomScale - client.Height / 2.0));
            }
        }

        #endregion
    }
}
