using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// The run's log. Lines written before Open are kept and go into the file when it opens; later
    /// lines go straight to the file, so it is complete even if Close is never called.
    /// </summary>
    public class Log
    {
        private readonly List<String> _kept = new List<String>();
        private StreamWriter _writer;
        private String _filePath;
        private Form _window;

        public void WriteLine(String text)
        {
            if (_writer != null) _writer.WriteLine(text); else _kept.Add(text);
        }

        /// <summary>
        /// Starts the log file &lt;result name&gt;.log in dir with the header and the kept lines.
        /// </summary>
        public void Open(String dir, String resultFileName, String header)
        {
            Close(false);
            _filePath = Path.Combine(dir, Path.GetFileNameWithoutExtension(resultFileName) + ".log");
            _writer = new StreamWriter(new FileStream(_filePath, FileMode.Create, FileAccess.Write, FileShare.ReadWrite));
            _writer.AutoFlush = true;
            _writer.WriteLine(header);
            _writer.WriteLine(DateTime.Now.ToString());
            foreach (String line in _kept) _writer.WriteLine(line);
            _kept.Clear();
        }

        /// <summary>
        /// Shows the log in a plain window that does not block the form.
        /// </summary>
        public void Display()
        {
            String text = String.Join(Environment.NewLine, _kept);
            if (_filePath != null)
            {
                using (StreamReader reader = new StreamReader(new FileStream(_filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    text = reader.ReadToEnd() + text;
                }
            }
            if (_window == null || _window.IsDisposed)
            {
                _window = new Form();
                _window.Text = "Log";
                _window.Size = new Size(640, 400);
                TextBox textBox = new TextBox();
                textBox.Multiline = true;
                textBox.ReadOnly = true;
                textBox.WordWrap = false;
                textBox.ScrollBars = ScrollBars.Both;
                textBox.Dock = DockStyle.Fill;
                _window.Controls.Add(textBox);
            }
            _window.Controls[0].Text = text;
            _window.Show();
            _window.BringToFront();
        }

        /// <summary>
        /// Ends the log file, showing it first if display is true.
        /// </summary>
        public void Close(bool display)
        {
            if (display) Display();
            if (_writer != null)
            {
                _writer.Close();
                _writer = null;
            }
        }
    }
}
