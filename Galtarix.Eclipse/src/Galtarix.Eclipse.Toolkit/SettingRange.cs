namespace Galtarix.Eclipse.Toolkit
{
    /// <summary>
    /// The least and greatest value of a range setting.
    /// </summary>
    public struct SettingRange
    {
        private readonly int m_nMin;
        private readonly int m_nMax;

        /// <summary>
        /// The range from min to max.
        /// </summary>
        public SettingRange(int min, int max)
        {
            m_nMin = min;
            m_nMax = max;
        }

        /// <summary>
        /// The least value.
        /// </summary>
        public int Min
        {
            get { return m_nMin; }
        }

        /// <summary>
        /// The greatest value.
        /// </summary>
        public int Max
        {
            get { return m_nMax; }
        }
    }
}
