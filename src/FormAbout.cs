using System;
using System.Drawing;
using System.Windows.Forms;

namespace EvnoMex
{
    /// <summary>
    /// The About dialog: the tool, its version, the MAC address and the registration state.
    /// </summary>
    public class FormAbout : Form
    {
        /// <summary>
        /// Only the first entry of ToolName is shown.
        /// </summary>
        public FormAbout(Registration registration, String title)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new Point(12, 12);
            label.Text = title + Environment.NewLine + Environment.NewLine +
                "Tool: " + registration.ToolName[0] + Environment.NewLine +
                "Version: " + typeof(FormAbout).Assembly.GetName().Version.ToString() + Environment.NewLine +
                "MAC address: " + registration.MacAddress + Environment.NewLine +
                (registration.OkFullFunctionality ? "Registered: full functionality." : "Not registered: trial version.");

            Button button = new Button();
            button.Text = "OK";
            // Clicking closes a modal dialog with OK, and AcceptButton makes Enter do the same.
            button.DialogResult = DialogResult.OK;
            button.Location = new Point(272, 130);

            Text = "About";
            ClientSize = new Size(360, 166);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            // CenterParent takes effect when the form is shown with an owner.
            StartPosition = FormStartPosition.CenterParent;
            AcceptButton = button;
            Controls.Add(label);
            Controls.Add(button);
        }
    }
}
