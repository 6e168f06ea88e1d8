/*
 * Exception for a failed image load; the two-argument constructor fills the ErrorMessages template
 * with the file name and detail text, while the parameterless one sets no message of its own.
 */
using System;

namespace Galtarix.VRS.UI.Common.OCR.Exceptions
{
    /// <summary>
    ///  Exception class for errors generated during image load.
    /// </summary>
    [Serializable]
    public class LoadImageException : OCRException
    {
        #region Constructors
        public LoadImageException()
            : base()
        {
            
        }

        public LoadImageException(string filename,
            string detailMessage): base()
        {
            m_strMessage = string.Format(ErrorMessages.LOAD_IMAGE_ERR, 
                filename, detailMessage);        
        }
        #endregion
    }
}
