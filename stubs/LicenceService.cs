// Stand-in for the maker's licence service, which can't be had here. It refuses every code, so the
// program always runs as a trial: only the first rows and columns of each output keep their values.
// The program links this file in; nothing may replace it with one that accepts a code.
using System;

namespace EvnoMex
{
    public static class LicenceService
    {
        /// <summary>
        /// Asks the service whether the code registers this tool on this machine: always no.
        /// </summary>
        public static bool Confirm(String toolName, String macAddress, String code)
        {
            return false;
        }
    }
}
