namespace Galtarix.Eclipse.EclipseTools
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Base of the program's dialogs: F1 opens the help topic that the dialog's Help attribute names.
    /// </summary>
    public class FormBase : XtraForm
    {
        private DialogResult m_eDialogResult = DialogResult.None;
        private bool m_bDialogResultSet = false;

        public FormBase()
        {
            KeyPreview = true;
        }

        #region Dialog result

        /// <summary>
        /// The result of the dialog. As on Windows, a modal dialog closes with it once the click or
        /// key that set it is handled (Mono closes it as soon as it is set), so a handler may set
        /// OK, check, and set None to keep the dialog open.
        /// </summary>
        public new DialogResult DialogResult
        {
            get { return m_bDialogResultSet ? m_eDialogResult : base.DialogResult; }
            set
            {
                if (!Modal)
                {
                    base.DialogResult = value;
                    return;
                }
                m_eDialogResult = value;
                if (!m_bDialogResultSet)
                {
                    m_bDialogResultSet = true;
                    Application.Idle += ApplyDialogResult;
                }
            }
        }

        /// <summary>
        /// A close while a result set by the handlers waits (a button's own result, or Close)
        /// takes that result; the result None keeps the dialog open.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (m_bDialogResultSet)
            {
                Application.Idle -= ApplyDialogResult;
                m_bDialogResultSet = false;
                if (m_eDialogResult == DialogResult.None)
                {
                    e.Cancel = true;
                    return;
                }
                base.DialogResult = m_eDialogResult;
            }
            base.OnFormClosing(e);
        }

        /// <summary>
        /// Gives the dialog the result its handlers set once they are done, that is once no dialog
        /// opened after it (a message box of a handler) shows.
        /// </summary>
        private void ApplyDialogResult(object sender, EventArgs e)
        {
            if (Application.OpenForms.Cast<Form>().SkipWhile(form => form != this).Skip(1).Any(form => form.Modal && form.Visible))
            {
                return;
            }
            Application.Idle -= ApplyDialogResult;
            m_bDialogResultSet = false;
            base.DialogResult = m_eDialogResult;
        }

        #endregion

        protected override void OnHelpRequested(HelpEventArgs hevent)
        {
            HelpAttribute help = (HelpAttribute)Attribute.GetCustomAttribute(GetType(), typeof(HelpAttribute));
            if (help == null)
            {
                base.OnHelpRequested(hevent);
                return;
            }
            hevent.Handled = true;
            try
            {
                HelpManager.GetInstance().ShowHelp(help.HelpID);
            }
            catch (EclipseCommonException ex)
            {
                EclipseMessageBox.ShowMessage(this, ex.Message);
            }
        }
    }
}
