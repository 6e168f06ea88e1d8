namespace Galtarix.Eclipse.Properties
{
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The program's own strings, kept in Properties/Resources.resx.
    /// </summary>
    internal static class Resources
    {
        private static readonly ResourceManager m_resourceManager = new ResourceManager("Galtarix.Eclipse.Properties.Resources", typeof(Resources).Assembly);

        internal static string FeatureNotAvailable
        {
            get { return GetString("FeatureNotAvailable"); }
        }

        internal static string MainForm_ExitCaption
        {
            get { return GetString("MainForm_ExitCaption"); }
        }

        internal static string Splash_LoadingSettings
        {
            get { return GetString("Splash_LoadingSettings"); }
        }

        internal static string Splash_LoadingScanSettings
        {
            get { return GetString("Splash_LoadingScanSettings"); }
        }

        internal static string Splash_CreatingMainWindow
        {
            get { return GetString("Splash_CreatingMainWindow"); }
        }

        internal static string Splash_OpeningStorage
        {
            get { return GetString("Splash_OpeningStorage"); }
        }

        internal static string Splash_OpeningJob
        {
            get { return GetString("Splash_OpeningJob"); }
        }

        internal static string Storage_ConnectionLost
        {
            get { return GetString("Storage_ConnectionLost"); }
        }

        internal static string Storage_ConnectionRestored
        {
            get { return GetString("Storage_ConnectionRestored"); }
        }

        internal static string JobsManager_NewJobName
        {
            get { return GetString("JobsManager_NewJobName"); }
        }

        internal static string JobsManager_NewBatchName
        {
            get { return GetString("JobsManager_NewBatchName"); }
        }

        internal static string JobsManager_NewIndexFieldLabel
        {
            get { return GetString("JobsManager_NewIndexFieldLabel"); }
        }

        internal static string JobsManager_AskPublish
        {
            get { return GetString("JobsManager_AskPublish"); }
        }

        internal static string JobsManager_JobExporting
        {
            get { return GetString("JobsManager_JobExporting"); }
        }

        internal static string ReleaseManager_StatusQueued
        {
            get { return GetString("ReleaseManager_StatusQueued"); }
        }

        internal static string ReleaseManager_StatusReleasing
        {
            get { return GetString("ReleaseManager_StatusReleasing"); }
        }

        internal static string ReleaseManager_StatusReleased
        {
            get { return GetString("ReleaseManager_StatusReleased"); }
        }

        internal static string ReleaseManager_StatusCancelling
        {
            get { return GetString("ReleaseManager_StatusCancelling"); }
        }

        internal static string ReleaseManager_StatusCancelled
        {
            get { return GetString("ReleaseManager_StatusCancelled"); }
        }

        internal static string PDFExporter_Name
        {
            get { return GetString("PDFExporter_Name"); }
        }

        internal static string PDFAExporter_Name
        {
            get { return GetString("PDFAExporter_Name"); }
        }

        internal static string PDFOptionsDialog_Title
        {
            get { return GetString("PDFOptionsDialog_Title"); }
        }

        internal static string PDFOptionsDialog_DocumentName
        {
            get { return GetString("PDFOptionsDialog_DocumentName"); }
        }

        internal static string PDFOptionsDialog_Preview
        {
            get { return GetString("PDFOptionsDialog_Preview"); }
        }

        internal static string PDFReleaseScript_Name
        {
            get { return GetString("PDFReleaseScript_Name"); }
        }

        internal static string PDFReleaseScript_Description
        {
            get { return GetString("PDFReleaseScript_Description"); }
        }

        internal static string License_Refused
        {
            get { return GetString("License_Refused"); }
        }

        internal static string Activation_LicenseCodeLabel
        {
            get { return GetString("Activation_LicenseCodeLabel"); }
        }

        internal static string Activation_LicenseActive
        {
            get { return GetString("Activation_LicenseActive"); }
        }

        internal static string Activation_UpdateButton
        {
            get { return GetString("Activation_UpdateButton"); }
        }

        internal static string Deactivation_TopLabel
        {
            get { return GetString("Deactivation_TopLabel"); }
        }

        internal static string Deactivation_LicenseInfo
        {
            get { return GetString("Deactivation_LicenseInfo"); }
        }

        internal static string Deactivation_BottomLabel
        {
            get { return GetString("Deactivation_BottomLabel"); }
        }

        internal static string Deactivation_DeactivateButton
        {
            get { return GetString("Deactivation_DeactivateButton"); }
        }

        internal static string Registration_Why
        {
            get { return GetString("Registration_Why"); }
        }

        internal static string Undo_DeletePages
        {
            get { return GetString("Undo_DeletePages"); }
        }

        internal static string Undo_DeleteDocuments
        {
            get { return GetString("Undo_DeleteDocuments"); }
        }

        internal static string Undo_Cut
        {
            get { return GetString("Undo_Cut"); }
        }

        internal static string Undo_SplitDocument
        {
            get { return GetString("Undo_SplitDocument"); }
        }

        internal static string Undo_MergeDocuments
        {
            get { return GetString("Undo_MergeDocuments"); }
        }

        internal static string Undo_Paste
        {
            get { return GetString("Undo_Paste"); }
        }

        internal static string Undo_FlipPageHorizontal
        {
            get { return GetString("Undo_FlipPageHorizontal"); }
        }

        internal static string JobsManager_PendingAction
        {
            get { return GetString("JobsManager_PendingAction"); }
        }

        internal static string DocumentCaption
        {
            get { return GetString("DocumentCaption"); }
        }

        internal static string PageCaption
        {
            get { return GetString("PageCaption"); }
        }

        internal static string SingleImageViewer_Original
        {
            get { return GetString("SingleImageViewer_Original"); }
        }

        internal static string SingleImageViewer_Processed
        {
            get { return GetString("SingleImageViewer_Processed"); }
        }

        internal static string SingleImageViewer_ZoomScaleFormat
        {
            get { return GetString("SingleImageViewer_ZoomScaleFormat"); }
        }

        internal static string SingleImageViewer_PageToolTip
        {
            get { return GetString("SingleImageViewer_PageToolTip"); }
        }

        internal static string GetString(string name)
        {
            return m_resourceManager.GetString(name, CultureInfo.CurrentUICulture);
        }
    }
}
