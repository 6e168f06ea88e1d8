namespace Galtarix.Eclipse.Toolkit
{
    using System;
    using System.Globalization;
    using System.Reflection;
    using System.Text;

    /// <summary>
    /// Texts of setting names and values, made from their names: "PaperSize" is shown as
    /// "Paper size", a value of an enum by the first of its names.
    /// </summary>
    public static class SettingTexts
    {
        /// <summary>
        /// The text of a value: the first name of an enum value, "On" or "Off", else the value.
        /// </summary>
        public static string GetValueText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is bool)
            {
                return (bool)value ? "On" : "Off";
            }
            Type type = value.GetType();
            if (type.IsEnum)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Static))
                {
                    if (field.GetValue(null).Equals(value))
                    {
                        return GetNameText(field.Name);
                    }
                }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// A name as words: capitals start words, underscores part them, and words after the first
        /// are in small letters unless they are all capitals.
        /// </summary>
        public static string GetNameText(string name)
        {
            StringBuilder text = new StringBuilder();
            string[] parts = name.Split(new char[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string part in parts)
            {
                int start = 0;
                for (int i = 1; i <= part.Length; i++)
                {
                    bool wordEnds = i == part.Length ||
                        (char.IsUpper(part[i]) && (!char.IsUpper(part[i - 1]) || (i + 1 < part.Length && char.IsLower(part[i + 1]))));
                    if (wordEnds)
                    {
                        AppendWord(text, part.Substring(start, i - start));
                        start = i;
                    }
                }
            }
            return text.ToString();
        }

        private static void AppendWord(StringBuilder text, string word)
        {
            if (text.Length == 0)
            {
                text.Append(word);
                return;
            }
            bool allCapitals = word.Length > 1 && word.ToUpperInvariant() == word;
            text.Append(' ').Append(allCapitals ? word : word.ToLowerInvariant());
        }
    }
}
