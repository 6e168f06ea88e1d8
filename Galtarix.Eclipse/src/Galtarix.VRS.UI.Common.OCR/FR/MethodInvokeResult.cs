using System;

namespace Galtarix.VRS.UI.Common.OCR.FR
{
    /// <summary>
    /// This class is used to send a successive failure, an error or
    /// a data object back to the calling function.
    /// </summary>
    internal class MethodInvokeResult
    {
        #region Private Data
        /// <summary>
        /// Set only through the constructor, so the values cannot change after construction.
        /// </summary>
        System.Exception m_oError;
        object m_oResultObject;
        bool m_bCancelled;
        /// <summary>
        /// Defaults to true, but the constructor always overwrites it.
        /// </summary>
        bool m_bSuccess = true;
        #endregion

        #region Constructor
        /// <summary>
        /// Success and Cancelled are stored as given; they are not checked against each other or
        /// against error.
        /// </summary>
        public MethodInvokeResult(bool success, bool cancelled,
            System.Exception error, object data)
        {
            m_bSuccess = success;
            m_bCancelled = cancelled;
            m_oError = error;
            m_oResultObject = data;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Determines if the function was successful.
        /// </summary>
        public bool Success
        {
            get { return m_bSuccess; }
        }

        /// <summary>
        /// Return an error if the function failed.
        /// </summary>
        public System.Exception Error
        {
            get { return m_oError; }
        }

        /// <summary>
        /// Indicates that the function was cancelled.
        /// </summary>
        public bool Cancelled
        {
            get { return m_bCancelled; }
        }

        /// <summary>
        /// Applies if the called function returned an object.
        /// </summary>
        public object ResultObject
        {
            // Null when the call returns no data.
            get { return m_oResultObject; }
        }
        #endregion
    }
}
