namespace Galtarix.Eclipse.EclipseTools
{
    using System;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// Base of the program's dialogs: F1 opens the help topic that the dialog's Help attribute names.
    /// </summary>
    public class FormBase : XtraForm
    {
        public FormBase()
        {
            KeyPreview = true;
        }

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
