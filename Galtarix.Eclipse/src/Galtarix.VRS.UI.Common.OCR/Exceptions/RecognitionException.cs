/*
 * Exception for recognition failures; the detail constructor formats its text into the
 * ErrorMessages recognition template, and the parameterless one sets no message.
 */
using System;

namespace Galtarix.VRS.UI.Common.OCR.Exceptions
{
    [Serializable]
    public class RecognitionException : OCRException 
    {
        #region Constructors

        public RecognitionException() : base()
        {
        }

        public RecognitionException(string detailMessage) : base()
        {
            m_strMessage = string.Format(ErrorMessages.RECOG_ERR, detailMessage);
        }
        #endregion
    }
}
