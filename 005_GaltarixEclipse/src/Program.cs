namespace Galtarix.Eclipse
{
    using System;
    using System.Windows.Forms;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.Eclipse.Toolkit;

    /// <summary>
    /// The program's start.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// Reads the /role and /disableexportconfirmation switches and runs the main window. A
        /// switch with a wrong value is reported and the program does not start.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            RoleType roleType = AppRole.GetRoleTypeByArgument(args);
            EnumDisableExportConfirmation disableExportConfirmation = CommandLineArgs.GetDisableExportConfirmationByArgument(args);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (roleType == RoleType.Error)
            {
                RefuseStart("The /role switch is wrong. Use none, scanner, indexer, exporter, operator, administrator or standalone (or n, s, i, e, o, a, std, or 0 to 6).");
                return;
            }
            if (disableExportConfirmation == EnumDisableExportConfirmation.Error)
            {
                RefuseStart("The /disableexportconfirmation switch is wrong. Use 0 or 1.");
                return;
            }

            AppSettingsManager appSettingsManager = AppSettingsManager.GetInstance();
            appSettingsManager.RoleType = roleType;
            if (disableExportConfirmation != EnumDisableExportConfirmation.None)
            {
                appSettingsManager.DisableExportConfirmation = disableExportConfirmation == EnumDisableExportConfirmation.Yes;
            }

            Application.Run(new MainForm(AppRole.CreateDefaultAppRole(roleType)));
        }

        private static void RefuseStart(string message)
        {
            Environment.ExitCode = 1;
            Console.Error.WriteLine(message);
            MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
