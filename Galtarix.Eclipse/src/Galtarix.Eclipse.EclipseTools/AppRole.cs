/*
 * Holds the per-role settings that decide which ribbon entries and other UI items a workstation
 * role shows, and moves them to and from role files through the Serializer and Deserializer pair.
 * A role is either built by CreateDefaultAppRole or read back through Load and Deserialize. Both
 * paths fill Ribbon with one RibbonItemVisible per ribbon enum name and index the same objects in
 * the private Items dictionary, which the ID-based lookups rely on. Visibility is decided by three
 * shared inputs, checked in a fixed order: the Invisible ID list, then the ShowAllItems override,
 * then the entry's own flag or the legacy field. Static helpers map a RoleType to a display name
 * or file name and parse the role from command-line arguments.
 */
namespace Galtarix.Eclipse.EclipseTools
{
    using System;
    using System.IO;
    using System.Linq;
    using Galtarix.Eclipse.Toolkit;
    using System.Collections.Generic;
    using Galtarix.VRS.UI.Common.Tools;
    using Galtarix.VRS.UI.Common.OCR;
    using Galtarix.VRS.UI.Common.IOCR;
    using System.Collections.Specialized;
    using System.Text.RegularExpressions;

    public class AppRole : ISerialize
    {
        //***************************************
        //Role name
        //***************************************
        public const string c_ScannerRoleName = "Scan";
        public const string c_IndexerRoleName = "Index";
        public const string c_ExporterRoleName = "Export";
        public const string c_OperatorRoleName = "Operations";

        //***************************************
        //Role file name
        //***************************************
        public const string c_ScannerRoleFile = "Scanner.xml";
        public const string c_IndexerRoleFile = "Indexer.xml";
        public const string c_ExporterRoleFile = "Exporter.xml";
        public const string c_OperatorRoleFile = "Operator.xml";
        public const string c_AdministratorRoleFile = "Administrator.xml";
        public const string c_StandaloneRoleFile = "Standalone.xml";

        #region Start: Old versions
        /// <summary>
        /// Old version
        /// </summary>		
        #region private members

        private bool m_bShowScanProfileComboBox = true;
        /// <summary>
        /// The initial values are the settings a role starts with when built by
        /// CreateDefaultAppRole. A stored role read with classVersion below 2 also keeps the
        /// initial true for MiniToolbarsSwap.
        /// </summary>
        private bool m_bShowScanProfileButtons = true;
        private bool m_ShowAllItems = false;       
        private bool m_QATLockContent = false;
        private bool m_QATCut = true;
        private bool m_QATCopyPaste = true;
        private bool m_BatchesRename = true;
        private bool m_BatchesDelete = true;
        private bool m_BatchesStartExport = true;
        private bool m_BatchesStopExport = true;
        private bool m_BatchesClose = true;
        private bool m_BatchesSuspend = true;
        private bool m_BatchesShowAllusers = false;
        private bool m_BatchStateScan = true;
        private bool m_BatchStateIndex = true;
        private bool m_BatchStateExport = true;
        private bool m_BatchStateExported = true;
        private bool m_BatchStateError = true;

        private bool m_BatchListColumnBatchName = true;
        private bool m_BatchListColumnJobName = true;
        private bool m_BatchListColumnStatus = true;
        private bool m_BatchListColumnOwner = true;
        private bool m_BatchListColumnWorkstation = true;
        private bool m_BatchListColumnPages = true;
        private bool m_BatchListColumnDocuments = true;

        private bool m_ViewersMove = true;

        private bool m_MiniToolbarsSave = true;
        private bool m_MiniToolbarsSwap = true;

        private bool m_AppMenuNew = true;
        private bool m_AppMenuSave = true;
        private bool m_AppMenuPublish = true;
        private bool m_AppMenuDelete = true;

        #endregion

        #region public properties
        /// <summary>
        /// Every legacy flag except ShowAllItems and BatchesShowAllUsers filters its field through
        /// GetVisibleForNonRibbon under the property's own name. The entry
        /// "ShowScanProfileComboBox" in Invisible forces false; otherwise ShowAllItems forces true;
        /// otherwise the field is returned. The setter stores the raw value unfiltered.
        /// </summary>
        public bool ShowScanProfileComboBox
        {
            get { return GetVisibleForNonRibbon("ShowScanProfileComboBox", m_bShowScanProfileComboBox); }
            set { this.m_bShowScanProfileComboBox = value; }
        }
        public bool ShowScanProfileButtons
        {
            get { return GetVisibleForNonRibbon("ShowScanProfileButtons", m_bShowScanProfileButtons); }
            set { this.m_bShowScanProfileButtons = value; }
        }

        /// <summary>
        /// Returned raw, because GetVisible and GetVisibleForNonRibbon consult this value as their
        /// override; putting "ShowAllItems" in Invisible has no effect on it.
        /// </summary>
        public bool ShowAllItems
        {
            get { return this.m_ShowAllItems; }
            set { this.m_ShowAllItems = value; }
        }
        public bool QATLockContent
        {
            get { return GetVisibleForNonRibbon("QATLockContent", m_QATLockContent); }
            set { this.m_QATLockContent = value; }
        }

