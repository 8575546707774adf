/*
 * Drives the hydroperiod form as a test fixture inside a per-instance temporary folder, and builds
 * input grid files and opens output grid files there. A 10 ms timer runs on the UI thread and
 * keeps polling for modal dialogs, answering file dialogs with NextFile and dismissing the rest.
 * Tests call Check and Choose to set up the form, then Execute, then Output to read results, and
 * finally Dispose to tear everything down.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;
using EvnoMex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hydroperiod.Tests
{
    /// <summary>
    /// Runs the program's form in a temporary folder and works it through its own controls, the
    /// way a user does: it answers each file dialog with NextFile, clicks OK on every other
    /// dialog (recording its caption and text in Messages) and presses Escape during a run when
    /// EscapeDuringRun is set.
    /// </summary>
    public sealed class Harness : IDisposable
    {
        /// <summary>
        /// A fresh GUID keeps each harness in its own folder, so files left by one test never reach
        /// the next; Dispose deletes the folder.
        /// </summary>
        public readonly String Dir = Path.Combine(Path.GetTempPath(), "hydroperiod-" + Guid.NewGuid().ToString("N"));
        public readonly List<String> Messages = new List<String>();
        public readonly FormHydropFromMicrotopo Form;
        public String NextFile;
        public bool EscapeDuringRun;

        private readonly Timer _timer = new Timer();

        public Harness()
        {
            Directory.CreateDirectory(Dir);
            // The timer starts before the form is built, so a dialog raised while the form is
            // constructed is also answered; ticks keep arriving while a modal dialog pumps
            // messages.
            _timer.Interval = 10;
            _timer.Tick += AnswerDialogs;
            _timer.Start();
            Form = new FormHydropFromMicrotopo(new String[0]);
            Form.Show();
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            // A disabled tab control is taken as the sign that a run is under way; OnKeyDown is
            // protected, so Escape is delivered through reflection.
            if (EscapeDuringRun && !Get<TabControl>("tabControl1").Enabled)
            {
                typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Form, new object[] { new KeyEventArgs(Keys.Escape) });
            }
            // ToArray takes a snapshot, because clicking a button closes the dialog and changes
            // OpenForms during the loop.
            foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray())
            {
                // A dialog with an editable combo box is treated as a file dialog.
                ComboBox fileName = dialog.Controls.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                if (fileName != null)
                {
                    fileName.Text = NextFile;
                    dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                    continue;
                }
                // When the dialog has no msgbox_text field, its first label supplies the text.
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add(dialog.Text + ": " + (text != null ? text.GetValue(dialog) : dialog.Controls.OfType<Label>().First().Text));
                dialog.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
            }
        }

        public T Get<T>(String name)
        {
            // An unknown field name gives a null FieldInfo and throws; a wrong T fails the cast.
            return (T)typeof(FormHydropFromMicrotopo).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Check(params String[] names)
        {
            foreach (String name in names)
            {
                Control control = Get<Control>(name);
                // Any control that is not a RadioButton is cast to CheckBox, so other control
                // types throw.
                if (control is RadioButton) ((RadioButton)control).Checked = true; else ((CheckBox)control).Checked = true;
            }
        }

        /// <summary>
        /// Clicks the "..." button of a file group (R, T or H) and chooses the file in the dialog.
        /// </summary>
        public void Choose(String group, String fileName)
        {
            // Tab 1 is selected before the click, and Execute switches back to tab 0.
            Get<TabControl>("tabControl1").SelectedIndex = 1;
            NextFile = Path.Combine(Dir, fileName);
            Get<Button>("button_" + group + "FileIn").PerformClick();
        }

        public void Execute()
        {
            Get<TabControl>("tabControl1").SelectedIndex = 0;
            Get<Button>("button_Execute").PerformClick();
        }

        /// <summary>
        /// Writes a file with the stand-in: items given as "name;description;unit", values by
        /// (time step, layer, row, column), daily steps from Jan 1 2001 unless start is given.
        /// </summary>
        public void Write(String fileName, int nX, int nY, double x0, double dx, String[] items, Func<int, int, int, int, float> value,
            int nT = 1, int nZ = 1, DateTime? start = null)
        {
            // Only a ".dfs3" suffix gives a three-dimensional file; any other name gives a dfs2
            // file.
            DfsFile file = fileName.EndsWith(".dfs3") ? (DfsFile)new Dfs3File() : new Dfs2File();
            file.NX = nX;
            file.NY = nY;
            file.NZ = nZ;
            // Both axes share one origin and one cell size, so every grid has square cells.
            file.X0 = file.Y0 = x0;
            file.DX = file.DY = dx;
            file.NumberOfTimeSteps = nT;
            file.StartTime = start ?? new DateTime(2001, 1, 1);
            foreach (String item in items)
            {
                String[] parts = item.Split(';');
                file.ItemNames.Add(parts[0]);
                file.ItemQuantities.Add(new eumQuantity(parts[1], parts[2]));
            }
            file.Create(Path.Combine(Dir, fileName));
            for (int t = 0; t < nT; t++)
            {
                float[] values = new float[nZ * nY * nX];
                // The column index changes fastest, then the row, then the layer. For example,
                // with nX 7 and nY 6, k = 43 gives layer 1, row 0, column 1.
                for (int k = 0; k < values.Length; k++) values[k] = value(t, k / (nY * nX), k / nX % nY, k % nX);
                // Every item receives the same values for a given step.
                for (int n = 0; n < items.Length; n++) file.WriteItemTimeStep(n, t, values);
            }
            file.Close();
        }

        public DfsFile Output(String fileName)
        {
            return DfsFile.Open(Path.Combine(Dir, fileName));
        }

        public void Dispose()
        {
            // The timer stops first, so it cannot click anything during teardown.
            _timer.Stop();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) form.Close();
            Form.Dispose();
            Directory.Delete(Dir, true);
        }
    }
}
