using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// The folders offered in the path drop-downs.
    /// </summary>
    public class FilePathList
    {
        /// <summary>
        /// Pixel width of the widest folder, 0 when there is none.
        /// </summary>
        public int maxWidth;

        private readonly List<String> _paths = new List<String>();

        /// <summary>
        /// Adds a folder not yet listed (ignoring case) and returns all.
        /// </summary>
        public String[] updatePathList(String path)
        {
            if (!String.IsNullOrEmpty(path) && GetIndex(path) < 0)
            {
                _paths.Add(path);
                maxWidth = Math.Max(maxWidth, TextRenderer.MeasureText(path, Control.DefaultFont).Width);
            }
            return _paths.ToArray();
        }

        public int GetIndex(String path)
        {
            return _paths.FindIndex(p => p.Equals(path, StringComparison.OrdinalIgnoreCase));
        }
    }
}
