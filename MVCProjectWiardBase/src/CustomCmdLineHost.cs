/*
 * Acts as the host that the T4 text templating engine calls back while it turns a template into
 * text. A caller sets TemplateFileValue first. The engine then uses this object to load include
 * files and to find assemblies and paths, looking in the template's folder when a name is not
 * found as given. It also reads host options through this object and reports the output extension,
 * the encoding and compile errors, which are kept in fields for the caller to read after
 * processing. Custom directive processors are refused, and parameter values always come back
 * empty. The engine's AppDomain is created once and kept in a static field that every instance
 * shares.
 */
using Microsoft.VisualStudio.TextTemplating;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace MVCProjectWiardBase
{
    internal class CustomCmdLineHost : ITextTemplatingEngineHost
    {
        /// <summary>
        /// Must be set before processing, because ResolvePath and ResolveAssemblyReference take its
        /// directory for their second lookup.
        /// </summary>
        internal string TemplateFileValue;

        public string TemplateFile => TemplateFileValue;

        /// <summary>
        /// Stays ".txt" unless the engine calls SetFileExtension, for example when a template has
        /// an output directive.
        /// </summary>
        string fileExtensionValue = ".txt";
        public string FileExtension => fileExtensionValue;

        Encoding fileEncodingValue = Encoding.UTF8;
        public Encoding FileEncoding => fileEncodingValue;

        /// <summary>
        /// Stays null until the engine calls LogErrors, and then holds only the latest collection
        /// it passed.
        /// </summary>
        CompilerErrorCollection errorsValue;

        public CompilerErrorCollection Errors => errorsValue;

        /// <summary>
        /// Builds a new array on every read, naming the file of the assembly that defines Uri.
        /// </summary>
        public IList<string> StandardAssemblyReferences => new[] { typeof(Uri).Assembly.Location };

        public IList<string> StandardImports => new[] { "System" };

        public bool LoadIncludeText(string requestFileName, out string content, out string location)
        {
            content = string.Empty;
            location = string.Empty;

            if (File.Exists(requestFileName))
            {
                content = File.ReadAllText(requestFileName);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Answers true for CacheAssemblies, so the engine may keep compiled template assemblies
        /// for reuse. Any other option name gets null.
        /// </summary>
        public object GetHostOption(string optionName)
        {
            switch (optionName)
            {
                case "CacheAssemblies":
                    return true;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Tries the name as given first, then the same name in the template's folder. Returns an
        /// empty string if neither file exists.
        /// </summary>
        public string ResolveAssemblyReference(string assemblyReference)
        {
            if (File.Exists(assemblyReference))
            {
                return assemblyReference;
            }

            string candidate = Path.Combine(Path.GetDirectoryName(TemplateFile), assemblyReference);

            if (File.Exists(candidate))
            {
                return candidate;
            }

            return "";
        }

        public Type ResolveDirectiveProcessor(string processorName)
        {
            throw new Exception("Directive Processor not found");
        }

        public string ResolvePath(string fileName)
        {
            if (fileName == null)
            {
                throw new ArgumentNullException("the file name cannot be null");
            }

            if (File.Exists(fileName))
            {
                return fileName;
            }

            string candidate = Path.Combine(Path.GetDirectoryName(TemplateFile), fileName);

            // A name found in neither place is returned unchanged.
            return File.Exists(candidate) ? candidate : fileName;
        }

        public string ResolveParameterValue(string directiveId, string processorName, string parameterName)
        {
            if (directiveId == null)
            {
                throw new ArgumentNullException("the directiveId cannot be null");
            }

            if (processorName == null)
            {
                throw new ArgumentNullException("the processorName cannot be null");
            }

            if (parameterName == null)
            {
                throw new ArgumentNullException("the parameterName cannot be null");
            }

            return string.Empty;
        }

        public void SetFileExtension(string extension)
        {
            fileExtensionValue = extension;
        }

        /// <summary>
        /// The fromOutputDirective flag is ignored; the encoding is stored in both cases.
        /// </summary>
        public void SetOutputEncoding(Encoding encoding, bool fromOutputDirective)
        {
            fileEncodingValue = encoding;
        }

        public void LogErrors(CompilerErrorCollection errors)
        {
            errorsValue = errors;
        }

        static AppDomain generationAppDomain;

        /// <summary>
        /// One domain is made for the first run and reused by every later run.
        /// </summary>
        public AppDomain ProvideTemplatingAppDomain(string content)
        {
            return generationAppDomain ?? (generationAppDomain = AppDomain.CreateDomain("Generation App Domain"));
        }
    }
}
