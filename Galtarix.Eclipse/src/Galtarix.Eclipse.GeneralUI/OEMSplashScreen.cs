using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Galtarix.VRS.UI.Common.OEMBase;

namespace Galtarix.Eclipse.GeneralUI
{
    /// <summary>
    /// Splash screen shown while the application starts
    /// </summary>
    public partial class OEMSplashScreen : XtraForm, ISplashForm
    {
        /// <summary>
        /// Matches SetStatusText's signature so the method can re-enter itself on the UI thread
        /// through Invoke.
        /// </summary>
        private delegate void SetStatusTextCallback(string text);

        /// <summary>
        /// Extended window style bit that CreateParams adds to the form's native window.
        /// </summary>
        private const int WS_EX_TOOLWINDOW = 0x80;

        private bool m_DisplayTimeExpired;
        private bool m_InitializationDone;
        private Image SplashScreenImage;

        public OEMSplashScreen()
        {
            // Must run first: it applies the resource texts to Version and Status, and the next
            // lines use those texts as format strings (for example "{0}" becomes the short product
            // version).
            InitializeComponent();

            OEMResourceManager oemResources = OEMResourceManager.GetInstance();

            Opacity = 1d;
            SplashScreenImage = oemResources.SplashScreenImage;
            Version.Text = string.Format(Version.Text, oemResources.ProductVersionShort);
            Copyright.Text = oemResources.Copyright;
            Status.Text = string.Format(Status.Text, oemResources.ApplicationName);

            // Runs after all labels are filled, so the resource manager receives the form in its
            // final state as an ISplashForm.
            oemResources.InitSplashScreen(this);
        }

        private bool InitializationDone
        {
            get { return m_InitializationDone; }
            set { m_InitializationDone = value; }
        }

        private bool DisplayTimeExpired
        {
            get { return m_DisplayTimeExpired; }
            set { m_DisplayTimeExpired = value; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (SplashScreenImage != null)
            {
                // Stretches the image to the form's full Size; when no image is set, nothing is
                // painted.
                e.Graphics.DrawImage(SplashScreenImage, 0, 0, Size.Width, Size.Height);
            }
        }

        /// <summary>
        /// Keeps the splash screen out of the task switcher
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams createParams = base.CreateParams;
                // OR-ing keeps every extended style the base class already set and only adds the
                // tool-window bit.
                createParams.ExStyle |= WS_EX_TOOLWINDOW;
                return createParams;
            }
        }

        /// <summary>
        /// Fade out and hide the splash screen
        /// </summary>
        public void EndSplash()
        {
            // BeginInvoke does not wait, so a background caller continues without blocking while
            // the fade runs on the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(EndSplash));
                return;
            }

            // Prevents touching a form that has already been disposed when the queued call finally
            // runs.
            if (!IsDisposed)
            {
                Opacity = 1d;
                // Steps down by 0.1 every 30 ms, about ten steps or roughly 0.3 s; DoEvents keeps
                // the form repainting between steps.
                while (Opacity > 0d)
                {
                    Thread.Sleep(30);
                    Application.DoEvents();
                    Opacity -= 0.1;
                }
                Hide();
            }
        }

        public void SetVersionParams(Color foreColor, Point location, ContentAlignment textAlign)
        {
            Copyright.ForeColor = foreColor;
            Version.ForeColor = foreColor;
        }

        public void SetStatusParams(Color foreColor)
        {
            Status.ForeColor = foreColor;
        }

        public void SetStatusText(string statusText)
        {
            if (InvokeRequired)
            {
                // Invoke is synchronous, so the caller blocks until the UI thread has applied the
                // text.
                Invoke(new SetStatusTextCallback(SetStatusText), new object[] { statusText });
                return;
            }

            if (Status != null)
            {
                Status.Text = statusText;
            }
        }

        /// <summary>
        /// Center the splash screen and fade it in
        /// </summary>
        private void OEMSplashScreen_Load(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OEMSplashScreen_Load), new object[] { sender, e });
            }

            CenterOnCurrentScreen();

            // Starts nearly transparent and rises by 0.1 every 30 ms to full opacity, about nine
            // steps.
            Opacity = 0.1;
            while (Opacity < 1d)
            {
                Thread.Sleep(30);
                Application.DoEvents();
                Opacity += 0.1;
            }
        }

        /// <summary>
        /// Center the form on the screen holding the mouse cursor
        /// </summary>
        private void CenterOnCurrentScreen()
        {
            Point cursorPosition = Cursor.Position;
            Screen screen = Screen.FromPoint(cursorPosition);
            Rectangle workingArea = screen.WorkingArea;
            // Example: a 1920x1040 working area at X=1920, Y=0 and a 600x400 form give an offset
            // of (660,320) and a location of (2580,320).
            Point offset = new Point((workingArea.Width - Width) / 2, (workingArea.Height - Height) / 2);
            Location = new Point(workingArea.X + offset.X, workingArea.Y + offset.Y);
        }
    }
}
