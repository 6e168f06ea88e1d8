using System;

namespace Galtarix.VRS.UI.Common.OCR.OCREventArgs
{
    /// <summary>
    /// This class represents the arguments that are passed when an 
    /// an asynchronous operation completes.
    /// </summary>
    public class AsyncOperCompletedEventArgs : EventArgs
    {
        #region Private Data
        /// <summary>
        /// Set once in the constructor, with no setters, so handlers see fixed values.
        /// </summary>
        System.Exception m_oError;
        bool m_bCancelled;
        object m_oResult;
        #endregion

        #region Properties
        /// <summary>
        /// This property represents an exception if the async operation failed.
        /// </summary>
        public System.Exception Exception
        {
            // Null when the operation did not fail.
            get { return m_oError; }
        }
        /// <summary>
        /// Boolean value filled in to determine if the user cancelled the call. 
        /// (False by default).
        /// </summary>
        public bool Cancelled
        {
            get { return m_bCancelled; }
        }

        /// <summary>
        /// This property represents the result of the async operation.
        /// </summary>
        object Result
        {
            // Not public, so handlers outside this class cannot read the result.
            get { return m_oResult; }
        }
        #endregion
        #region Constructor
        //Constructor without a result
        public AsyncOperCompletedEventArgs(System.Exception error,
            bool cancelled) : base()
        {
            m_oError = error;
            m_bCancelled = cancelled;
            // Null for operations that produce no result.
            m_oResult = null;
        }

        //Constructor
        public AsyncOperCompletedEventArgs(System.Exception error,
            bool cancelled, object result) : base()
        {
            m_oError = error;
            m_bCancelled = cancelled;
            m_oResult = result;
        }
        #endregion
    }
}
