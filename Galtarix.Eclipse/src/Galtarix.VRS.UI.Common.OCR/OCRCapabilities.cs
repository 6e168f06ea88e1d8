using System.Collections.Generic;

namespace Galtarix.VRS.UI.Common.OCR
{
    /// <summary>
    /// What the loaded engine offers: its languages and whether it reads hand print (ICR).
    /// </summary>
    public class OCRCapabilities
    {
        #region Private Data
        List<OCRLanguage> m_PredefinedLanguages = new List<OCRLanguage>();
        OCRLanguage m_DefaultLanguage;
        List<OCRLanguage> m_ICRSupportedLanguages = new List<OCRLanguage>();
        OCRLanguage m_ICRDefaultLanguage;
        bool m_bICROptionsAvailable;
        #endregion

        #region Properties
        /// <summary>
        /// Languages the engine recognizes printed text in.
        /// </summary>
        public List<OCRLanguage> PredefinedLanguages
        {
            get { return m_PredefinedLanguages; }
        }

        /// <summary>
        /// Language used when none is chosen.
        /// </summary>
        public OCRLanguage DefaultLanguage
        {
            get { return m_DefaultLanguage; }
            set { m_DefaultLanguage = value; }
        }

        /// <summary>
        /// Languages the engine recognizes hand print in.
        /// </summary>
        public List<OCRLanguage> ICRSupportedLanguages
        {
            get { return m_ICRSupportedLanguages; }
        }

        /// <summary>
        /// Hand print language used when none is chosen.
        /// </summary>
        public OCRLanguage ICRDefaultLanguage
        {
            get { return m_ICRDefaultLanguage; }
            set { m_ICRDefaultLanguage = value; }
        }

        /// <summary>
        /// True when the engine offers the ICR options.
        /// </summary>
        public bool ICROptionsAvailable
        {
            get { return m_bICROptionsAvailable; }
            set { m_bICROptionsAvailable = value; }
        }
        #endregion
    }
}
