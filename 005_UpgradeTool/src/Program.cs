/*
 * Replaces an application's files with the files staged in an Upgrade folder beside it, then
 * restarts the application. Arguments are positional: application path, process id, version; any
 * that are missing stay empty. The run waits, ends the given process with tskill, moves each
 * staged file over the application folder, then waits again and starts the application with the
 * version as a quoted argument. An IOException while moving files ends the run with exit code 1
 * and no restart.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace UpgradeTool
{
    class Program
    {
        static void Main(string[] args)
        {
            string ApplicationPath = string.Empty; 
            string PID = string.Empty;
            string Version = string.Empty;
            if (args.Length != 0)
            {
                ApplicationPath = args[0];
            }
            if (args.Length > 1)
            {
                PID = args[1];
            }
            if (args.Length > 2)
            {
                Version = args[2];
            }
            Thread.Sleep(1000);
            Console.WriteLine("New Version ID: " + Version);
            Console.WriteLine("Process ID: " + PID);
            Console.WriteLine("Try to kill process by process id....");
            try
            {
                int processId;
                // A missing or non-numeric id skips the kill, but the upgrade still goes ahead.
                if (int.TryParse(PID, out processId))
                {
                    // Process.Start returns without waiting for tskill, so the one-second pause
                    // below is the only delay before files are overwritten.
                    Process.Start("tskill", processId + " /a");
                }
                else
                {
                    Console.WriteLine("Error: invalid process id");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            Console.WriteLine("Ready to upgrade process....");
            Thread.Sleep(1000);
            Console.WriteLine("Upgrade process started....");
            string AppFolder = Path.GetDirectoryName(ApplicationPath);
            string[] AppFiles = Directory.GetFiles(AppFolder + "\\Upgrade\\");
            try
            {
                // Each file is deleted only after its copy succeeds, so a failure part-way leaves
                // earlier files already replaced and the rest still staged.
                for (int i = 0; i < AppFiles.Length; ++i)
                {
                    string FilePureName = Path.GetFileName(AppFiles[i]);
                    File.Copy(AppFiles[i], Path.Combine(AppFolder, FilePureName), true);
                    File.Delete(AppFiles[i]);
                    Console.WriteLine("File : " + FilePureName + " replaced....");
                }
            }
            catch (IOException iox)
            {
                Console.WriteLine(iox.Message);
                Console.WriteLine("Upgrade process failed....");
                Environment.ExitCode = 1;
                return;
            }
            Console.WriteLine("Upgrade process succeed....");
            Thread.Sleep(3000);

            if (ApplicationPath != string.Empty)
            {
                // Quotes are removed and trailing backslashes trimmed so the version stays one
                // quoted token, since a backslash before the closing quote would escape it; for
                // example, 2.0\ is passed as "2.0".
                Process.Start(ApplicationPath, "\"" + Version.Replace("\"", string.Empty).TrimEnd('\\') + "\"");
            }
        }
    }
}
