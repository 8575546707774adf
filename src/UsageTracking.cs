using System;
using System.IO;

namespace EvnoMex
{
    /// <summary>
    /// Counts the runs of a session and records them in a usage file.
    /// </summary>
    public class UsageTracking
    {
        public int nExecutions;

        private readonly String _macAddress;
        private readonly String _toolName;
        private readonly String _folder;

        public UsageTracking(String macAddress, String toolName, String folder)
        {
            _macAddress = macAddress;
            _toolName = toolName;
            _folder = folder;
        }

        /// <summary>
        /// Appends one line: date, tool, MAC address, runs.
        /// </summary>
        public void Record()
        {
            File.AppendAllText(Path.Combine(_folder, "UsageTracking.txt"),
                DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + ";" + _toolName + ";" + _macAddress + ";" + nExecutions.ToString() + Environment.NewLine);
        }
    }
}
