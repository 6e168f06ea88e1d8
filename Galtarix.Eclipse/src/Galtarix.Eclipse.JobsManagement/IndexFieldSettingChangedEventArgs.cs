namespace Galtarix.Eclipse.JobsManagement
{
    using System;

    /// <summary>
    /// The setting of the current index field that changed.
    /// </summary>
    public enum IndexFieldSettingChangedType
    {
        /// <summary>Any setting not listed below (label, type, format…).</summary>
        Other,
        /// <summary>The zone of the field on the image, also when another field, with its own zone, became current.</summary>
        ImageArea,
        /// <summary>The page the field is read from.</summary>
        OnPage,
        /// <summary>Whether the field is read by zonal OCR.</summary>
        UseZonalOCR,
        /// <summary>The number of zones of the field.</summary>
        ZoneCount
    }

    /// <summary>
    /// Event data of a change of the current index field's settings.
    /// </summary>
    public class IndexFieldSettingChangedEventArgs : EventArgs
    {
        private IndexFieldSettingChangedType m_ChangedType;

        /// <summary>
        /// Event data of a change of the given setting.
        /// </summary>
        public IndexFieldSettingChangedEventArgs(IndexFieldSettingChangedType changedType)
        {
            m_ChangedType = changedType;
        }

        /// <summary>
        /// The setting that changed.
        /// </summary>
        public IndexFieldSettingChangedType ChangedType
        {
            get { return m_ChangedType; }
        }
    }
}
