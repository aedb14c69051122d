/*
 * Appends a time-stamped message to a log file and creates its folder first when needed.
 * LogExceptionMessageToFile builds the folder path from GetApplicationPath and opens the file for
 * appending. It closes the writer in finally even if writing throws, but it does not catch
 * exceptions, so they reach the caller.
 */
using System;
using System.IO;

namespace MVCProjectWiardBase
{
    /// <summary>
    /// Appends time-stamped messages to a text file in a folder beside the entry executable, or
    /// beside this assembly when the host process has no managed entry assembly (the IDE).
    /// </summary>
    public class ErrorLog
    {
        private string _errorLogFileName = "MVCProjWizardError.txt";
        private string _errorLogFolderName = "MVCProjWizardError";
        public void LogExceptionMessageToFile(string exceptionMsg)
        {
            StreamWriter log = null;
            // GetApplicationPath always ends in a backslash, so the folder name is appended
            // directly with no separator.
            var filePath = GetApplicationPath() + _errorLogFolderName;
            
            try
            {
                if (!Directory.Exists(filePath))
                {
                    Directory.CreateDirectory(filePath);
                }

                log = File.AppendText(filePath + "\\" + _errorLogFileName);
                // Each entry is the local time in general format, the message, a period and two
                // newlines. WriteLine adds a third newline, so entries are separated by blank
                // lines.
                string logEntry = string.Format("{0:G}: {1}.", System.DateTime.Now, exceptionMsg) +
                    System.Environment.NewLine + System.Environment.NewLine;
                log.WriteLine(logEntry);
            }            
            finally
            {
                if (log != null)
                {
                    log.Close();
                }
            }
        }

        private string GetApplicationPath()
        {
            // CodeBase is a file URI. GetDirectoryName turns its forward slashes into backslashes
            // and leaves a leading "file:\" that the Replace below strips.
            string FullpathOfDLL = (System.Reflection.Assembly.GetEntryAssembly() ?? System.Reflection.Assembly.GetExecutingAssembly()).CodeBase.ToString();
            FullpathOfDLL = System.IO.Path.GetDirectoryName(FullpathOfDLL);
            if (FullpathOfDLL.EndsWith("\\") == false)
            {
                FullpathOfDLL = FullpathOfDLL + "\\";
            }
            FullpathOfDLL = FullpathOfDLL.Replace("file:\\", "");
            return FullpathOfDLL;
        }
    }
}
