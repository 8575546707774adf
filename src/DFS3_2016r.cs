using System;

namespace EvnoMex
{
    /// <summary>
    /// A dfs3 file: a dfs2 header with nZ layers (the top layer is nZ - 1); values are read one
    /// layer (kZ) at a time.
    /// </summary>
    public class DFS3_2016r : DFS2_2016r
    {
        public int nZ, kZ;

        public new void ReadHeader(bool okShowErrors, bool okUnused)
        {
            base.ReadHeader(okShowErrors, okUnused);
            nZ = OkHeader ? _reader.NZ : 0;
        }

        /// <summary>
        /// Reads layer kZ of item kI at time step kT into Values.
        /// </summary>
        public void ReadMatrix_dynamic()
        {
            ReadLayer(kZ);
        }
    }
}
