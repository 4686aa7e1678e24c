using System;
using System.Windows.Forms;
using System.IO;
using SNMPBrowser.Installer.Properties;
using System.Diagnostics;
using System.Linq;

namespace SNMPBrowser.Installer
{
    static class Program
    {
        /// <summary>
        /// 해당 응용 프로그램의 주 진입점입니다.
        /// </summary>
        [STAThread]
        static void Main() 
        {
            // The product version is part of the folder name, so each version extracts into its
            // own folder.
            string strDirectory = Path.GetTempPath() + @"\SNMPBrowser" + Application.ProductVersion;

            var tASocketFile = strDirectory + @"\ASocket.dll";
            var taInteropFile = strDirectory + @"\Interop.ASOCKETLib.dll";
            var tSNMPBrowserFile = strDirectory + @"\SNMPBrowser.exe";
            var tSNMPBrowserManifestFile = strDirectory + @"\SNMPBrowser.exe.manifest";

            if (!IsExtracted(tASocketFile, Resources.ASocket) ||
                !IsExtracted(taInteropFile, Resources.Interop_ASOCKETLib) ||
                !IsExtracted(tSNMPBrowserFile, Resources.SNMPBrowser) ||
                !IsExtracted(tSNMPBrowserManifestFile, Resources.SNMPBrowser_exe) ||
                Application.ProductVersion == "0.0.0.0")
            {
                if (Directory.Exists(strDirectory))
                {
                    try
                    {
                        // The recursive delete throws if any file in the folder cannot be removed.
                        // The launcher then shows a message and exits with -1.
                        Directory.Delete(strDirectory, true);
                    }
                    catch
                    {
                        MessageBox.Show("another instance of SNMPBrowser.exe is running, please close it",
                            "SNMPBrowser.exe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Environment.Exit(-1);
                    }
                }
                Directory.CreateDirectory(strDirectory);

                SaveFile(tASocketFile, Resources.ASocket);
                SaveFile(taInteropFile, Resources.Interop_ASOCKETLib);
                SaveFile(tSNMPBrowserFile, Resources.SNMPBrowser);
                SaveFile(tSNMPBrowserManifestFile, Resources.SNMPBrowser_exe);
            }

            string strCommandLine = string.Empty;
            int nSearchStart = 0;
            // A quoted program path is skipped so that spaces inside it are not taken as the
            // argument separator. For example, "\"C:\My Dir\app.exe\" -v host" starts the search
            // after the closing quote and yields " -v host", which trims to "-v host".
            if (Environment.CommandLine.StartsWith("\""))
            {
                nSearchStart = Environment.CommandLine.IndexOf("\"", 1) + 1;
            }
            // With no space after the program path, the arguments stay empty.
            if (Environment.CommandLine.IndexOf(" ", nSearchStart) != -1)
            {
                strCommandLine = Environment.CommandLine.Substring(
                    Environment.CommandLine.IndexOf(" ", nSearchStart),
                    Environment.CommandLine.Length - Environment.CommandLine.IndexOf(" ", nSearchStart));
            }
            strCommandLine = strCommandLine.Trim();

            var process = new System.Diagnostics.Process();
            process.StartInfo.FileName = tSNMPBrowserFile;
            process.StartInfo.Arguments = strCommandLine;
            process.Start();
            // Blocks until the child exits.
            process.WaitForExit();
        }

        private static void SaveFile(string strFilePath, byte[] byteFile)
        {
            try
            {
                // FileMode.Create truncates any existing file.
                FileStream fs = new FileStream(strFilePath, FileMode.Create);
                fs.Write(byteFile, 0, byteFile.Length);
                fs.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "SNMPBrowser.exe", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Environment.Exit(-1);
            }     
        }

        private static bool IsExtracted(string strFilePath, byte[] byteFile)
        {
            try
            {
                // Any read error counts as not extracted, which triggers a rewrite.
                return File.Exists(strFilePath) && File.ReadAllBytes(strFilePath).SequenceEqual(byteFile);
            }
            catch
            {
                return false;
            }
        }
    }
}
