namespace Galtarix.Eclipse.EclipseTools
{
    /// <summary>
    /// Controls of the main window that the managers reach through IRibbonForm.GetControl.
    /// </summary>
    public enum EclipseControlID
    {
        /// <summary>
        /// The batch list.
        /// </summary>
        BatchesListUI,

        /// <summary>
        /// The list of barcodes read for document separation across pages.
        /// </summary>

        /// <summary>
        /// The list of index fields.
        /// </summary>

        /// <summary>
        /// The list of index fields of the index setup.
        /// </summary>

        /// <summary>
        /// The list of index fields of the layout setup.
        /// </summary>
        LayoutSetup_IndexField_DragList,

        /// <summary>
        /// The menu of the delete-blank-page settings.
        /// </summary>
        VRSScanSettingsDeleteBlankPageSetting,
    }
}
