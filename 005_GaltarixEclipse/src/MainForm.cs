namespace Galtarix.Eclipse
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The program's main window.
    /// </summary>
    public class MainForm : Form
    {
        public MainForm()
        {
            this.Text = Application.ProductName;
            this.ClientSize = new Size(1024, 700);
            this.StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
