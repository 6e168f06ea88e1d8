namespace Galtarix.VRS.UI.Common.Tools
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Text.RegularExpressions;

    /// <summary>
    /// The default values of a job's index fields: what the tags of a default value stand for, and
    /// how a choice is written in a choice list.
    /// </summary>
    public class DefaultIndexValue
    {
        private static readonly Regex sm_OdbcTag = new Regex(@"\{ODBC:([^}]*)\}");
        private static readonly List<DefaultIndexValue> sm_Values = new List<DefaultIndexValue>();
        private readonly OdbcDefaultIndexValue m_Odbc = new OdbcDefaultIndexValue();
        private readonly string m_strTag;
        private readonly string m_strDescription;

        /// <summary>The tag standing for: nothing; it empties the default value.</summary>
        public static readonly DefaultIndexValue Clear = new DefaultIndexValue("{Clear}", "Clear");

        /// <summary>The tag standing for: job name.</summary>
        public static readonly DefaultIndexValue JobName = new DefaultIndexValue("{JobName}", "Job name");

        /// <summary>The tag standing for: batch name.</summary>
        public static readonly DefaultIndexValue BatchName = new DefaultIndexValue("{BatchName}", "Batch name");

        /// <summary>The tag standing for: batch folder.</summary>
        public static readonly DefaultIndexValue BatchProcessPath = new DefaultIndexValue("{BatchProcessPath}", "Batch folder");

        /// <summary>The tag standing for: scan profile.</summary>
        public static readonly DefaultIndexValue ScanProfile = new DefaultIndexValue("{ScanProfile}", "Scan profile");

        /// <summary>The tag standing for: user name.</summary>
        public static readonly DefaultIndexValue UserName = new DefaultIndexValue("{UserName}", "User name");

        /// <summary>The tag standing for: station id.</summary>
        public static readonly DefaultIndexValue StationID = new DefaultIndexValue("{StationID}", "Station ID");

        /// <summary>The tag standing for: endorser string.</summary>
        public static readonly DefaultIndexValue EndorserString = new DefaultIndexValue("{Endorser}", "Endorser string");

        /// <summary>The tag standing for: document number.</summary>
        public static readonly DefaultIndexValue DocumentNumber = new DefaultIndexValue("{DocumentNumber}", "Document number");

        /// <summary>The tag standing for: document number, zero-padded.</summary>
        public static readonly DefaultIndexValue DocumentNumberP = new DefaultIndexValue("{DocumentNumberP}", "Document number, zero-padded");

        /// <summary>The tag standing for: page count.</summary>
        public static readonly DefaultIndexValue PageCount = new DefaultIndexValue("{PageCount}", "Page count");

        /// <summary>The tag standing for: page count, zero-padded.</summary>
        public static readonly DefaultIndexValue PageCountP = new DefaultIndexValue("{PageCountP}", "Page count, zero-padded");

        /// <summary>The tag standing for: scan date.</summary>
        public static readonly DefaultIndexValue ScanDate = new DefaultIndexValue("{ScanDate}", "Scan date");

        /// <summary>The tag standing for: dd/mm/yyyy.</summary>
        public static readonly DefaultIndexValue DDMMYYYY = new DefaultIndexValue("{DD/MM/YYYY}", "DD/MM/YYYY");

        /// <summary>The tag standing for: mm/dd/yyyy.</summary>
        public static readonly DefaultIndexValue MMDDYYYY = new DefaultIndexValue("{MM/DD/YYYY}", "MM/DD/YYYY");

        /// <summary>The tag standing for: yyyymmdd.</summary>
        public static readonly DefaultIndexValue YYYYMMDD = new DefaultIndexValue("{YYYYMMDD}", "YYYYMMDD");

        /// <summary>The tag standing for: day of the year (jjj).</summary>
        public static readonly DefaultIndexValue JJJ = new DefaultIndexValue("{JJJ}", "Day of the year (JJJ)");

        /// <summary>The tag standing for: year and day of the year (yyjjj).</summary>
        public static readonly DefaultIndexValue YYJJJ = new DefaultIndexValue("{YYJJJ}", "Year and day of the year (YYJJJ)");

        /// <summary>The tag standing for: day (dd).</summary>
        public static readonly DefaultIndexValue DD = new DefaultIndexValue("{DD}", "Day (DD)");

        /// <summary>The tag standing for: day name (ddd).</summary>
        public static readonly DefaultIndexValue DDD = new DefaultIndexValue("{DDD}", "Day name (DDD)");

        /// <summary>The tag standing for: month (mm).</summary>
        public static readonly DefaultIndexValue MM = new DefaultIndexValue("{MM}", "Month (MM)");

        /// <summary>The tag standing for: month name (mmm).</summary>
        public static readonly DefaultIndexValue MMM = new DefaultIndexValue("{MMM}", "Month name (MMM)");

        /// <summary>The tag standing for: year (yy).</summary>
        public static readonly DefaultIndexValue YY = new DefaultIndexValue("{YY}", "Year (YY)");

        /// <summary>The tag standing for: year (yyyy).</summary>
        public static readonly DefaultIndexValue YYYY = new DefaultIndexValue("{YYYY}", "Year (YYYY)");

        /// <summary>The tag standing for: scan time.</summary>
        public static readonly DefaultIndexValue ScanTime = new DefaultIndexValue("{ScanTime}", "Scan time");

        /// <summary>The tag standing for: hh:mm:ss.</summary>
        public static readonly DefaultIndexValue HHmmss = new DefaultIndexValue("{HH:mm:ss}", "HH:mm:ss");

        /// <summary>The tag standing for: hh:mm:ss tt.</summary>
        public static readonly DefaultIndexValue hhmmsstt = new DefaultIndexValue("{hh:mm:ss tt}", "hh:mm:ss tt");

        /// <summary>The tag standing for: hour, 24-hour (hh).</summary>
        public static readonly DefaultIndexValue HH = new DefaultIndexValue("{HH}", "Hour, 24-hour (HH)");

        /// <summary>The tag standing for: hour, 12-hour (hh).</summary>
        public static readonly DefaultIndexValue hh = new DefaultIndexValue("{hh}", "Hour, 12-hour (hh)");

        /// <summary>The tag standing for: minutes (mm).</summary>
        public static readonly DefaultIndexValue mm = new DefaultIndexValue("{mm}", "Minutes (mm)");

        /// <summary>The tag standing for: seconds (ss).</summary>
        public static readonly DefaultIndexValue ss = new DefaultIndexValue("{ss}", "Seconds (ss)");

        /// <summary>The tag standing for: am/pm (tt).</summary>
        public static readonly DefaultIndexValue tt = new DefaultIndexValue("{tt}", "AM/PM (tt)");

        /// <summary>The tag standing for: all barcode data.</summary>
        public static readonly DefaultIndexValue AllBarcodeData = new DefaultIndexValue("{AllBarcodes}", "All barcode data");

        /// <summary>The tag standing for the barcode of the given number.</summary>
        public static readonly NumberedDefaultIndexValue Barcode = new NumberedDefaultIndexValue("Barcode", "Barcode {0}");

        /// <summary>The tag standing for the type of the barcode of the given number.</summary>
        public static readonly NumberedDefaultIndexValue BarcodeType = new NumberedDefaultIndexValue("BarcodeType", "Barcode type {0}");

        private static readonly Dictionary<DefaultIndexValue, string> sm_DateTimeFormats = new Dictionary<DefaultIndexValue, string>
        {
            { DDMMYYYY, "dd/MM/yyyy" }, { MMDDYYYY, "MM/dd/yyyy" }, { YYYYMMDD, "yyyyMMdd" }, { DD, "dd" }, { DDD, "ddd" }, { MM, "MM" },
            { MMM, "MMM" }, { YY, "yy" }, { YYYY, "yyyy" }, { HHmmss, "HH:mm:ss" }, { hhmmsstt, "hh:mm:ss tt" }, { HH, "HH" }, { hh, "hh" },
            { mm, "mm" }, { ss, "ss" }, { tt, "tt" }
        };

        /// <summary>
        /// The default values of a job's index fields.
        /// </summary>
        public DefaultIndexValue()
        {
        }

        private DefaultIndexValue(string strTag, string strDescription)
        {
            m_strTag = strTag;
            m_strDescription = strDescription;
            sm_Values.Add(this);
        }

        /// <summary>
        /// The text standing for the value in a default value.
        /// </summary>
        public string Tag
        {
            get { return m_strTag; }
        }

        /// <summary>
        /// What the tag stands for, as menus show it.
        /// </summary>
        public string Description
        {
            get { return m_strDescription; }
        }

        /// <summary>
        /// The tags a default value may hold, but those of barcodes and looked-up columns.
        /// </summary>
        public IEnumerable<string> AvailableValues
        {
            get { return sm_Values.Select(value => value.Tag); }
        }

        /// <summary>
        /// The tags standing for the columns of a looked-up row.
        /// </summary>
        public OdbcDefaultIndexValue Odbc
        {
            get { return m_Odbc; }
        }

        /// <summary>
        /// Splits a choice "value;description" at its first ';' after the start; a choice without
        /// it is all value.
        /// </summary>
        public void ExtractChoiceListValue(string availableValue, out string value, out string description)
        {
            value = availableValue;
            description = string.Empty;
            int index = availableValue.IndexOf(';');
            if (index > 0)
            {
                value = availableValue.Substring(0, index);
                description = availableValue.Substring(index + 1);
            }
        }

        /// <summary>
        /// One warning per piece in braces of the default value that is no tag.
        /// </summary>
        public string[] GetWarning(string defaultValue)
        {
            return Regex.Matches(defaultValue ?? string.Empty, @"\{[^{}]*\}").Cast<Match>().Select(match => match.Value)
                .Where(tag => !IsTag(tag) && !sm_OdbcTag.IsMatch(tag))
                .Select(tag => string.Format("{0} stands for no value.", tag)).ToArray();
        }

        /// <summary>
        /// True when the text is a tag, but one of a looked-up column.
        /// </summary>
        public bool IsTag(string tag)
        {
            return AvailableValues.Contains(tag) || Barcode.IsTag(tag) || BarcodeType.IsTag(tag);
        }

        /// <summary>
        /// True when the default value holds a tag standing for barcode data.
        /// </summary>
        public bool HasBarcodeTag(string defaultValue)
        {
            return Regex.Matches(defaultValue ?? string.Empty, @"\{[^{}]*\}").Cast<Match>()
                .Any(match => match.Value == AllBarcodeData.Tag || Barcode.IsTag(match.Value) || BarcodeType.IsTag(match.Value));
        }

        /// <summary>
        /// True when the default value holds a tag standing for a column of a looked-up row.
        /// </summary>
        public bool HasOdbcTag(string defaultValue)
        {
            return !string.IsNullOrEmpty(defaultValue) && sm_OdbcTag.IsMatch(defaultValue);
        }

        /// <summary>
        /// The default value with each column tag replaced by that column's value in the row, and
        /// each other tag by its value in tagValues (tag to value); a column the row lacks and a tag
        /// that tagValues lacks give nothing, a piece in braces that is no tag stays as it is.
        /// </summary>
        public string GetValue(string defaultValue, IDictionary<string, string> odbcValues, IDictionary<string, string> tagValues)
        {
            string defaultWithColumns = sm_OdbcTag.Replace(defaultValue ?? string.Empty, match =>
            {
                string value;
                return (odbcValues != null && odbcValues.TryGetValue(match.Groups[1].Value, out value)) ? value : string.Empty;
            });
            return Regex.Replace(defaultWithColumns, @"\{[^{}]*\}", match =>
            {
                string value;
                return (tagValues != null && tagValues.TryGetValue(match.Value, out value)) ? value : IsTag(match.Value) ? string.Empty : match.Value;
            });
        }

        /// <summary>
        /// What the tags of dates and times stand for at the given time: the scan date and time
        /// and their parts.
        /// </summary>
        public static Dictionary<string, string> GetDateTimeValues(DateTime time)
        {
            Dictionary<string, string> values = sm_DateTimeFormats.ToDictionary(pair => pair.Key.Tag,
                pair => time.ToString(pair.Value, pair.Value.Contains("MMM") || pair.Value == "ddd" ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture));
            values[ScanDate.Tag] = time.ToShortDateString();
            values[ScanTime.Tag] = time.ToLongTimeString();
            values[JJJ.Tag] = time.DayOfYear.ToString("000", CultureInfo.InvariantCulture);
            values[YYJJJ.Tag] = time.ToString("yy", CultureInfo.InvariantCulture) + values[JJJ.Tag];
            return values;
        }
    }
}
