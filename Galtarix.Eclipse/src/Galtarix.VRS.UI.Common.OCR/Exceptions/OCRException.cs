using System;

namespace Galtarix.VRS.UI.Common.OCR.Exceptions
{
    /// <summary>
    /// Base of the OCR exceptions. A subclass sets m_strMessage from ErrorMessages; when it
    /// sets none, the message is the generic one.
    /// </summary>
    [Serializable]
    public class OCRException : Exception
    {
        #region Protected Data
        protected string m_strMessage;
        #endregion

        #region Constructor
        public OCRException() : base()
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// The message set by the subclass, else the generic recognition error.
        /// </summary>
        public override string Message
        {
            get { return m_strMessage ?? string.Format(ErrorMessages.GENERIC_ERR, GetType().Name); }
        }
        #endregion
    }
}
