namespace Galtarix.Eclipse.Scripting.NetScript
{
    /// <summary>
    /// Writes and compiles the validation scripts kept under the scripts folder: the source
    /// {scriptID}\{projectName}\{projectName}.cs and the assembly
    /// {scriptID}\{projectName}\bin\{assemblyName}.dll.
    /// </summary>
    public interface INetScriptGenerator
    {
        /// <summary>
        /// Writes the source of a new script that handles every event by doing nothing.
        /// </summary>
        void GenerateDocumentScript(string scriptsPath, string projectName, string scriptID);

        /// <summary>
        /// Compiles the script's source into its assembly; the compiler's errors are thrown.
        /// </summary>
        void CompileDocumentScript(string scriptsPath, string projectName, string assemblyName, string scriptID);

        /// <summary>
        /// True when the script's assembly is there and newer than its source.
        /// </summary>
        bool IsDocumentScriptCompiled(string scriptsPath, string projectName, string assemblyName, string scriptID);

        /// <summary>
        /// The file of the script's source.
        /// </summary>
        string GetDocumentScriptSourceFile(string scriptsPath, string projectName, string scriptID);
    }
}
