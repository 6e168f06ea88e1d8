namespace Galtarix.VRS.UI.Common.OCR
{
    /// <summary>
    /// A recognition language: the name the engine knows it by and the name shown to the user.
    /// </summary>
    public class OCRLanguage
    {
        #region Private Data
        string m_strInternalName;
        string m_strDisplayName;
        #endregion

        #region Properties
        /// <summary>
        /// Name the engine knows the language by.
        /// </summary>
        public string InternalName
        {
            get { return m_strInternalName; }
            set { m_strInternalName = value; }
        }

        /// <summary>
        /// Name shown to the user.
        /// </summary>
        public string DisplayName
        {
            get { return m_strDisplayName; }
            set { m_strDisplayName = value; }
        }
        #endregion

        #region Constructor
        public OCRLanguage(string internalName, string displayName)
        {
            m_strInternalName = internalName;
            m_strDisplayName = displayName;
        }
        #endregion
    }
}
