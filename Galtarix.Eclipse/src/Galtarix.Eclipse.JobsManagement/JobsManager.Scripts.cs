namespace Galtarix.Eclipse.JobsManagement
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.IO;
    using Galtarix.Eclipse.CommonException;
    using Galtarix.Eclipse.EclipseStorage;
    using Galtarix.Eclipse.Scripting.NetScript;

    /// <summary>
    /// The validation scripts of the jobs: C# source kept under the storage's scripts folder and
    /// compiled beside it, which indexing loads.
    /// </summary>
    public partial class JobsManager
    {
        private const string c_ValidationScriptProjectName = "ValidationScript";

        /// <summary>
        /// Gives the job a script of the kind, unless it has one: its source starts from a script
        /// handling every event by doing nothing, and is compiled.
        /// </summary>
        public void NewValidationScript(DiskJob job, ScriptType scriptType)
        {
            if (ValidationScriptExists(job, scriptType))
            {
                return;
            }
            ValidationScript script = new ValidationScript(scriptType, c_ValidationScriptProjectName);
            INetScriptGenerator generator = new NetScriptGenerator();
            generator.GenerateDocumentScript(Storage.StorageInfo.ScriptsPath, script.ProjectName, script.ScriptID);
            job.Profile.ValidationScripts.Add(script);
            job.IsModified = true;
            job.Save();
            generator.CompileDocumentScript(Storage.StorageInfo.ScriptsPath, script.ProjectName, script.ProjectName, script.ScriptID);
            Raise(ValidationScriptsChanged);
        }

        /// <summary>
        /// Opens the source of the job's script of the kind with the program the system opens such
        /// files with, and compiles it when that program ends; when no program opens it, compiles
        /// it as it is and tells so (error 144).
        /// </summary>
        public void EditValidationScript(DiskJob job, ScriptType scriptType)
        {
            ValidationScript script = job.Profile.ValidationScripts.Find(item => item.ScriptType == scriptType);
            if (script == null)
            {
                return;
            }
            INetScriptGenerator generator = new NetScriptGenerator();
            string sourceFile = generator.GetDocumentScriptSourceFile(Storage.StorageInfo.ScriptsPath, script.ProjectName, script.ScriptID);
            Win32Exception editorError = null;
            try
            {
                using (Process editor = Process.Start(new ProcessStartInfo(sourceFile) { UseShellExecute = true }))
                {
                    if (editor != null)
                    {
                        editor.WaitForExit();
                    }
                }
            }
            catch (Win32Exception exception)
            {
                editorError = exception;
            }
            generator.CompileDocumentScript(Storage.StorageInfo.ScriptsPath, script.ProjectName, script.ProjectName, script.ScriptID);
            if (editorError != null)
            {
                throw ExceptionFactory.CreateException(ScriptErrors.SCRIPT_EDITOR_NOT_STARTED, sourceFile, editorError.Message);
            }
        }

        /// <summary>
        /// Removes the job's scripts of the kind, with their source and assembly.
        /// </summary>
        public void DeleteValidationScript(DiskJob job, ScriptType scriptType)
        {
            foreach (ValidationScript script in job.Profile.ValidationScripts.FindAll(item => item.ScriptType == scriptType))
            {
                string scriptPath = Path.Combine(Storage.StorageInfo.ScriptsPath, script.ScriptID);
                if (Directory.Exists(scriptPath))
                {
                    Directory.Delete(scriptPath, true);
                }
                job.Profile.ValidationScripts.Remove(script);
            }
            job.IsModified = true;
            job.Save();
            Raise(ValidationScriptsChanged);
        }

        /// <summary>
        /// True when the job has a script of the kind.
        /// </summary>
        public bool ValidationScriptExists(DiskJob job, ScriptType scriptType)
        {
            return job != null && job.Profile.ValidationScripts.Exists(item => item.ScriptType == scriptType);
        }

        /// <summary>
        /// True when the job's script of the kind is compiled from its present source.
        /// </summary>
        public bool IsValidationScriptCompiled(DiskJob job, ScriptType scriptType)
        {
            ValidationScript script = job == null ? null : job.Profile.ValidationScripts.Find(item => item.ScriptType == scriptType);
            return script != null && new NetScriptGenerator().IsDocumentScriptCompiled(Storage.StorageInfo.ScriptsPath, script.ProjectName, script.ProjectName, script.ScriptID);
        }
    }
}
