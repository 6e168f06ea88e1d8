using System;

namespace Galtarix.VRS.UI.Common.OCR.Exceptions
{
    /// <summary>
    ///  This Exception class represents the Exception in
    ///  Recognition language selection.
    /// </summary>
    [Serializable]
    public class InvalidRecognitionLangsException :OCRException
    {
        /// <summary>
        /// Only a parameterless constructor; the message is left to the base class.
        /// </summary>
        public InvalidRecognitionLangsException()
            : base()
        {
        }
    }
}
