/*
 * Writes a fixed C# template as the source of a validation script, compiles that source into an
 * assembly and tells whether the assembly is newer than the source. Both files sit under one
 * folder per script ID and project: with scriptsPath "Scripts", scriptID "7" and projectName
 * "Invoices" the source is Scripts\7\Invoices\Invoices.cs, and an assembly named "Val" is
 * Scripts\7\Invoices\bin\Val.dll. Compiling needs the source to exist, so GenerateDocumentScript,
 * or a saved edit of its file, comes first.
 */
namespace Galtarix.Eclipse.Scripting.NetScript
{
    using System.CodeDom.Compiler;
    using System.IO;
    using System.Text;
    using Galtarix.Eclipse.CommonException;
    using Microsoft.CSharp;

    /// <summary>
    /// Writes validation scripts in C# and compiles them with the framework's C# compiler, against
    /// the scripts' engine (NetScript).
    /// </summary>
    public class NetScriptGenerator : INetScriptGenerator
    {
        private const string c_BinFolderName = "bin";

        /// <summary>
        /// The starting source of every script: a class named ValidationScript that derives from
        /// DocumentScript, with empty bodies for the batch, document and field hooks.
        /// </summary>
        private const string c_Template =
@"using System;
using Galtarix.EclipseModule;
using Galtarix.Eclipse.Scripting;
using Galtarix.Eclipse.Scripting.NetScript;

/// <summary>
/// The validation script of the job. Refuse a value with
/// throw new ValidationErrorException(""message"", field); give a field a value with
/// GetIndexField(""label"").Value = ""value"".
/// </summary>
public class ValidationScript : DocumentScript
{
    public void BatchLoad()
    {
    }

    public void BatchUnload()
    {
    }

    public void DocumentPreProcessing(bool alreadyProcessed, ref bool saveAndSkip)
    {
    }

    public void DocumentPostProcessing(bool dataAccepted)
    {
    }

    public void FieldPreProcessing(IndexField field, ref bool saveAndSkipDocument, ref bool saveAndSkipField)
    {
    }

    public void FieldPostProcessing(IndexField field)
    {
    }
}
";

        /// <inheritdoc/>
        public void GenerateDocumentScript(string scriptsPath, string projectName, string scriptID)
        {
            // Overwrites any source already there, so running this again replaces an edited script
            // with the empty template.
            string sourceFile = GetDocumentScriptSourceFile(scriptsPath, projectName, scriptID);
            // Creates the project folder and any parent folders not there yet; an existing folder
            // is left as it is.
            Directory.CreateDirectory(Path.GetDirectoryName(sourceFile));
            File.WriteAllText(sourceFile, c_Template);
        }

        /// <inheritdoc/>
        public void CompileDocumentScript(string scriptsPath, string projectName, string assemblyName, string scriptID)
        {
            string assemblyFile = GetAssemblyFile(scriptsPath, projectName, assemblyName, scriptID);
            Directory.CreateDirectory(Path.GetDirectoryName(assemblyFile));
            // The script can use only System.dll and the assembly that holds DocumentScript, taken
            // from where that assembly was loaded; the output goes to the bin file.
            CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", typeof(DocumentScript).Assembly.Location }, assemblyFile);
            using (CSharpCodeProvider provider = new CSharpCodeProvider())
            {
                CompilerResults results = provider.CompileAssemblyFromFile(parameters, GetDocumentScriptSourceFile(scriptsPath, projectName, scriptID));
                // Warnings alone never fail the build and are left out of the message; each error
                // becomes one line such as "(12,5): ; expected".
                if (results.Errors.HasErrors)
                {
                    StringBuilder errors = new StringBuilder();
                    foreach (CompilerError error in results.Errors)
                    {
                        if (!error.IsWarning)
                        {
                            errors.AppendLine(string.Format("({0},{1}): {2}", error.Line, error.Column, error.ErrorText));
                        }
                    }
                    throw ExceptionFactory.CreateException(ScriptErrors.SCRIPT_COMPILE_FAILED, errors.ToString());
                }
            }
        }

        /// <inheritdoc/>
        public bool IsDocumentScriptCompiled(string scriptsPath, string projectName, string assemblyName, string scriptID)
        {
            string assemblyFile = GetAssemblyFile(scriptsPath, projectName, assemblyName, scriptID);
            string sourceFile = GetDocumentScriptSourceFile(scriptsPath, projectName, scriptID);
            // Compiled means the assembly exists and is not older than the source, so a source
            // saved after the last build gives false; with no source file, an existing assembly
            // counts as compiled.
            return File.Exists(assemblyFile)
                && (!File.Exists(sourceFile) || File.GetLastWriteTimeUtc(assemblyFile) >= File.GetLastWriteTimeUtc(sourceFile));
        }

        /// <inheritdoc/>
        public string GetDocumentScriptSourceFile(string scriptsPath, string projectName, string scriptID)
        {
            return Path.Combine(scriptsPath, scriptID, projectName, projectName + ".cs");
        }

        private static string GetAssemblyFile(string scriptsPath, string projectName, string assemblyName, string scriptID)
        {
            return Path.Combine(scriptsPath, scriptID, projectName, c_BinFolderName, assemblyName + ".dll");
        }
    }
}
