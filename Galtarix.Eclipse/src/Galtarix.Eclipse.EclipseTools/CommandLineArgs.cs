/*
 * Reads the disableexportconfirmation switch from command-line arguments, using the same
 * split-and-unquote parsing as AppRole.GetRoleTypeByArgument.
 */
namespace Galtarix.Eclipse.EclipseTools
{
    using System;
    using System.Collections.Specialized;
    using System.Text.RegularExpressions;
    using Galtarix.Eclipse.Toolkit;

    public class CommandLineArgs
    {

        /// <summary>
        /// Sync. scanner client to get disable export confirmation flag
        /// </summary>
        /// <param name="args"></param>
        /// <returns></returns>
        public static EnumDisableExportConfirmation GetDisableExportConfirmationByArgument(string[] args)
        {
            StringDictionary Parameters = new StringDictionary();
            // "-DisableExportConfirmation='1'" splits into "", the key and '1'. StringDictionary
            // lower-cases the key and the quotes are stripped, leaving "1".
            Regex Spliter = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            string Parameter = null;
            String[] Parts;

            foreach (string arg in args)
            {
                // Parse switch and get value
                Parts = Spliter.Split(arg, 3);

                int iLength = Parts.Length;
                if (iLength == 3)
                {
                    Parameter = Parts[1];

                    // Remove possible enclosing characters (",')
                    if (!Parameters.ContainsKey(Parameter))
                    {
                        Parts[2] = Remover.Replace(Parts[2], "$1");
                        Parameters.Add(Parameter, Parts[2]);
                    }

                    Parameter = null;
                }
            }

            // The indexer returns null when the switch never appeared; an empty value such as
            // "-disableexportconfirmation=" is stored as an empty string.
            string value = Parameters["disableexportconfirmation"];

            // A missing or empty value gives None. Only the exact strings "0" and "1" map to No
            // and Yes; anything else, including "true", gives Error.
            if (value != null && value != "")
            {
                switch (value)
                {

                    case "0":
                        return EnumDisableExportConfirmation.No;

                    case "1":
                        return EnumDisableExportConfirmation.Yes;

                    default:
                        return EnumDisableExportConfirmation.Error;
                }
            }
            else
            {
                return EnumDisableExportConfirmation.None;
            }
        }
    }
}
