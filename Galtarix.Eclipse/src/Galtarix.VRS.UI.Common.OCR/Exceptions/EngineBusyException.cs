/*
 * Exception whose constructor sets the inherited message to the engine-busy text from
 * ErrorMessages.
 */
using System;

namespace Galtarix.VRS.UI.Common.OCR.Exceptions
{
    [Serializable]
    public class EngineBusyException : OCRException
    {
        #region Constructor
        public EngineBusyException() :
            base()
        {
            m_strMessage = string.Format(ErrorMessages.ENGINE_BUSY_ERR);

        }
        #endregion
    }
}
