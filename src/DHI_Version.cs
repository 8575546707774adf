using System;
using DHI.Generic.MikeZero.DFS;

namespace EvnoMex
{
    /// <summary>
    /// Release year of the DHI DFS library that is loaded.
    /// </summary>
    public class DHI_Version
    {
        public int getVersionNumber()
        {
            // The major version counts years from 2002, so major 17 reports 2019.
            return 2002 + typeof(Dfs2File).Assembly.GetName().Version.Major;
        }

        public String getInstallError(int majorVersion)
        {
            // Shows both the required major and its year, e.g. 17 (2019), next to the installed
            // year.
            return "This tool needs version " + majorVersion.ToString() + " (" + (2002 + majorVersion).ToString() + ") or later of DHI's DFS library (DHI.Generic.MikeZero.DFS). " +
                "Version " + getVersionNumber().ToString() + " is installed. Please install a newer one.";
        }
    }
}