        public bool QATCut
        {
            get { return GetVisibleForNonRibbon("QATCut", m_QATCut); }
            set { this.m_QATCut = value; }
        }
        public bool QATCopyPaste
        {
            get { return GetVisibleForNonRibbon("QATCopyPaste", m_QATCopyPaste); }
            set { this.m_QATCopyPaste = value; }
        }

        public bool BatchesRename
        {
            get { return GetVisibleForNonRibbon("BatchesRename", m_BatchesRename); }
            set { this.m_BatchesRename = value; }
        }
        public bool BatchesDelete
        {
            get { return GetVisibleForNonRibbon("BatchesDelete", m_BatchesDelete); }
            set { this.m_BatchesDelete = value; }
        }
        public bool BatchesStartExport
        {
            get { return GetVisibleForNonRibbon("BatchesStartExport", m_BatchesStartExport); }
            set { this.m_BatchesStartExport = value; }
        }
        public bool BatchesStopExport
        {
            get { return GetVisibleForNonRibbon("BatchesStopExport", m_BatchesStopExport); }
            set { this.m_BatchesStopExport = value; }
        }
        public bool BatchesClose
        {
            get { return GetVisibleForNonRibbon("BatchesClose", m_BatchesClose); }
            set { this.m_BatchesClose = value; }
        }
        public bool BatchesSuspend
        {
            get { return GetVisibleForNonRibbon("BatchesSuspend", m_BatchesSuspend); }
            set { this.m_BatchesSuspend = value; }
        }
        /// <summary>
        /// Unlike its neighbours, this flag bypasses GetVisibleForNonRibbon, so Invisible and
        /// ShowAllItems do not change what it returns.
        /// </summary>
        public bool BatchesShowAllUsers
        {
            get { return this.m_BatchesShowAllusers; }
            set { this.m_BatchesShowAllusers = value; }
        }

        public bool BatchStateScan
        {
            get { return GetVisibleForNonRibbon("BatchStateScan", m_BatchStateScan); }
            set { this.m_BatchStateScan = value; }
        }
        public bool BatchStateIndex
        {
            get { return GetVisibleForNonRibbon("BatchStateIndex", m_BatchStateIndex); }
            set { this.m_BatchStateIndex = value; }
        }
        public bool BatchStateExport
        {
            get { return GetVisibleForNonRibbon("BatchStateExport", m_BatchStateExport); }
            set { this.m_BatchStateExport = value; }
        }
        public bool BatchStateExported
        {
            get { return GetVisibleForNonRibbon("BatchStateExported", m_BatchStateExported); }
            set { this.m_BatchStateExported = value; }
        }
        public bool BatchStateError
        {
            get { return GetVisibleForNonRibbon("BatchStateError", m_BatchStateError); }
            set { this.m_BatchStateError = value; }
        }

        public bool BatchListColumnBatchName
        {
            get { return GetVisibleForNonRibbon("BatchListColumnBatchName", m_BatchListColumnBatchName); }
            set { this.m_BatchListColumnBatchName = value; }
        }
        public bool BatchListColumnJobName
        {
            get { return GetVisibleForNonRibbon("BatchListColumnJobName", m_BatchListColumnJobName); }
            set { this.m_BatchListColumnJobName = value; }
        }
        public bool BatchListColumnStatus
        {
            get { return GetVisibleForNonRibbon("BatchListColumnStatus", m_BatchListColumnStatus); }
            set { this.m_BatchListColumnStatus = value; }
        }
        public bool BatchListColumnOwner
        {
            get { return GetVisibleForNonRibbon("BatchListColumnOwner", m_BatchListColumnOwner); }
            set { this.m_BatchListColumnOwner = value; }
        }
        public bool BatchListColumnWorkstation
        {
            get { return GetVisibleForNonRibbon("BatchListColumnWorkstation", m_BatchListColumnWorkstation); }
            set { this.m_BatchListColumnWorkstation = value; }
        }
        public bool BatchListColumnPages
        {
            get { return GetVisibleForNonRibbon("BatchListColumnPages", m_BatchListColumnPages); }
            set { this.m_BatchListColumnPages = value; }
        }
        public bool BatchListColumnDocuments
        {
            get { return GetVisibleForNonRibbon("BatchListColumnDocuments", m_BatchListColumnDocuments); }
            set { this.m_BatchListColumnDocuments = value; }
        }

        public bool ViewersMove
        {
            get { return GetVisibleForNonRibbon("ViewersMove", m_ViewersMove); }
            set { this.m_ViewersMove = value; }
        }

        public bool MiniToolbarsSave
        {
            get { return GetVisibleForNonRibbon("MiniToolbarsSave", m_MiniToolbarsSave); }
            set { this.m_MiniToolbarsSave = value; }
        }
        public bool MiniToolbarsSwap
        {
            get { return GetVisibleForNonRibbon("MiniToolbarsSwap", m_MiniToolbarsSwap); }
            set { this.m_MiniToolbarsSwap = value; }
        }

