namespace Galtarix.Eclipse.GeneralUI
{
    using System.Collections.Generic;
    using System.Linq;
    using Galtarix.Eclipse.GeneralUI.Properties;

    /// <summary>
    /// The pieces the format menus of the index setup offer. The pieces are the same in every
    /// language, so a job's formats and default values need no conversion.
    /// </summary>
    public class FormatLanguagesManager
    {
        /// <summary>
        /// Placeholders of one character, and the entry that empties the format.
        /// </summary>
        public static readonly FormatString[] FormatCommonGroup = new FormatString[]
            {
                FormatString.Clear, new FormatString("Digit", "#"), new FormatString("Letter", "@"), new FormatString("Any character", "*")
            };

        /// <summary>
        /// The scan date, by sample and description.
        /// </summary>
        public static readonly string[,] FormatSpecialDatesGroup = { { "{DATE}", Resources.RibbonBarManager_DateDescription }, { "{JDATE}", Resources.RibbonBarManager_JulianDateDescription } };

        /// <summary>
        /// Date layouts, by sample and description.
        /// </summary>
        public static readonly string[,] FormatDatesGroup = { { "{MM/DD/YYYY}", Resources.RibbonBarManager_DateDescription }, { "{DD/MM/YYYY}", Resources.RibbonBarManager_DateDescription }, { "{YYYYMMDD}", Resources.RibbonBarManager_DateDescription }, { "{YYJJJ}", Resources.RibbonBarManager_JulianDateDescription } };

        /// <summary>
        /// The scan time, by sample and description.
        /// </summary>
        public static readonly string[,] FormatSpecialTimesGroup = { { "{TIME}", Resources.RibbonBarManager_Time24Description } };

        /// <summary>
        /// Time layouts.
        /// </summary>
        public static readonly FormatString[] FormatTimesGroup = new FormatString[]
            {
                new FormatString(Resources.RibbonBarManager_Time24Description, "{HH:mm:ss}"), new FormatString(Resources.RibbonBarManager_Time12Description, "{hh:mm:ss tt}")
            };

        private static readonly FormatLanguagesManager s_instance = new FormatLanguagesManager();

        /// <summary>
        /// The manager; the default values offered are the same in every language.
        /// </summary>
        public static FormatLanguagesManager GetInstance(IEnumerable<string> availableValues)
        {
            return s_instance;
        }

        /// <summary>
        /// Whether a piece in braces is one of the dates or times offered.
        /// </summary>
        public static bool IsDateOrTime(string strPiece)
        {
            return Samples(FormatSpecialDatesGroup).Concat(Samples(FormatDatesGroup)).Concat(Samples(FormatSpecialTimesGroup))
                .Concat(FormatTimesGroup.Select(format => format.Sample)).Contains(strPiece);
        }

        private static IEnumerable<string> Samples(string[,] group)
        {
            for (int i = 0; i <= group.GetUpperBound(0); i++)
            {
                yield return group[i, 0];
            }
        }

        /// <summary>
        /// A format written in another language, in this one.
        /// </summary>
        public string ConvertFormatToCurrentLanguage(string strFormat, string strLanguage)
        {
            return strFormat;
        }

        /// <summary>
        /// A default value written in another language, in this one.
        /// </summary>
        public string ConvertDefaultToCurrentLanguage(string strDefault, string strLanguage)
        {
            return strDefault;
        }
    }
}
