using System;

namespace Galtarix.VRS.UI.Common.OCR.Exceptions
{
    /// <summary>
    /// Exception class for errors generated while loading the FREngine.
    /// </summary>
    [Serializable]
    public class LoadEngineException : OCRException
    {

        #region Constructors
        /// <summary>
        /// Leaves the message to the base class default.
        /// </summary>
        public LoadEngineException() : base()
        {

        }

        public LoadEngineException(string detailMessage) : base()
        {
            // detailMessage fills {0} of LOAD_ENGINE_ERR; a null value gives an empty gap.
            m_strMessage = string.Format(ErrorMessages.LOAD_ENGINE_ERR, detailMessage);    
        }
        #endregion
    }
    
    /// <summary>
    /// Exception class for the error where the user tries to 
    /// engage the engine before it is loaded.
    /// </summary>
    [Serializable]
    public class EngineNotLoadedException : OCRException
    {
        #region Constructor
        /// <summary>
        /// Thrown when the engine is used before it has been loaded.
        /// </summary>
        public EngineNotLoadedException():base()
        {
            // ENGINE_NOTLOADED_ERR has no placeholders, so the resource text is used as it is.
            m_strMessage = string.Format(ErrorMessages.ENGINE_NOTLOADED_ERR);
        }
        #endregion
    }

}
