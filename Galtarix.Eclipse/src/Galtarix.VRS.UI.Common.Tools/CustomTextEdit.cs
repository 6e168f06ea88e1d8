namespace Galtarix.VRS.UI.Common.Tools
{
    using DevExpress.XtraEditors;

    /// <summary>
    /// The program's text box for what is keyed into its dialogs, such as a password.
    /// </summary>
    public class CustomTextEdit : TextEdit
    {
    }
}
