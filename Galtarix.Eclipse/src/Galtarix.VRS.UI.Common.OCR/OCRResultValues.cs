namespace Galtarix.VRS.UI.Common.OCR
{
    /// <summary>
    /// This class represents the output of Async calls.
    /// </summary>
    public class OCRResultValues
    {
        #region Private Data

        /// <summary>
        /// Text values and confidences are held as given; their lengths are not checked to match.
        /// </summary>
        string[] _textValues;
        int[] _confidence;

        #endregion

        #region Properties

        /// <summary>
        /// Text Values returned as a string.
        /// </summary>
        public string[] TextValues 
        {
            get { return _textValues; } 
            set { _textValues = value; }
        }
        /// <summary>
        /// Confidence Values returned as an array of integers. 
        /// </summary>
        public int[] ConfidenceValues 
        {
            get { return _confidence; } 
            set { _confidence = value; }
        }

        #endregion

        #region Constructor
        /// <summary>
        /// The arrays are stored by reference, so later changes by the caller show through.
        /// </summary>
        public OCRResultValues(string[] textValues , int[] confidences)
        {
            _textValues = textValues;
            _confidence = confidences;
        }      
        
        /// <summary>
        /// Both arrays stay null until they are set.
        /// </summary>
        public OCRResultValues()
        { 
        }
        #endregion
    }
}
