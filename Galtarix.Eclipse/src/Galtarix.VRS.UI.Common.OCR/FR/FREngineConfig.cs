using System;
using System.Linq;
using System.IO;
using System.Reflection;

namespace Galtarix.VRS.UI.Common.OCR.FR
{
    /// <summary>
    /// Serializable, so the licence serial number and password are written out with the object.
    /// </summary>
    [Serializable]
    public class FREngineConfig
    {
        #region Private Data

        // variables migrated from flexicapture config
        string m_strDistFolder = string.Empty;
        /// <summary>
        /// Empty until set. LicFilePath is then the file name alone.
        /// </summary>
        string m_strDataFolder = string.Empty;
        string m_strDeveloperSN = string.Empty;
        string m_strOpenLicPassword = string.Empty;
        string m_strLicFile = string.Empty;
        /// <summary>
        /// The first constructor always sets this to true.
        /// </summary>
        bool m_bUseRemoteProcess = true;
        bool m_bCreateImageDocumentsInMemory = true;
        bool m_bMPMSequentialExport;
        int m_nJpegQualityForExportPDF = 70;
        /// <summary>
        /// 0 unless set. The PDF creators apply the MRC settings only when this is 9.
        /// </summary>
        int m_nUseDefaultsOfVersion;
        #region Font name(s) filters
        string m_strEngineFontNamesFilters = "";
        #endregion
        bool m_bPDFCorrectSkew = true;

        /// <summary>
        /// An empty array rather than null, so callers can enumerate it without a check.
        /// </summary>
        string[] m_strPDFCorrectSkewModes = new string[] { };
        #endregion

        #region Constructor
        /// <summary>
        /// This is the constructor for the Engine Configuration class.
        /// The DistributionFolder is derived from the location of this
        /// assembly; the DataFolder needs to be set before passing it to
        /// the InitializeEngine method of the FREngineWrapper.
        /// </summary>
        /// <param name="SerialNo">Your Developer Serial No</param>
        /// <param name="LicPwd">Galtarix Engine license password</param>
        /// <param name="LicFileName">Galtarix Engine License FileName</param>
        public FREngineConfig(string SerialNo, string LicPwd, string LicFileName)
        {
            // The folder holding this assembly becomes the engine DLL folder.
            FileInfo assemblyFile = new FileInfo(
                System.Reflection.Assembly.GetExecutingAssembly().Location);
            // Goes through the setter so a trailing backslash is added.
            DistributionFolder = assemblyFile.DirectoryName;

            m_strDeveloperSN = SerialNo;
            m_strOpenLicPassword = LicPwd;
            m_strLicFile = LicFileName;
            // This constructor leaves DataFolder empty; the caller must set it.
            m_bUseRemoteProcess = true;
        }

        /// <summary>
        /// This is a debug constructor to help test the use of remote
        /// process or non-remote process calls. DistributionFolder,
        /// and DataFolder will be derived assuming a default installation
        /// location. If your installation is not default, you
        /// need to set the values of the properties before passing it to
        /// the InitializeEngine method of the FREngineWrapper.
        /// </summary>
        /// <param name="SerialNo">Your Developer Serial No</param>
        /// <param name="LicPwd">Galtarix Engine license password</param>
        /// <param name="LicFileName">Galtarix Engine License FileName</param>
        /// <param name="UseRemote">This should be set to true for
        /// standard use. This property is present for the purposes of
        /// debugging or diagnostic issues.</param>
        public FREngineConfig(string SerialNo, string LicPwd,
            string LicFileName, bool UseRemote)
        {
            FileInfo assemblyFile = new FileInfo(
                System.Reflection.Assembly.GetExecutingAssembly().Location);

            DistributionFolder = assemblyFile.DirectoryName;
            // The data folder is a sibling of the distribution folder. For example, C:\App\Bin\
            // gives C:\App\OCR\Data\.
            DataFolder = System.IO.Path.Combine(
                Directory.GetParent(assemblyFile.DirectoryName).FullName,@"OCR\Data");

            m_strDeveloperSN = SerialNo;
            m_strOpenLicPassword = LicPwd;
            m_strLicFile = LicFileName;
            // Only this constructor lets remote processing be turned off.
            m_bUseRemoteProcess = UseRemote;
        }

        
        #endregion

        #region Properties


        #region FR engine variables
        /// <summary>
        /// This property indicates the physical path of the folder where the 
        /// path of the Galtarix Engine dll files reside.
        /// </summary>
        public string DistributionFolder
        {
            get { return m_strDistFolder; }
            set
            {
                m_strDistFolder = value;
                // Empty or null values are stored without a backslash, so DllPath falls back to
                // the bare file name.
                if (!string.IsNullOrEmpty(m_strDistFolder) && 
                    m_strDistFolder.EndsWith("\\") == false)
                    m_strDistFolder += "\\";
            }
        }