        public bool AppMenuNew
        {
            get { return GetVisibleForNonRibbon("AppMenuNew", m_AppMenuNew); }
            set { this.m_AppMenuNew = value; }
        }
        public bool AppMenuSave
        {
            get { return GetVisibleForNonRibbon("AppMenuSave", m_AppMenuSave); }
            set { this.m_AppMenuSave = value; }
        }
        public bool AppMenuPublish
        {
            get { return GetVisibleForNonRibbon("AppMenuPublish", m_AppMenuPublish); }
            set { this.m_AppMenuPublish = value; }
        }
        public bool AppMenuDelete
        {
            get { return GetVisibleForNonRibbon("AppMenuDelete", m_AppMenuDelete); }
            set { this.m_AppMenuDelete = value; }
        }
        #endregion
        #endregion

        /// <summary>
        /// Neither Serialize nor Deserialize touches this field, so it is not kept in the role
        /// file.
        /// </summary>
        public RoleType Type;
        /// <summary>
        /// Deserialize receives a classVersion and reads MiniToolbarsSwap only when that number is
        /// 2 or more.
        /// </summary>
        public int ClassVersion
        {
            get { return 3; }
        }

        //New properties
        public List<RibbonItemVisible> Ribbon = new List<RibbonItemVisible>();
        /// <summary>
        /// Holds the IDs that are forced hidden. The one list mixes ribbon IDs, which GetVisible
        /// checks, with legacy property names such as "BatchesClose", which GetVisibleForNonRibbon
        /// checks.
        /// </summary>
        public List<string> Invisible = new List<string>();

        /// <summary>
        /// private dictionary
        /// </summary>
        private Dictionary<string, RibbonItemVisible> Items = new Dictionary<string, RibbonItemVisible>();

        #region ISerialize Members

        /// <summary>
        /// Writes the legacy flags, the Ribbon list and the Invisible list under fixed key names;
        /// each key must match the one Deserialize reads back.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            // These two values go through the property getters rather than the fields. If their
            // names are in Invisible, false is stored; if ShowAllItems is set, true is stored.
            // Every other flag is written from its raw field.
            serializer.Write("ShowScanProfileComboBox", ShowScanProfileComboBox);
            serializer.Write("ShowScanProfileButtons", ShowScanProfileButtons);
            serializer.Write("ShowAllItems", this.m_ShowAllItems);
            serializer.WriteList<RibbonItemVisible>("RibbonItemVisible", Ribbon);
            serializer.Write("QATLockContent", this.m_QATLockContent);
            serializer.Write("QATCut", this.m_QATCut);
            serializer.Write("QATCopyPaste", this.m_QATCopyPaste);
            serializer.Write("BatchesRename", this.m_BatchesRename);
            serializer.Write("BatchesDelete", this.m_BatchesDelete);
            serializer.Write("BatchesStartExport", this.m_BatchesStartExport);
            serializer.Write("BatchesStopExport", this.m_BatchesStopExport);
            serializer.Write("BatchesClose", this.m_BatchesClose);
            serializer.Write("BatchesSuspend", this.m_BatchesSuspend);
            serializer.Write("BatchesShowAllUsers", this.m_BatchesShowAllusers);
            serializer.Write("BatchStateScan", this.m_BatchStateScan);
            serializer.Write("BatchStateIndex", this.m_BatchStateIndex);
            serializer.Write("BatchStateExport", this.m_BatchStateExport);
            serializer.Write("BatchStateExported", this.m_BatchStateExported);
            serializer.Write("BatchStateError", this.m_BatchStateError);
            
            serializer.Write("BatchListColumnBatchName", this.m_BatchListColumnBatchName);
            serializer.Write("BatchListColumnJobName", this.m_BatchListColumnJobName);
            serializer.Write("BatchListColumnStatus", this.m_BatchListColumnStatus);
            serializer.Write("BatchListColumnOwner", this.m_BatchListColumnOwner);
            serializer.Write("BatchListColumnWorkstation", this.m_BatchListColumnWorkstation);
            serializer.Write("BatchListColumnPages", this.m_BatchListColumnPages);
            serializer.Write("BatchListColumnDocuments", this.m_BatchListColumnDocuments);

            serializer.Write("ViewersMove", this.m_ViewersMove);

            serializer.Write("MiniToolbarsSave", this.m_MiniToolbarsSave);
            serializer.Write("MiniToolbarsSwap", this.m_MiniToolbarsSwap);

            serializer.Write("AppMenuNew", this.m_AppMenuNew);
            serializer.Write("AppMenuSave", this.m_AppMenuSave);
            serializer.Write("AppMenuPublish", this.m_AppMenuPublish);
            serializer.Write("AppMenuDelete", this.m_AppMenuDelete);

            serializer.WriteList<string>("Invisible", Invisible);

            Dictionary<string, RibbonItemVisible> Parents = new Dictionary<string, RibbonItemVisible>();
            foreach (RibbonItemVisible item in Ribbon)
            {
                if (item.Parent == null)
                {
                    Parents.Add(item.RibbonItemID, item);
                }
            }

        }

