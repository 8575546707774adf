using System;
using System.IO;
using System.Net.NetworkInformation;

namespace EvnoMex
{
    /// <summary>
    /// The tool's registration on this machine. Full functionality needs a code that the maker's
    /// licence service confirms; without it the tool runs as a trial.
    /// </summary>
    public class Registration
    {
        public String[] ToolName;
        public String MacAddress = "";
        public String[] FilePath;
        public bool OkFullFunctionality;

        public Registration(String toolName)
        {
            ToolName = new String[] { toolName };
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                if (adapter.NetworkInterfaceType == NetworkInterfaceType.Loopback) continue;
                MacAddress = adapter.GetPhysicalAddress().ToString();
                break;
            }
        }

        /// <summary>
        /// The per-user folder of the toolbox, created if missing.
        /// </summary>
        public static String GetGartenixToolboxPath()
        {
            String path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Toolbox");
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// Reads the code saved for this tool in the toolbox folder and asks the licence service.
        /// </summary>
        public void VerifyCodeInFile()
        {
            OkFullFunctionality = false;
            String codeFile = Path.Combine(GetGartenixToolboxPath(), ToolName[0] + ".code");
            if (File.Exists(codeFile))
            {
                OkFullFunctionality = LicenceService.Confirm(ToolName[0], MacAddress, File.ReadAllText(codeFile).Trim());
            }
        }
    }
}
