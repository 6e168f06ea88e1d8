namespace Galtarix.Eclipse.EclipseTools
{
    using System.Windows.Forms;

    /// <summary>
    /// The program's main window.
    /// </summary>
    public interface IMainForm
    {
        /// <summary>
        /// Returns the window itself, to invoke on its thread, set its cursor or own a dialog.
        /// </summary>
        Form GetMainForm();
    }
}