        /// <summary>
        /// Expects a fresh instance: Items is not cleared first, so an ID already present, or one
        /// repeated in the stored list, makes Dictionary.Add throw.
        /// </summary>
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            // A null result is replaced with an empty list, so the merge below still runs and
            // supplies every default entry.
            Ribbon = deserializer.ReadList<RibbonItemVisible>("RibbonItemVisible");
            if (Ribbon == null)
            {
                Ribbon = new List<RibbonItemVisible>();
            }
            // Items indexes the loaded objects themselves, so GetVisible and GetParentID see the
            // flags exactly as stored.
            foreach (RibbonItemVisible item in Ribbon)
            {
                this.Items.Add(item.RibbonItemID, item);
            }


            // Appends each default entry whose ID the stored list lacks, with its default flag,
            // and indexes it too; stored entries keep their saved flag. For example, if the file
            // holds only Rescan with value true, Rescan stays true and every other ribbon ID is
            // added as true.
            List<RibbonItemVisible> defaultList = CreateDefaultRibbonItemVisible();
            foreach (RibbonItemVisible item in defaultList)
            {
                if (!Items.ContainsKey(item.RibbonItemID))
                {
                    Ribbon.Add(item);
                    Items.Add(item.RibbonItemID, item);
                }
            }

            // Assigning through these two property setters stores the raw value, since the setters
            // do not filter.
            ShowScanProfileComboBox = deserializer.Read<bool>("ShowScanProfileComboBox");
            ShowScanProfileButtons = deserializer.Read<bool>("ShowScanProfileButtons");
            this.m_ShowAllItems = deserializer.Read<bool>("ShowAllItems");
            this.m_QATLockContent = deserializer.Read<bool>("QATLockContent");
            this.m_QATCut = deserializer.Read<bool>("QATCut");
            this.m_QATCopyPaste = deserializer.Read<bool>("QATCopyPaste");
            this.m_BatchesRename = deserializer.Read<bool>("BatchesRename");
            this.m_BatchesDelete = deserializer.Read<bool>("BatchesDelete");
            this.m_BatchesStartExport = deserializer.Read<bool>("BatchesStartExport");
            this.m_BatchesStopExport = deserializer.Read<bool>("BatchesStopExport");
            this.m_BatchesClose = deserializer.Read<bool>("BatchesClose");
            this.m_BatchesSuspend = deserializer.Read<bool>("BatchesSuspend");
            this.m_BatchesShowAllusers = deserializer.Read<bool>("BatchesShowAllUsers");
            this.m_BatchStateScan = deserializer.Read<bool>("BatchStateScan");
            this.m_BatchStateIndex = deserializer.Read<bool>("BatchStateIndex");
            this.m_BatchStateExport = deserializer.Read<bool>("BatchStateExport");
            this.m_BatchStateExported = deserializer.Read<bool>("BatchStateExported");
            this.m_BatchStateError = deserializer.Read<bool>("BatchStateError");

            this.m_BatchListColumnBatchName = deserializer.Read<bool>("BatchListColumnBatchName");
            this.m_BatchListColumnJobName = deserializer.Read<bool>("BatchListColumnJobName");
            this.m_BatchListColumnStatus = deserializer.Read<bool>("BatchListColumnStatus");
            this.m_BatchListColumnOwner = deserializer.Read<bool>("BatchListColumnOwner");
            this.m_BatchListColumnWorkstation = deserializer.Read<bool>("BatchListColumnWorkstation");
            this.m_BatchListColumnPages = deserializer.Read<bool>("BatchListColumnPages");
            this.m_BatchListColumnDocuments = deserializer.Read<bool>("BatchListColumnDocuments");
            
            this.m_ViewersMove = deserializer.Read<bool>("ViewersMove");

            this.m_MiniToolbarsSave = deserializer.Read<bool>("MiniToolbarsSave");
            // For classVersion below 2 the value is not read, and the field keeps its initial
            // true.
            if( classVersion >= 2 )
            {
                this.m_MiniToolbarsSwap = deserializer.Read<bool>("MiniToolbarsSwap");
            }

            this.m_AppMenuNew = deserializer.Read<bool>("AppMenuNew");
            this.m_AppMenuSave = deserializer.Read<bool>("AppMenuSave");
            this.m_AppMenuPublish = deserializer.Read<bool>("AppMenuPublish");
            this.m_AppMenuDelete = deserializer.Read<bool>("AppMenuDelete");

