namespace Galtarix.Eclipse.GeneralUI
{
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors.Repository;
    using Galtarix.Eclipse.EclipseTools;

    /// <summary>
    /// A part of the main window's ribbon, such as its status bar: its items, reached through the
    /// ribbon form.
    /// </summary>
    public class RibbonUI
    {
        private IRibbonForm m_ribbonForm;

        /// <summary>
        /// The main window's ribbon.
        /// </summary>
        public IRibbonForm RibbonForm
        {
            get { return m_ribbonForm; }
            set { m_ribbonForm = value; }
        }

        /// <summary>
        /// The item of the ID.
        /// </summary>
        public BarItem GetRibbonItem(EclipseRibbonItemID ribbonItemID)
        {
            return m_ribbonForm.GetRibbonItem(ribbonItemID);
        }

        /// <summary>
        /// The track bar settings of an edit item; null when it has none.
        /// </summary>
        public RepositoryItemTrackBar GetTrackBar(EclipseRibbonItemID ribbonItemID)
        {
            BarEditItem editItem = GetRibbonItem(ribbonItemID) as BarEditItem;
            return editItem == null ? null : editItem.Edit as RepositoryItemTrackBar;
        }

        /// <summary>
        /// Enables or disables an item.
        /// </summary>
        public void SetEnable(EclipseRibbonItemID ribbonItemID, bool bEnable)
        {
            m_ribbonForm.SetEnable(ribbonItemID, bEnable);
        }

        /// <summary>
        /// Shows or hides an item.
        /// </summary>
        public void SetVisible(EclipseRibbonItemID ribbonItemID, bool bVisible)
        {
            m_ribbonForm.SetVisible(ribbonItemID, bVisible);
        }

        /// <summary>
        /// Checks or unchecks an item.
        /// </summary>
        public void SetCheck(EclipseRibbonItemID ribbonItemID, bool bChecked)
        {
            m_ribbonForm.SetCheck(ribbonItemID, bChecked);
        }

        /// <summary>
        /// Sets an item's text.
        /// </summary>
        public void SetText(EclipseRibbonItemID ribbonItemID, string strText)
        {
            m_ribbonForm.SetText(ribbonItemID, strText);
        }

        /// <summary>
        /// An item's text.
        /// </summary>
        public string GetText(EclipseRibbonItemID ribbonItemID)
        {
            return m_ribbonForm.GetText(ribbonItemID);
        }

        /// <summary>
        /// Sets an item's value.
        /// </summary>
        public void SetValue(EclipseRibbonItemID ribbonItemID, object value)
        {
            m_ribbonForm.SetValue(ribbonItemID, value);
        }
    }
}
