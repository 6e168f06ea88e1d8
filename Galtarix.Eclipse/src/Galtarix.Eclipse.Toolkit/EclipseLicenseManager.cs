namespace Galtarix.Eclipse.Toolkit
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;
    using Galtarix.Eclipse.EclipseTools;
    using Galtarix.VRS.UI.Common.Tools;

    /// <summary>
    /// The licence manager: holds this computer's licence level and sends activation, deactivation
    /// and registration requests to the licence server at the address of its setting.
    /// </summary>
    /// <remarks>
    /// A request is one TCP connection: the request's name on the first line, then one
    /// "name=value" line per field; the server answers with one line, its reason for refusing.
    /// </remarks>
    public class EclipseLicenseManager
    {
        #region Constants

        private const int c_nTimeout = 10000;

        /// <summary>
        /// Name of the licence file in the data folder.
        /// </summary>
        public const string c_LicenseFileName = "LicenseRequest.txt";

        #endregion

        #region Fields

        private static EclipseLicenseManager m_instance = null;

        private string m_strServerAddress;
        private EclipseLicenseLevel m_LicenseLevel = EclipseLicenseLevel.None;

        #endregion

        #region Creating

        protected EclipseLicenseManager()
        {
            m_strServerAddress = AppSettingsManager.GetInstance().LicenseServerAddress;
        }

        /// <summary>
        /// Returns the EclipseLicenseManager instance.
        /// </summary>
        public static EclipseLicenseManager GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new EclipseLicenseManager();
            }
            return m_instance;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Address of the licence server, "host:port".
        /// </summary>
        public string ServerAddress
        {
            get { return m_strServerAddress; }
            set { m_strServerAddress = value; }
        }

        /// <summary>
        /// Licence level of this computer.
        /// </summary>
        public EclipseLicenseLevel LicenseLevel
        {
            get { return m_LicenseLevel; }
        }

        /// <summary>
        /// Full name of the licence file: a request that no licence server answered is written
        /// there, to be sent from another computer.
        /// </summary>
        public string LicenseFilePath
        {
            get { return Path.Combine(AppSettingsManager.DataPath, c_LicenseFileName); }
        }

        #endregion

        #region Requests

        /// <summary>
        /// Asks the licence server to activate this computer's licence.
        /// </summary>
        /// <param name="fields">What the user entered (name, company, part number, licence code…).</param>
        public LicenseServerReply Activate(IDictionary<string, string> fields)
        {
            return Send("ACTIVATE", fields);
        }

        /// <summary>
        /// Asks the licence server to deactivate this computer's licence.
        /// </summary>
        /// <param name="fields">What identifies the licence.</param>
        public LicenseServerReply Deactivate(IDictionary<string, string> fields)
        {
            return Send("DEACTIVATE", fields);
        }

        /// <summary>
        /// Asks the licence server to register this copy.
        /// </summary>
        /// <param name="fields">What the user entered (name, company, e-mail, dongle serial number…).</param>
        public LicenseServerReply Register(IDictionary<string, string> fields)
        {
            return Send("REGISTER", fields);
        }

        /// <summary>
        /// Writes an activation request into the licence file, as it would be sent to the server.
        /// </summary>
        public void SaveActivationRequest(IDictionary<string, string> fields)
        {
            SaveRequest("ACTIVATE", fields);
        }

        /// <summary>
        /// Writes a deactivation request into the licence file, as it would be sent to the server.
        /// </summary>
        public void SaveDeactivationRequest(IDictionary<string, string> fields)
        {
            SaveRequest("DEACTIVATE", fields);
        }

        private void SaveRequest(string request, IDictionary<string, string> fields)
        {
            Directory.CreateDirectory(AppSettingsManager.DataPath);
            using (StreamWriter writer = new StreamWriter(LicenseFilePath, false, new UTF8Encoding(false)))
            {
                WriteRequest(writer, request, fields);
            }
        }

        /// <summary>
        /// Writes the request's name on one line, then one "name=value" line per field.
        /// </summary>
        private static void WriteRequest(TextWriter writer, string request, IDictionary<string, string> fields)
        {
            writer.WriteLine(request);
            foreach (KeyValuePair<string, string> field in fields)
            {
                writer.WriteLine(field.Key + "=" + field.Value);
            }
            writer.Flush();
        }

        /// <summary>
        /// Sends one request and reads the server's answer. The licence level stays as it was.
        /// </summary>
        private LicenseServerReply Send(string request, IDictionary<string, string> fields)
        {
            int nSeparator = m_strServerAddress.LastIndexOf(':');
            string strReply = null;
            try
            {
                using (TcpClient client = new TcpClient())
                {
                    client.SendTimeout = c_nTimeout;
                    client.ReceiveTimeout = c_nTimeout;
                    client.Connect(m_strServerAddress.Substring(0, nSeparator), int.Parse(m_strServerAddress.Substring(nSeparator + 1)));
                    NetworkStream stream = client.GetStream();
                    StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false));
                    WriteRequest(writer, request, fields);
                    client.Client.Shutdown(SocketShutdown.Send);
                    strReply = new StreamReader(stream, Encoding.UTF8).ReadLine();
                }
            }
            catch (SocketException)
            {
            }
            catch (IOException)
            {
            }

            if (ToolkitManager.ToolkitLogging)
            {
                LogManager.GetInstance().Log(this, string.Format("Licence server {0}: {1} -> {2}", m_strServerAddress, request, strReply ?? "no connection"), LogLevel2.Info);
            }
            return strReply == null
                ? new LicenseServerReply(LicenseServerResult.NoConnection, string.Format("No licence server answers at {0}.", m_strServerAddress))
                : new LicenseServerReply(LicenseServerResult.Refused, strReply);
        }

        #endregion
    }
}