            // A null list is replaced with an empty one, so Invisible is not null after loading.
            Invisible = deserializer.ReadList<string>("Invisible");
            if (Invisible == null)
            {
                Invisible = new List<string>();
            }
        }

        #endregion


        #region static members

        /// <summary>
        /// Role to Stream
        /// </summary>
        public Stream Stream
        {
            // Serializes the whole role under the "AppRole" name each time the property is read;
            // Load reads that same name back.
            get { return TextSerializer.WriteStream(name: "AppRole", value: this); }
        }

        /// <summary>
        /// Convert the stream to Role
        /// </summary>
        /// <param name="stream"></param>
        /// <returns></returns>
        public static AppRole Load(Stream stream)
        {
            // Reads a role stored under the "AppRole" name, which is the name both the Stream
            // property and Save write.
            return TextDeserializer.ReadStream<AppRole>(stream, "AppRole", true);
        }

        /// <summary>
        /// Save the role 
        /// </summary>
        /// <param name="roleType"></param>
        /// <param name="rolesPath"></param>
        public void Save(RoleType roleType, string rolesPath)
        {
            // An unknown role gives an empty file name, which leaves the roles folder's own path.
            String strFile = Path.Combine(rolesPath, GetRoleFile(roleType));
            // Hands the combined path to the file-name overload, which creates the roles folder if
            // it is missing.
            Save(strFile);
        }
        /// <summary>
        /// Save the role 
        /// </summary>
        /// <param name="roleFileName"></param>
        public void Save(String roleFileName)
        {
            // The containing folder is created first, so the write below does not fail on a new
            // roles path.
            String sFileDir = Path.GetDirectoryName(roleFileName);
            if (!Directory.Exists(sFileDir))
            {
                Directory.CreateDirectory(sFileDir);
            }

            // Don't break with read-only
            if (File.Exists(roleFileName))
            {
                // Setting Normal clears ReadOnly and every other attribute on the existing file
                // before it is overwritten.
                File.SetAttributes(roleFileName, FileAttributes.Normal);
            }

            // Writes under the same "AppRole" name that Load expects. The security update that
            // follows is called only after this write, on the same path.
            TextSerializer.WriteFile(filePath: roleFileName, name: "AppRole", value: this);
            Utilities.UpdateSecurityFile(roleFileName);
        }

        /// <summary>
        /// Get the role name by role type
        /// </summary>
        /// <param name="roleType"></param>
        /// <returns></returns>
        public static string GetRoleName(RoleType roleType)
        {
            // Only the four workflow roles have names. Administrator, Standalone and any other
            // value give an empty string, unlike GetRoleFile, which also maps Administrator and
            // Standalone.
            switch (roleType)
            {
                case RoleType.Scanner:
                    return c_ScannerRoleName;
                case RoleType.Indexer:
                    return c_IndexerRoleName;
                case RoleType.Exporter:
                    return c_ExporterRoleName;
                case RoleType.Operator:
                    return c_OperatorRoleName;
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Sync. scanner client to get role
        /// </summary>
        /// <param name="Args"></param>
        /// <returns>RoleType</returns>
        public static RoleType GetRoleTypeByArgument(string[] Args)
        {
            // StringDictionary stores keys in lower case, so "-Role=s" and "-role=s" both land
            // under "role". Values keep their case and are matched case-sensitively below, so
            // "-role=S" gives RoleType.Error.
            StringDictionary Parameters = new StringDictionary();
            // Splits at a leading one or two dashes or a slash, and at each "=" or ":". With the
            // limit of three parts, "-role=scanner" gives "", "role" and "scanner", and a value
            // holding a further colon stays whole, as in "/path:C:\x". An argument without a
            // switch prefix, such as "role=s", gives only two parts and is ignored.
            Regex Spliter = new Regex(@"^-{1,2}|^/|=|:", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            // Strips one optional quote from each end, so 'scanner' becomes scanner.
            Regex Remover = new Regex(@"^['""]?(.*?)['""]?$", RegexOptions.IgnoreCase | RegexOptions.Compiled);

            string Parameter = null;
            String[] Parts;

            foreach (string arg in Args)
            {
                // Parse switch and get value
                Parts = Spliter.Split(arg, 3);

                // Only three-part results are used. Parts[1] is whatever lies between the first
                // two split points, so "x=role=s" also yields key "role" and value "s".
                int iLength = Parts.Length;
                if (iLength == 3)
                {
                    Parameter = Parts[1];

                    // Remove possible enclosing characters (",')
                    if (!Parameters.ContainsKey(Parameter))
                    {
                        // Reached only for the first occurrence of a key, so a later "-role=i"
                        // after "-role=s" is ignored.
                        Parts[2] = Remover.Replace(Parts[2], "$1");
                        Parameters.Add(Parameter, Parts[2]);
                    }

                    Parameter = null;
                }
            }

            // The indexer returns null for a key that was never added. A missing or empty role
            // switch therefore gives NotSupport, while a present but unrecognised value gives
            // Error.
            if (Parameters == null || string.IsNullOrEmpty(Parameters["role"]))
                return RoleType.NotSupport;
            else
            {
                // Each role accepts its full name, a short form or a digit, for example "scanner",
                // "s" or "1" for Scanner; Standalone uses "std" rather than a single letter.
                switch (Parameters["role"])
                {
                    case "none":
                    case "n":
                    case "0":
                        return RoleType.None;

                    case "scanner":
                    case "s":
                    case "1":
                        return RoleType.Scanner;

                    case "indexer":
                    case "i":
                    case "2":
                        return RoleType.Indexer;

                    case "exporter":
                    case "e":
                    case "3":
                        return RoleType.Exporter;

                    case "operator":
                    case "o":
                    case "4":
                        return RoleType.Operator;

                    case "administrator":
                    case "a":
                    case "5":
                        return RoleType.Administrator;

                    case "standalone":
                    case "std":
                    case "6":
                        return RoleType.Standalone;

                    default:
                        return RoleType.Error;
                }
            }
        }
        /// <summary>
        /// Get the role file by role type
        /// </summary>
        /// <param name="roleType"></param>
        /// <returns></returns>
        public static string GetRoleFile(RoleType roleType)
        {
            // Administrator and Standalone have files here but no name in GetRoleName; None,
            // NotSupport, Error and any other value give an empty string.
            switch (roleType)
            {
                case RoleType.Scanner:
                    return c_ScannerRoleFile;
                case RoleType.Indexer:
                    return c_IndexerRoleFile;
                case RoleType.Exporter:
                    return c_ExporterRoleFile;
                case RoleType.Operator:
                    return c_OperatorRoleFile;
                case RoleType.Administrator:
                    return c_AdministratorRoleFile;
                case RoleType.Standalone:
                    return c_StandaloneRoleFile;
                default:
                    return string.Empty;
            }
        }
        /// <summary>
        /// Returns false while Invisible is null. Otherwise both branches end in a lookup of the ID
        /// in Invisible, because Items is keyed by each entry's RibbonItemID. Names the ribbon does
        /// not know, such as legacy property names, are therefore still checked.
        /// </summary>
        public bool IsInvisible(string itemID)
        {
            if (Invisible == null)
            {
                return false;
            }
            if (Items != null && Items.ContainsKey(itemID))
            {
                return IsInvisible(Items[itemID]);
            }
            return Invisible.Contains(itemID);
        }
        private bool IsInvisible(RibbonItemVisible item)
        {
            if (Invisible == null)
            {
                return false;
            }
            return Invisible.Contains(item.RibbonItemID);
        }
        /// <summary>
        /// Unlike GetVisibleForNonRibbon, an ID not in Items is reported hidden instead of falling
        /// back to a default.
        /// </summary>
        public bool GetVisible(string itemID)
        {
            if (!Items.ContainsKey(itemID))
            {
                return false;
            }

            return GetVisible(Items[itemID]);
        }
        /// <summary>
        /// The checks run in a fixed order: Invisible always hides, then ShowAllItems always shows,
        /// then the entry's own flag decides. For Rescan with flag false, the tab is hidden
        /// normally, shown with ShowAllItems, and hidden again if "Rescan" is in Invisible.
        /// </summary>
        public bool GetVisible(RibbonItemVisible item)
        {
            if (item == null)
            {
                return false;
            }
            if (IsInvisible(item))
            {
                return false;
            }
            if (this.ShowAllItems == true)
            {
                return true;
            }
            return item.Visible;
        }
        /// <summary>
        /// Serves the legacy property getters, with the caller's field passed as defaultValue. It
        /// keeps the same order as GetVisible: a listed ID gives false, then ShowAllItems gives
        /// true, then defaultValue is returned. With the Standalone defaults, BatchesClose returns
        /// false even though its field is true.
        /// </summary>
        public bool GetVisibleForNonRibbon(string itemID, bool defaultValue)
        {
            if (this.Invisible != null)
            {
                if (Invisible.Contains(itemID))
                {
                    return false;
                }
            }
            if (this.ShowAllItems == true)
            {
                return true;
            }
            return defaultValue;
        }
        /// <summary>
        /// CreateDefaultAppRole
        /// </summary>
        /// <param name="roleType"></param>
        /// <returns></returns>
        public static AppRole CreateDefaultAppRole(RoleType roleType)
        {
            // Items is filled with the same objects that Ribbon holds, so a flag changed on an
            // entry is seen through both. The legacy flags keep their field initializers.
            AppRole ar = new AppRole();
            ar.Ribbon = CreateDefaultRibbonItemVisible();
            foreach (RibbonItemVisible item in ar.Ribbon)
            {
                ar.Items.Add(item.RibbonItemID, item);
            }
            // Only the Invisible list depends on roleType; the ribbon entries and legacy flags are
            // the same for every role.
            ar.Invisible = CreateDefaultInvisible(roleType);
            return ar;
        }

        /// <summary>
        /// CreateDefaultRibbonItemVisible
        /// </summary>
        /// <returns></returns>
        private static List<RibbonItemVisible> CreateDefaultRibbonItemVisible()
        {
            List<RibbonItemVisible> listItems = new List<RibbonItemVisible>();

            // Builds one entry per name across four ribbon enums, in this order: tabs, tab groups,
            // items, then group types, skipping each None value.
            foreach (EclipseRibbonTabID e in Enum.GetValues(typeof(EclipseRibbonTabID)))
            {
                // Rescan is the only default entry stored with flag false, so it stays hidden
                // unless ShowAllItems is set or a saved role turns it on.
                if (e == EclipseRibbonTabID.Rescan)
                {
                    RibbonItemVisible item = new RibbonItemVisible();
                    item.RibbonItemID = e.ToString();
                    item.RibbonItemIDValue = false;
                    listItems.Add(item);
                }
                else if (e != EclipseRibbonTabID.None)
                {
                    RibbonItemVisible item = new RibbonItemVisible();
                    item.RibbonItemID = e.ToString();
                    item.RibbonItemIDValue = true;
                    listItems.Add(item);
                }
            }

            foreach (EclipseRibbonTabGroupID e in Enum.GetValues(typeof(EclipseRibbonTabGroupID)))
            {
                if (e != EclipseRibbonTabGroupID.None)
                {
                    RibbonItemVisible item = new RibbonItemVisible();
                    item.RibbonItemID = e.ToString();
                    item.RibbonItemIDValue = true;
                    listItems.Add(item);
                }
            }

            foreach (EclipseRibbonItemID e in Enum.GetValues(typeof(EclipseRibbonItemID)))
            {
                // The overall Begin and End values, and those for each bar item kind, get no
                // entry.
                if (e == EclipseRibbonItemID.barButtonItemBegin)
                {
                    continue;
                }
                if (e == EclipseRibbonItemID.barButtonItemEnd)
                {
                    continue;
                }
                if (e == EclipseRibbonItemID.barEditItemBegin)
                {
                    continue;
                }
                if (e == EclipseRibbonItemID.barEditItemEnd)
                {
                    continue;
                }
                if (e == EclipseRibbonItemID.barStaticItemBegin)
                {
                    continue;
                }
                if (e == EclipseRibbonItemID.barStaticItemEnd)
                {
                    continue;
                }
                if (e == EclipseRibbonItemID.barSubItemBegin)
                {
                    continue;
                }
                if (e == EclipseRibbonItemID.barSubItemEnd)
                {
                    continue;
                }
                if (e == EclipseRibbonItemID.Begin)
                {
                    continue;
                }
                if (e == EclipseRibbonItemID.End)
                {
                    continue;
                }
                if (e != EclipseRibbonItemID.None)
                {
                    RibbonItemVisible item = new RibbonItemVisible();
                    item.RibbonItemID = e.ToString();
                    item.RibbonItemIDValue = true;
                    listItems.Add(item);
                }
            }

            // Group types are added last, so when duplicate names are collapsed, an earlier
            // same-named entry from the enums above is kept over theirs.
            foreach (EclipseRibbonGroupType e in Enum.GetValues(typeof(EclipseRibbonGroupType)))
            {
                if (e != EclipseRibbonGroupType.None)
                {
                    RibbonItemVisible item = new RibbonItemVisible();
                    item.RibbonItemID = e.ToString();
                    item.RibbonItemIDValue = true;
                    listItems.Add(item);
                }
            }
            // A name that stands in more than one of the ribbon enums gets one entry, as the
            // entries are keyed by name.
            return listItems.GroupBy(item => item.RibbonItemID).Select(group => group.First()).ToList();
        }


        /// <summary>
        /// CreateDefaultInvisible
        /// </summary>
        /// <param name="roleType"></param>
        /// <returns></returns>
        private static List<string> CreateDefaultInvisible(RoleType roleType)
        {
            // Every role starts with these eight ribbon item IDs hidden.
            List<string> invisibles = new List<string>();
            invisibles.Add(EclipseRibbonItemID.barButtonItemRescanSettingsImprinterOnOff.ToString());
            invisibles.Add(EclipseRibbonItemID.barButtonItemRescanSettingsFastFeeding.ToString());
            invisibles.Add(EclipseRibbonItemID.barButtonItemRescanSettingsSlowFeeding.ToString());
            invisibles.Add(EclipseRibbonItemID.barButtonItemRescanSettingsMultifeedDetect.ToString());
            invisibles.Add(EclipseRibbonItemID.barButtonItemScanSettingsColorModeInvert.ToString());
            invisibles.Add(EclipseRibbonItemID.barButtonItemPageEditingCropSubmit.ToString());
            invisibles.Add(EclipseRibbonItemID.barButtonItemPageEditingCropCancel.ToString());

            invisibles.Add(EclipseRibbonItemID.barSubItemScanSettingsMaintenance.ToString());
            // Standalone adds its own list on top; duplicates are not removed, which does not
            // change the Contains checks.
            if (roleType == RoleType.Standalone)
            {
                invisibles.AddRange(CreateDefaultInvisibleForStandalone().ToArray());
            }
            return invisibles;
        }

        /// <summary>
        /// CreateDefaultInvisibleForStandalone
        /// </summary>
        /// <returns></returns>
        private static List<string> CreateDefaultInvisibleForStandalone()
        {
            List<string> invisibles = new List<string>();

            // The first ten entries are legacy property names, read by GetVisibleForNonRibbon; the
            // remaining eight are ribbon item IDs, read by GetVisible.
            invisibles.Add("AppMenuPublish");

            invisibles.Add("BatchesClose");
            invisibles.Add("BatchesSuspend");

            invisibles.Add("BatchStateScan");
            invisibles.Add("BatchStateIndex");
            invisibles.Add("BatchStateExport");
            invisibles.Add("BatchStateExported");
            invisibles.Add("BatchStateError");

            invisibles.Add("BatchListColumnOwner");
            invisibles.Add("BatchListColumnWorkstation");

            invisibles.Add(EclipseRibbonItemID.ItemExportBatch.ToString());
            invisibles.Add(EclipseRibbonItemID.ItemCloseBatch.ToString());
            invisibles.Add(EclipseRibbonItemID.ItemSuspendBatch.ToString());
            invisibles.Add(EclipseRibbonItemID.CheckAutoExport.ToString());
            invisibles.Add(EclipseRibbonItemID.ItemPublishJob.ToString());
            invisibles.Add(EclipseRibbonItemID.ItemPublishJobAsTemplate.ToString());
            invisibles.Add(EclipseRibbonItemID.ItemPublishScanProfile.ToString());
            invisibles.Add(EclipseRibbonItemID.ItemPublishMultipleScanProfiles.ToString());
            return invisibles;
        }

        /// <summary>
        /// Scans Ribbon rather than Items and returns the first match's stored flag as saved,
        /// without the Invisible and ShowAllItems rules of GetVisible; an unknown ID gives false.
        /// </summary>
        public bool GetRibbonItemIDValue(string itemID)
        {
            foreach (RibbonItemVisible item in Ribbon)
            {
                if (item.RibbonItemID == itemID)
                {
                    return item.RibbonItemIDValue;
                }
            }
            return false;
        }
        /// <summary>
        /// Changes the first entry with that ID in place; only when none exists is a new entry
        /// appended to Ribbon, with no parent.
        /// </summary>
        public void SetRibbonItemIDValue(string itemID, bool value)
        {
            foreach (RibbonItemVisible item in Ribbon)
            {
                if (item.RibbonItemID == itemID)
                {
                    item.RibbonItemIDValue = value;
                    return;
                }
            }
            RibbonItemVisible newItem = new RibbonItemVisible();
            newItem.RibbonItemID = itemID;
            newItem.RibbonItemIDValue = value;
            Ribbon.Add(newItem);
        }
        /// <summary>
        /// One pass over Ribbon finds both entries and stops once both are found. If parentID is
        /// not found, the child's Parent is set to null, which clears an earlier link; an unknown
        /// childID changes nothing. Parent is not serialized, so links set here do not survive Save
        /// and Load.
        /// </summary>
        public void SetParent(string childID, string parentID)
        {
            RibbonItemVisible child = null;
            RibbonItemVisible parent = null;
            foreach (RibbonItemVisible item in Ribbon)
            {
                if (item.RibbonItemID == childID)
                {
                    child = item;
                }
                if (item.RibbonItemID == parentID)
                {
                    parent = item;
                }
                if (child != null && parent != null)
                {
                    break;
                }
            }
            if (child != null)
            {
                child.Parent = parent;
            }
        }
        /// <summary>
        /// Reads through Items, so an ID found only in Ribbon, or an entry without a parent, gives
        /// an empty string rather than null.
        /// </summary>
        public string GetParentID(string childID)
        {
            if (Items == null)
            {
                return string.Empty;
            }
            if (!Items.ContainsKey(childID))
            {
                return string.Empty;
            }
            if (Items[childID].Parent != null)
            {
                return Items[childID].Parent.RibbonItemID;
            }
            return string.Empty;
        }
    }
    #endregion

    /// <summary>
    /// RibbonItemVisible
    /// </summary>
    public class RibbonItemVisible : ISerialize
    {
        #region ISerialize Members
        /// <summary>
        /// Only the ID and the flag are persisted; m_Parent lives only in memory and is set through
        /// the Parent property, as AppRole.SetParent does.
        /// </summary>
        private string m_RibbonItemID = null;       //Ribbon item id
        private bool m_RibbonItemIDValue = true;    //Ribbon item visible
        private RibbonItemVisible m_Parent = null;  //Group item

        public string RibbonItemID
        {
            get { return m_RibbonItemID; }
            set { m_RibbonItemID = value; }
        }
        /// <summary>
        /// Defaults to true, so a newly built entry is shown unless set otherwise.
        /// </summary>
        public bool RibbonItemIDValue
        {
            get { return m_RibbonItemIDValue; }
            set { m_RibbonItemIDValue = value; }
        }
        public int ClassVersion
        {
            get { return 1; }
        }
        /// <summary>
        /// The flag is stored under "RibbonItemValue" rather than the property name; Deserialize
        /// reads the same two keys, so both methods must keep them in step for saved roles to load.
        /// </summary>
        public void Serialize(Serializer serializer)
        {
            serializer.Write("RibbonItemID", m_RibbonItemID);
            serializer.Write("RibbonItemValue", m_RibbonItemIDValue);
        }
        public void Deserialize(Deserializer deserializer, int classVersion)
        {
            // Parent is not read, so a loaded entry has no parent until one is assigned.
            m_RibbonItemID = deserializer.Read<string>("RibbonItemID");
            m_RibbonItemIDValue = deserializer.Read<bool>("RibbonItemValue");
        }

        #endregion
        public RibbonItemVisible Parent
        {
            get { return m_Parent; }
            set { m_Parent = value; }
        }

        /// <summary>
        /// Read-only view of RibbonItemIDValue; AppRole.GetVisible uses it as the last step, after
        /// the Invisible and ShowAllItems checks.
        /// </summary>
        public bool Visible
        {
            get { return m_RibbonItemIDValue; }
        }
    }
}
