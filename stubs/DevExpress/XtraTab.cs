// Stand-in for the DevExpress control suite, written from the calls of this program: the tab
// control and its pages on the Windows Forms tab control.
namespace DevExpress.XtraTab
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;

    /// <summary>
    /// The appearances of a tab page's parts.
    /// </summary>
    public class PageAppearance
    {
        /// <summary>The tab header.</summary>
        public AppearanceObject Header { get; } = new AppearanceObject();

        /// <summary>The page's client area.</summary>
        public AppearanceObject PageClient { get; } = new AppearanceObject();
    }

    /// <summary>
    /// A page of a tab control.
    /// </summary>
    public class XtraTabPage : TabPage
    {
        /// <summary>Creates the page.</summary>
        public XtraTabPage()
        {
            Appearance.PageClient.Changed += (sender, e) => Appearance.PageClient.ApplyTo(this);
        }

        /// <summary>The appearances of the page's parts.</summary>
        public PageAppearance Appearance { get; } = new PageAppearance();
    }

    /// <summary>
    /// A tab control whose pages are selected by page or index.
    /// </summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private DefaultBoolean m_eShowTabHeader = DefaultBoolean.Default;

        /// <summary>Creates the tab control.</summary>
        public XtraTabControl()
        {
            Appearance.Changed += (sender, e) => Appearance.ApplyTo(this);
        }

        /// <summary>The appearance of the control.</summary>
        public new AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>The appearances of the pages' parts.</summary>
        public PageAppearance AppearancePage { get; } = new PageAppearance();

        /// <summary>The selected page.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set { SelectedTab = value; }
        }

        /// <summary>The index of the selected page.</summary>
        public int SelectedTabPageIndex
        {
            get { return SelectedIndex; }
            set { SelectedIndex = value; }
        }

        /// <summary>The tab headers show; False hides them, and the pages are then chosen in code.</summary>
        public DefaultBoolean ShowTabHeader
        {
            get { return m_eShowTabHeader; }
            set
            {
                m_eShowTabHeader = value;
                if (value == DefaultBoolean.False)
                {
                    base.Appearance = TabAppearance.FlatButtons;
                    SizeMode = TabSizeMode.Fixed;
                    ItemSize = new Size(0, 1);
                }
            }
        }

        /// <summary>Right-to-left layout of the tabs.</summary>
        public new DefaultBoolean RightToLeftLayout
        {
            get { return base.RightToLeftLayout ? DefaultBoolean.True : DefaultBoolean.False; }
            set { base.RightToLeftLayout = value == DefaultBoolean.True; }
        }

        void ISupportInitialize.BeginInit()
        {
        }

        void ISupportInitialize.EndInit()
        {
        }
    }
}
