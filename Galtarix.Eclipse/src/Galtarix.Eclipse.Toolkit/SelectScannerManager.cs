namespace Galtarix.Eclipse.Toolkit
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseScanManagement;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Toolkit.Controllers;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The state of the select-scanner dialog: the scanners found, the one selected, the status
    /// text, and its buttons. OK closes the dialog with the selected scanner, Retry looks for the
    /// scanners again, Cancel closes it without one.
    /// </summary>
    public class SelectScannerManager
    {
        #region Fields

        private readonly EclipseScanManager m_EclipseScanManager;
        private readonly Controller<ScannerInfo> m_ScannerSelection = new Controller<ScannerInfo>();
        private readonly Controller<string> m_StatusLabel = new Controller<string>();
        private readonly ButtonController m_OkButton = new ButtonController();
        private readonly ButtonController m_RetryButton = new ButtonController();
        private readonly ButtonController m_CancelButton = new ButtonController();
        private readonly ButtonController m_HelpButton = new ButtonController();
        private List<ScannerInfo> m_DetectedScanners = new List<ScannerInfo>();
        private ScannerInfo m_SelectedScannerInfo;
        private DialogResult m_DialogResult = DialogResult.None;

        #endregion

        #region Constructor

        /// <summary>
        /// The state of the dialog for the scanners of the given scan manager.
        /// </summary>
        public SelectScannerManager(EclipseScanManager eclipseScanManager)
        {
            m_EclipseScanManager = eclipseScanManager;
            m_ScannerSelection.ChangePropagated += ScannerSelection_ChangePropagated;
            m_OkButton.Pushed += OkButton_Pushed;
            m_RetryButton.Pushed += RetryButton_Pushed;
            m_CancelButton.Pushed += CancelButton_Pushed;
            m_HelpButton.Pushed += HelpButton_Pushed;
        }

        #endregion

        #region Properties

        /// <summary>The dialog the manager drives.</summary>
        public Form Form { get; set; }

        /// <summary>The scanner selected; its capable values are the scanners found.</summary>
        public Controller<ScannerInfo> ScannerSelection { get { return m_ScannerSelection; } }

        /// <summary>The status text: a warning when the scanner used last is not there.</summary>
        public Controller<string> StatusLabel { get { return m_StatusLabel; } }

        /// <summary>OK: closes the dialog with the selected scanner.</summary>
        public ButtonController OkButton { get { return m_OkButton; } }

        /// <summary>Retry: looks for the scanners again.</summary>
        public ButtonController RetryButton { get { return m_RetryButton; } }

        /// <summary>Cancel: closes the dialog without a scanner.</summary>
        public ButtonController CancelButton { get { return m_CancelButton; } }

        /// <summary>Help: shows the dialog's help.</summary>
        public ButtonController HelpButton { get { return m_HelpButton; } }

        /// <summary>The scanners found.</summary>
        public List<ScannerInfo> DetectedScanners { get { return m_DetectedScanners; } }

        /// <summary>The scanner chosen with OK; null until then.</summary>
        public ScannerInfo SelectedScannerInfo { get { return m_SelectedScannerInfo; } }

        /// <summary>How the dialog ends; None while it is open.</summary>
        public DialogResult DialogResult { get { return m_DialogResult; } }

        #endregion

        #region Methods

        /// <summary>
        /// Looks for the scanners and selects the current one, or the one used last.
        /// </summary>
        public void Initialize()
        {
            DetectScanners();
        }

        /// <summary>
        /// Called when the dialog is shown.
        /// </summary>
        public void Load()
        {
            m_ScannerSelection.Focus();
        }

        private void DetectScanners()
        {
            m_DetectedScanners = m_EclipseScanManager.ScanManager.GetScanners();
            string current = m_EclipseScanManager.CurrentScannerName;
            m_ScannerSelection.CapableValues = m_DetectedScanners;
            m_ScannerSelection.Value = m_DetectedScanners.Find(scanner => scanner.ScannerName == current);
            if (m_EclipseScanManager.ChecktoWarningLastUsedScannerNotAvailable)
            {
                m_StatusLabel.TextColor = Color.Red;
                m_StatusLabel.Value = string.Format(GeneralUI.Properties.Resources.SelectScannerDialog_ScannerNotAvailableFormat, m_EclipseScanManager.ScanManager.PreferredScannerName);
            }
            else
            {
                m_StatusLabel.TextColor = Color.Empty;
                m_StatusLabel.Value = string.Empty;
            }
            m_OkButton.Enabled = m_ScannerSelection.Value != null;
        }

        private void ScannerSelection_ChangePropagated(object sender, ChangedEventArgs e)
        {
            m_OkButton.Enabled = m_ScannerSelection.Value != null;
        }

        private void OkButton_Pushed(object sender, EventArgs e)
        {
            m_SelectedScannerInfo = m_ScannerSelection.Value;
            Close(DialogResult.OK);
        }

        private void RetryButton_Pushed(object sender, EventArgs e)
        {
            DetectScanners();
        }

        private void CancelButton_Pushed(object sender, EventArgs e)
        {
            m_SelectedScannerInfo = null;
            Close(DialogResult.Cancel);
        }

        private void HelpButton_Pushed(object sender, EventArgs e)
        {
            try
            {
                HelpManager.GetInstance().ShowHelp(HelpID.SelectScannerDialog);
            }
            catch (EclipseCommonException exception)
            {
                EclipseMessageBox.ShowMessage(Form, exception.Message);
            }
        }

        private void Close(DialogResult dialogResult)
        {
            m_DialogResult = dialogResult;
            if (Form != null)
            {
                Form.DialogResult = dialogResult;
            }
        }

        #endregion
    }
}