        /// <summary>
        /// This property represents the physical path of the folder where 
        /// the data files are present.
        /// </summary>
        public string DataFolder
        {
            get { return m_strDataFolder; }
            set 
            { 
                m_strDataFolder = value;
                // A trailing backslash is added, so LicFilePath can append the file name directly.
                if (!string.IsNullOrEmpty(m_strDataFolder) && 
                    m_strDataFolder.EndsWith("\\") == false)
                    m_strDataFolder += "\\";
            }
        }


        /// <summary>
        /// This property returns the complete path to the FREngine.dll
        /// </summary>
        public string DllPath
        {
            get 
            {
                // With no folder, the bare name is used and the DLL is found by the normal search
                // path.
                if (string.IsNullOrEmpty(DistributionFolder))
                    return "FREngine.dll";

                // Plain concatenation is used because the setter ensures the folder ends with a
                // backslash.
                return DistributionFolder + "FREngine.dll";
            }
        }

        /// <summary>
        /// This property is a read only property which contains your 
        /// Developer Serial No. that you passed to the constructor of the 
        /// class.
        /// </summary>
        public string DeveloperSN
        {
            get { return m_strDeveloperSN; }
        }

        /// <summary>
        /// This property contains the complete file path to the License file 
        /// that resides within the data folder.
        /// </summary>
        public string LicFilePath
        {
            // For example, C:\App\OCR\Data\ plus lic.key gives C:\App\OCR\Data\lic.key. With
            // DataFolder empty, only the file name is returned.
            get { return DataFolder + m_strLicFile; }
        }

        /// <summary>
        /// This property is the license password set by the user. This is passed
        /// to the constructor of the class.
        /// </summary>
        public string OpenLicPassword
        {
            get { return m_strOpenLicPassword; }
        }

        #endregion

        #region Additional engine properties

        /// <summary>
        /// This property indicates whether to use Remote Processing    
        /// </summary>
        public bool UseRemoteProcess
        {
            get { return m_bUseRemoteProcess; }
        }

        /// <summary>
        /// This property indicates whether to use to create ImageDocument
        /// in memory
        /// </summary>
        public bool CreateImageDocumentsInMemory
        {
            get { return m_bCreateImageDocumentsInMemory; }
            set { m_bCreateImageDocumentsInMemory = value; }
        }

        /// <summary>
        /// This MRP determines the default settings which are
        /// used for the underlying engine.
        /// </summary>
        public int UseDefaultsOfFRVersion
        {
            get { return m_nUseDefaultsOfVersion; }
            set { m_nUseDefaultsOfVersion = value; }
        }

        /// <summary>
        /// Set this value to modify the jpeg export quality. Between 1 and 100.
        /// </summary>
        public int JpegQualityForExportPDF
        {
            // The value is not checked against the 1 to 100 range here; it goes to the engine as
            // stored.
            get { return m_nJpegQualityForExportPDF; }
            set { m_nJpegQualityForExportPDF = value; }
        }
        /// <summary>
        /// Get and set whether or not resulting files should be exported sequentially as pages are processed or after all images have been processed.
        /// </summary>
        public bool MPMSequentialExport
        {
            get { return m_bMPMSequentialExport; }
            set { m_bMPMSequentialExport = value; }
        }
        #region Font name(s) filters
        /// <summary>
        /// This property is there to set the passed engine font names filter to
        /// keep in engine and PPM memory
        /// </summary>
        public string EngineFontNamesFilter
        {
            get { return m_strEngineFontNamesFilters; }
            // Empty by default; a null value is stored as it is.
            set { m_strEngineFontNamesFilters = value; }
        }
        #endregion

        // Skew correction parameters for use in the advanced workflow
        /// <summary>
        /// This property will return the value boolean as to whether the
        /// skew correction is selected for PDF.
        /// </summary>
        public bool PDFCorrectSkew
        {
            get { return m_bPDFCorrectSkew; }
            set { m_bPDFCorrectSkew = value; }
        }

        /// <summary>
        /// This property will return an array of types of correction modes
        /// selected for PDF skew correction.
        /// </summary>
        public string[] PDFCorrectSkewModes
        {
            get { return m_strPDFCorrectSkewModes; }
            // Null can be assigned here, which replaces the empty-array default.
            set { m_strPDFCorrectSkewModes = value; }
        }

        #endregion
        #endregion
    }
}
