/*
 * Loads a script assembly, creates the first concrete exported DocumentScript type in it, and
 * forwards each host event to the script's public method of the same name through reflection. The
 * current document is held between calls. Each field the script reads is read from that document
 * only once per event. It is cached in m_Fields, and the value first read is kept in m_ReadValues,
 * so GetIndexFieldValue reports only values the script changed. SetDocument and ClearFields drop
 * that cache at every document or field event. LoadDocumentScript must run before any Trigger
 * call; until then every Trigger throws MissingValidationScriptMethodException.
 */
namespace Galtarix.Eclipse.Scripting.NetScript
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Runtime.ExceptionServices;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.EclipseModule;

    /// <summary>
    /// Runs a compiled validation script (a DocumentScript) in the domain it is created in: each
    /// event calls the script's method of that name, with the fields of the current document.
    /// </summary>
    public class NetScript : MarshalByRefObject, INetScript
    {
        #region Fields

        /// <summary>
        /// Folder that relative assembly paths are combined with; stays empty until SetScriptsPath
        /// is called.
        /// </summary>
        private string m_strScriptsPath = string.Empty;
        private DocumentScript m_Script;
        private IDocument m_Document;
        /// <summary>
        /// Fields the script asked for in the current event, keyed by name. Every key here also has
        /// an entry in m_ReadValues, because both are filled in GetIndexField and emptied together
        /// in ClearFields.
        /// </summary>
        private readonly Dictionary<string, IndexField> m_Fields = new Dictionary<string, IndexField>();
        private readonly Dictionary<string, string> m_ReadValues = new Dictionary<string, string>();

        #endregion

        /// <summary>
        /// Lives until its domain is unloaded.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        #region INetScript Members

        /// <inheritdoc/>
        public void SetScriptsPath(string scriptsPath)
        {
            // Null becomes empty, because Path.Combine in LoadDocumentScript throws on a null
            // part.
            m_strScriptsPath = scriptsPath ?? string.Empty;
        }

        /// <inheritdoc/>
        public void LoadDocumentScript(object document, object batch, string assemblyPath, ApplicationEnum application, string userName)
        {
            // Backslashes become the platform separator: "Job\\Check.dll" under "/scripts" gives
            // "/scripts/Job/Check.dll". A rooted assemblyPath is used as it is by Path.Combine.
            string path = Path.Combine(m_strScriptsPath, assemblyPath.Replace('\\', Path.DirectorySeparatorChar));
            // Array.Find gives the first match in the order of the exported types, or null when
            // there is none. Abstract types are skipped because they cannot be instantiated.
            Type scriptType = Array.Find(Assembly.LoadFrom(path).GetExportedTypes(),
                type => !type.IsAbstract && typeof(DocumentScript).IsAssignableFrom(type));
            if (scriptType == null)
            {
                throw new FatalErrorException(string.Format("{0} holds no DocumentScript.", Path.GetFileName(path)));
            }
            // The type needs a public parameterless constructor; otherwise Activator throws.
            m_Script = (DocumentScript)Activator.CreateInstance(scriptType);
            // Every field the script reads goes through GetIndexField, so it uses the per-event
            // cache.
            m_Script.SetIndexFieldSource(GetIndexField);
            m_Script.Batch = batch;
            m_Script.Application = application;
            m_Script.UserName = userName;
            // Runs last, after m_Script is set, so the script also receives the document and the
            // cache starts empty.
            SetDocument(document);
        }

        /// <inheritdoc/>
        public void TriggerBatchLoad()
        {
            Invoke("BatchLoad");
        }

        /// <inheritdoc/>
        public void TriggerBatchUnload()
        {
            Invoke("BatchUnload");
        }

        /// <inheritdoc/>
        public void TriggerDocumentPreProcessing(object document, bool alreadyProcessed, ref bool saveAndSkip)
        {
            SetDocument(document);
            // MethodInfo.Invoke writes by-ref parameter values back into the argument array, so
            // index 1 holds saveAndSkip as the script left it. For example, {false, false} may
            // come back as {false, true}.
            object[] arguments = Invoke("DocumentPreProcessing", alreadyProcessed, saveAndSkip);
            saveAndSkip = (bool)arguments[1];
        }

        /// <inheritdoc/>
        public void TriggerDocumentPostProcessing(object document, bool dataAccepted)
        {
            SetDocument(document);
            Invoke("DocumentPostProcessing", dataAccepted);
        }

        /// <inheritdoc/>
        public bool TriggerFieldPreProcessing(string fieldName, ref bool saveAndSkipDocument, ref bool saveAndSkipField, ref string validationErrorMessage, ref string activeIndexFieldName)
        {
            // Drops the previous event's fields so this field and any others are read fresh from
            // the document.
            ClearFields();
            object[] arguments = Invoke("FieldPreProcessing", GetIndexField(fieldName), saveAndSkipDocument, saveAndSkipField);
            saveAndSkipDocument = (bool)arguments[1];
            saveAndSkipField = (bool)arguments[2];
            // Always returns true; the message and active field parameters are passed back as they
            // came in.
            return true;
        }

        /// <inheritdoc/>
        public bool TriggerFieldPostProcessing(string fieldName, string value, ref string validationErrorMessage, ref string activeIndexFieldName)
        {
            ClearFields();
            IndexField field = GetIndexField(fieldName);
            // The entered value becomes both the field's value and its baseline. If the user types
            // "12" and the script sets "0012", GetIndexFieldValue returns "0012"; if the script
            // leaves it, null.
            field.Value = value;
            m_ReadValues[fieldName] = value;
            Invoke("FieldPostProcessing", field);
            return true;
        }

        /// <inheritdoc/>
        public string GetIndexFieldValue(string fieldName, string originalValue)
        {
            IndexField field;
            // Null comes back for a null name, a field not asked for in this event, or a value
            // equal to the one first read.
            if (fieldName != null && m_Fields.TryGetValue(fieldName, out field) && field.Value != m_ReadValues[fieldName])
            {
                return field.Value;
            }
            return null;
        }

        #endregion

        #region Methods

        private void SetDocument(object document)
        {
            // A document that is not an IDocument leaves this null, and GetIndexField then gives
            // fields with null values.
            m_Document = document as IDocument;
            if (m_Script != null)
            {
                // The script still gets the object exactly as passed, even when it is not an
                // IDocument.
                m_Script.Document = document;
            }
            ClearFields();
        }

        private void ClearFields()
        {
            m_Fields.Clear();
            m_ReadValues.Clear();
        }

        /// <summary>
        /// The field of the given name, read from the document the first time the event asks.
        /// </summary>
        private IndexField GetIndexField(string name)
        {
            IndexField field;
            if (!m_Fields.TryGetValue(name, out field))
            {
                // The read happens lazily, at most once per field per event, until the next
                // ClearFields.
                string value = m_Document == null ? null : m_Document.GetIndexDataValue(name);
                field = new IndexField(name, value);
                m_Fields.Add(name, field);
                m_ReadValues.Add(name, value);
            }
            return field;
        }

        /// <summary>
        /// Calls the script's method of the given name and gives back the arguments, which the
        /// method may have changed. What the method throws is thrown as it is.
        /// </summary>
        private object[] Invoke(string methodName, params object[] arguments)
        {
            // GetMethod finds public methods only. A script that was never loaded also ends in the
            // exception below.
            MethodInfo method = m_Script == null ? null : m_Script.GetType().GetMethod(methodName);
            if (method == null)
            {
                throw new MissingValidationScriptMethodException(methodName);
            }
            try
            {
                method.Invoke(m_Script, arguments);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the script's own exception, not the reflection wrapper, and keeps its
                // original stack trace. Control never continues past this line.
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
            // The same array that was passed in, now carrying any by-ref outputs of the script.
            return arguments;
        }

        #endregion
    }
}
