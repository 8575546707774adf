/*
 * Computes per-cell wetness statistics on a fine topography grid from time-varying model results
 * on a coarser grid, and writes them as the items of one new dfs2 file. The browse handlers read
 * the headers of up to three inputs: the results, the model topography and the fine topography.
 * Each picks a default item and tries to fill in companion files that share a name root.
 * button_Execute_Click then calls VerifyInputs, reads both topography grids, marks the time steps
 * to use and, for each marked step, brings the result to a level using the model topography where
 * the chosen type needs it. It resamples that level onto the fine grid with Bilinear, subtracts
 * the fine elevation and accumulates the statistics. Handlers share two flags: _okChanging
 * silences the path combo handlers while code changes them, and _okEscPressed, set by the Escape
 * key, is polled by abortOnEscape inside the long loops.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DHI.Generic.MikeZero;
using System.Globalization;
using System.IO;

namespace EvnoMex
{
    /// <summary>
    /// A single window with an Options tab (model, result type, outputs, period, season) and an
    /// Input Files tab holding three file groups, each made of a name box, a path combo, an item
    /// combo and a browse button.
    /// </summary>
    public class FormHydropFromMicrotopo : Form
    {
        #region Fields

        /// <summary>
        /// Reader for the result file. When radioButton_HSZ is checked the data is read through
        /// _dfs3FileRIn and copied in here with Copy, so the item combo, the date combos and the
        /// per-step processing read this object in every mode.
        /// </summary>
        private DFS2_2016r _dfs2FileRIn;
        /// <summary>
        /// Used only when radioButton_HSZ is checked; its header and each step's matrix are copied
        /// into _dfs2FileRIn right after being read.
        /// </summary>
        private DFS3_2016r _dfs3FileRIn;
        /// <summary>
        /// Model topography, read once in Execute and added to or subtracted from each result step;
        /// Execute uses it only when useTopoFile holds.
        /// </summary>
        private DFS2_2016r _dfs2FileTIn;
        /// <summary>
        /// Fine topography: its grid geometry, projection and NoData value become the output
        /// file's, and its values are subtracted from each resampled step so the statistics are
        /// measured against the fine ground.
        /// </summary>
        private DFS2_2016r _dfs2FileHIn;
        /// <summary>
        /// Output file whose header is rebuilt by CreateDfs2FileOut on every run; its Values array
        /// holds the resampled grid of each step, then each finished statistic in turn while
        /// writing.
        /// </summary>
        private DFS2_2016r _dfs2FileOut;
        private EUM_2012r _EUM;

        /// <summary>
        /// Shared list of folders behind all three path combos; updateComboBox_Path rebuilds every
        /// combo from it, so a folder chosen for one input is offered to the others at the same
        /// index.
        /// </summary>
        private FilePathList _pathList;
        /// <summary>
        /// True while code changes the path combos or file boxes. The combo SelectedIndexChanged
        /// handlers check it, so filling combos in code does not clear a file name and reopen a
        /// file dialog.
        /// </summary>
        private bool _okChanging;
        private Log _logfile;
        private Registration _currentRegistration;
        private UsageTracking _UT;
        /// <summary>
        /// Cells-per-side limit used for the notice shown after writing when full functionality is
        /// off, and as the scale of the decimals value passed to WriteMatrix.
        /// </summary>
        private const int _nMaxFree = 50;
        /// <summary>
        /// Set by the constructor when arguments are given; it only suppresses the log display at
        /// the end of button_Execute_Click.
        /// </summary>
        private bool _quietMode;
        /// <summary>
        /// Set by the KeyDown handler on Escape and cleared at the start of each Execute;
        /// abortOnEscape reads it inside the processing loops.
        /// </summary>
        private bool _okEscPressed;

        private System.ComponentModel.IContainer components = null;

        private MenuStrip menuStrip1;
        private ToolStripMenuItem licenseToolStripMenuItem;
        private StatusStrip statusStrip1;
        private ToolStripProgressBar toolStripProgressBar1;
        private ToolStripStatusLabel toolStripStatusLabel1;
        private TabControl tabControl1;
        private TabPage tabPage_options;
        private GroupBox groupBox_outputs;
        private CheckBox checkBox_maxWD;
        private CheckBox checkBox_meanWDH;
        private CheckBox checkBox_meanWD;
        private CheckBox checkBox_hydroperiod;
        private Button button_Execute;
        private GroupBox groupBox_resultType;
        private GroupBox groupBox_resultsFrom;
        private RadioButton radioButton_MIKE21;
        private RadioButton radioButton_MIKESHE;
        private TabPage tabPage_files;
        private GroupBox groupBox_RIn;
        private ComboBox comboBox_RItems;
        private Label label_RItems;
        private Label label_RPathIn;
        private TextBox textBox_RNameIn;
        private Button button_RFileIn;
        private Label label_RNameIn;
        private TextBox textBox_metersAG;
        private Label label_metersAG;
        private Label label_maxNTS;
        private CheckBox checkBox_maxNTS;
        private GroupBox groupBox_HIn;
        private ComboBox comboBox_HItems;
        private Label label_HItems;
        private Label label_HPathIn;
        private TextBox textBox_HNameIn;
        private Button button_HFileIn;
        private Label label_HNameIn;
        private GroupBox groupBox_TIn;
        private ComboBox comboBox_TItems;
        private Label label_TItems;
        private Label label_TPathIn;
        private TextBox textBox_TNameIn;
        private Button button_TFileIn;
        private Label label_TNameIn;
        private OpenFileDialog openFileDialog_RFileIn;
        private OpenFileDialog openFileDialog_TFileIn;
        private OpenFileDialog openFileDialog_HFileIn;
        private RadioButton radioButton_HSZ;
        private RadioButton radioButton_SWL;
        private RadioButton radioButton_SWD;
        private GroupBox groupBox_date;
        private ComboBox comboBox_eDate;
        private ComboBox comboBox_sDate;
        private Label label_eDate;
        private Label label_sDate;
        private ComboBox comboBox_HPathIn;
        private ComboBox comboBox_TPathIn;
        private ComboBox comboBox_RPathIn;
        private CheckBox checkBox_meanWL;
        private CheckBox checkBox_Season;
        private RadioButton radioButton_DPS;
        private GroupBox groupBox_Season;
        private NumericUpDown numericUpDown_SEmo;
        private Label label_SeasonStart;
        private NumericUpDown numericUpDown_SEdd;
        private NumericUpDown numericUpDown_SSdd;
        private Label label_SeasonEnd;
        private NumericUpDown numericUpDown_SSmo;
        private Label label3;
        private Label label2;
        private ComboBox comboBox_Season;
        private Label label_Season;

        #endregion

        #region Constructor

        /// <summary>
        /// Runs once before the first form is created; a version number below the required one only
        /// shows the install error message and does not stop construction.
        /// </summary>
        static FormHydropFromMicrotopo()
        {
            //Ensure the proper version of the DHI.Generic.MikeZero.DFS package is installed
            DHI_Version v = new DHI_Version();
            if (v.getVersionNumber() < 2019)
            {
                MessageBox.Show(v.getInstallError(17));
            }
        }

        /// <summary>
        /// Builds the controls, file readers, log and registration, then sets the radio buttons and
        /// path combos with _okChanging raised so no handler opens a dialog. With arguments,
        /// args[0] is loaded as the result file path, five outputs are switched on with a threshold
        /// of -0.15, Execute runs once and the form closes.
        /// </summary>
        public FormHydropFromMicrotopo(String[] args)
        {
            InitializeComponent();
            this.ActiveControl = button_Execute;

            _dfs2FileRIn = new DFS2_2016r();
            _dfs3FileRIn = new DFS3_2016r();
            _dfs2FileTIn = new DFS2_2016r();
            _dfs2FileHIn = new DFS2_2016r();
            _dfs2FileOut = new DFS2_2016r();
            _EUM = new EUM_2012r();
            if (!_EUM.okRead) Close();

            _okChanging = true;
            _logfile = new Log();

            _currentRegistration = new Registration("Hydroperiod_from_Microtopography");
            // Five folder slots: index 0 gets the program folder, 1 to 3 receive the folders of
            // the result, model-topography and fine-topography files as they are chosen, and 4
            // holds the toolbox path used as the fallback start folder for the dialogs.
            _currentRegistration.FilePath = new String[5];
            _currentRegistration.FilePath[0] = Path.GetDirectoryName(Application.ExecutablePath);
            _currentRegistration.FilePath[4] = Registration.GetGartenixToolboxPath();
            _UT = new UsageTracking(_currentRegistration.MacAddress, _currentRegistration.ToolName[0], _currentRegistration.FilePath[4]);

            _currentRegistration.VerifyCodeInFile();

            // Checking MIKE21 first and then MIKESHE makes both CheckedChanged handlers run,
            // because the designer set MIKESHE checked before attaching its handler. The MIKESHE
            // handler runs last, so the form starts with the head option checked, the group titles
            // set and groupBox_TIn disabled.
            radioButton_MIKE21.Checked = true;
            radioButton_MIKESHE.Checked = true;

            _pathList = new FilePathList();
            // At startup every file box is empty, so op -1 lets all three combos select the
            // toolbox folder, while _okChanging keeps their SelectedIndexChanged handlers from
            // opening dialogs.
            updateComboBox_Path(_currentRegistration.FilePath[4], -1);

            comboBox_Season.SelectedIndex = 0;

            _okChanging = false;

            _quietMode = false;
            _okEscPressed = false;
            // In quiet mode the string overload loads the file without a dialog. With the startup
            // state (radioButton_MIKESHE and the head option), companion files are filled in only
            // if the name ends in _3DSZ.dfs3, and Execute still applies its own VerifyInputs
            // checks.
            if (args.Length != 0)
            {
                _quietMode = true;
                button_RFileIn_Click(args[0]);
                checkBox_meanWL.Checked = true;
                checkBox_meanWD.Checked = true;
                checkBox_meanWDH.Checked = true;
                checkBox_maxWD.Checked = true;
                checkBox_maxNTS.Checked = true;
                textBox_metersAG.Text = "-0.15";
                button_Execute_Click(null, null);
                Close();
            }
        }

        private void licenseToolStripMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            _currentRegistration.VerifyCodeInFile();
            FormAbout formAbout = new FormAbout(_currentRegistration, "Tool to Compute Hydroperiod from Microtopography");
            formAbout.ShowDialog();
        }

        /// <summary>
        /// Adds filePath to the shared list and refills all three path combos from it. op names the
        /// combo that must move to filePath (0 result, 1 model topography, 2 fine topography). Any
        /// other combo keeps its previous folder unless its file box is empty, in which case it
        /// also moves to filePath. If the list comes back empty, all three combos are cleared.
        /// </summary>
        private void updateComboBox_Path(String filePath, int op)
        {
            String[] theItems = _pathList.updatePathList(filePath);
            if (theItems.Length > 0)
            {
                String str = "";

                // The previous selection is read as text before Items.Clear, because clearing
                // loses SelectedIndex; GetIndex then finds that folder's position in the rebuilt
                // list.
                if (op == 0 || textBox_RNameIn.Text.Length == 0) str = filePath;
                else str = comboBox_RPathIn.SelectedIndex == -1 ? "" : comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString();
                comboBox_RPathIn.Items.Clear();
                comboBox_RPathIn.Items.AddRange(theItems);
                if (_pathList.maxWidth > 0) comboBox_RPathIn.DropDownWidth = _pathList.maxWidth;
                comboBox_RPathIn.SelectedIndex = _pathList.GetIndex(str);

                if (op == 1 || textBox_TNameIn.Text.Length == 0) str = filePath;
                else str = comboBox_TPathIn.SelectedIndex == -1 ? "" : comboBox_TPathIn.Items[comboBox_TPathIn.SelectedIndex].ToString();
                comboBox_TPathIn.Items.Clear();
                comboBox_TPathIn.Items.AddRange(theItems);
                if (_pathList.maxWidth > 0) comboBox_TPathIn.DropDownWidth = _pathList.maxWidth;
                comboBox_TPathIn.SelectedIndex = _pathList.GetIndex(str);

                if (op == 2 || textBox_HNameIn.Text.Length == 0) str = filePath;
                else str = comboBox_HPathIn.SelectedIndex == -1 ? "" : comboBox_HPathIn.Items[comboBox_HPathIn.SelectedIndex].ToString();
                comboBox_HPathIn.Items.Clear();
                comboBox_HPathIn.Items.AddRange(theItems);
                if (_pathList.maxWidth > 0) comboBox_HPathIn.DropDownWidth = _pathList.maxWidth;
                comboBox_HPathIn.SelectedIndex = _pathList.GetIndex(str);
            }
            else
            {
                comboBox_RPathIn.Items.Clear();
                comboBox_TPathIn.Items.Clear();
                comboBox_HPathIn.Items.Clear();
            }
        }

        /// <summary>
        /// Switching to radioButton_MIKESHE re-enables the groundwater options and checks the head
        /// option, which runs radioButton_HSZ_CheckedChanged. The result and model-topography
        /// selections (name, OkHeader, items) are discarded because the expected file kinds differ
        /// per model; the fine topography selection is kept.
        /// </summary>
        private void radioButton_MIKESHE_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (radioButton_MIKESHE.Checked)
            {
                radioButton_MIKE21.Checked = false;
                radioButton_HSZ.Enabled = true;
                radioButton_DPS.Enabled = true;
                radioButton_HSZ.Checked = true;
                textBox_RNameIn.Text = "";
                _dfs2FileRIn.OkHeader = false;
                comboBox_RItems.Items.Clear();
                textBox_TNameIn.Text = "";
                _dfs2FileTIn.OkHeader = false;
                comboBox_TItems.Items.Clear();
                // Evaluated after HSZ was checked above, so this leaves groupBox_TIn disabled.
                groupBox_TIn.Enabled = !radioButton_HSZ.Checked;
            }
        }

        /// <summary>
        /// radioButton_MIKE21 offers only the surface options: the head and depth-to-phreatic
        /// buttons are disabled, and the result and model-topography selections are cleared as in
        /// the radioButton_MIKESHE handler.
        /// </summary>
        private void radioButton_MIKE21_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (radioButton_MIKE21.Checked)
            {
                radioButton_MIKESHE.Checked = false;
                // Setting Checked to true on a button that is already checked raises no
                // CheckedChanged, so SWD is unchecked first to make radioButton_SWD_CheckedChanged
                // run and retitle the groups for MIKE21.
                if (radioButton_SWD.Checked) radioButton_SWD.Checked = false;
                radioButton_SWD.Checked = true;
                radioButton_HSZ.Enabled = false;
                radioButton_DPS.Enabled = false;
                textBox_RNameIn.Text = "";
                _dfs2FileRIn.OkHeader = false;
                comboBox_RItems.Items.Clear();
                textBox_TNameIn.Text = "";
                _dfs2FileTIn.OkHeader = false;
                comboBox_TItems.Items.Clear();
                groupBox_TIn.Enabled = radioButton_SWD.Checked;
            }
        }

        /// <summary>
        /// A surface water depth result needs the model topography under either model, because
        /// Execute adds it to the depth to get a level; the group titles depend on which model
        /// button is checked.
        /// </summary>
        private void radioButton_SWD_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (radioButton_SWD.Checked)
            {
                radioButton_SWL.Checked = false;
                textBox_RNameIn.Text = "";
                _dfs2FileRIn.OkHeader = false;
                comboBox_RItems.Items.Clear();
                radioButton_HSZ.Checked = false;
                radioButton_DPS.Checked = false;
                if (radioButton_MIKESHE.Checked)
                {
                    groupBox_RIn.Text = "MIKESHE Model Result <root>_overland.dfs2 File with " + radioButton_SWD.Text;
                    groupBox_TIn.Text = "MIKESHE Preprocessed <root>_PreProcessed.dfs2 File with Model Topography";
                    groupBox_HIn.Text = "Higher-Resolution dfs2 File with Topography ";
                }
                else
                {
                    groupBox_RIn.Text = "MIKE21 Model Result dfs2 File with " + radioButton_SWD.Text;
                    groupBox_TIn.Text = "MIKE21 dfs2 File with Model Bathymetry";
                    groupBox_HIn.Text = "Higher-Resolution dfs2 File with Bathymetry ";
                }
                groupBox_TIn.Enabled = true;
            }
        }

        /// <summary>
        /// A surface water level result clears the result file and retitles the groups as for SWD.
        /// The model topography is needed only with radioButton_MIKESHE, where Execute subtracts it
        /// to get depth and adds it back afterwards; with radioButton_MIKE21 the level is used as
        /// read.
        /// </summary>
        private void radioButton_SWL_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (radioButton_SWL.Checked)
            {
                radioButton_SWD.Checked = false;
                textBox_RNameIn.Text = "";
                _dfs2FileRIn.OkHeader = false;
                comboBox_RItems.Items.Clear();
                radioButton_HSZ.Checked = false;
                radioButton_DPS.Checked = false;
                if (radioButton_MIKESHE.Checked)
                {
                    groupBox_RIn.Text = "MIKESHE Model Result <root>_overland.dfs2 File with " + radioButton_SWL.Text;
                    groupBox_TIn.Text = "MIKESHE Preprocessed <root>_PreProcessed.dfs2 File with Model Topography";
                    groupBox_HIn.Text = "Higher-Resolution dfs2 File with Topography ";
                }
                else
                {
                    groupBox_RIn.Text = "MIKE21 Model Result dfs2 File with " + radioButton_SWL.Text;
                    groupBox_TIn.Text = "MIKE21 dfs2 File with Model Bathymetry";
                    groupBox_HIn.Text = "Higher-Resolution dfs2 File with Bathymetry ";
                }
                groupBox_TIn.Enabled = radioButton_MIKESHE.Checked;
            }
        }

        /// <summary>
        /// Head results come from a dfs3 file and are used directly as a level, so the
        /// model-topography group is disabled and VerifyInputs will not require that file.
        /// </summary>
        private void radioButton_HSZ_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (radioButton_HSZ.Checked)
            {
                radioButton_SWL.Checked = false;
                radioButton_SWD.Checked = false;
                radioButton_DPS.Checked = false;
                groupBox_RIn.Text = "MIKESHE Model Result <root>_3DSZ.dfs3 File with " + radioButton_HSZ.Text;
                groupBox_TIn.Text = "MIKESHE Preprocessed <root>_PreProcessed.dfs2 File with Model Topography";
                groupBox_HIn.Text = "Higher-Resolution dfs2 File with Topography ";

                textBox_RNameIn.Text = "";
                _dfs2FileRIn.OkHeader = false;
                comboBox_RItems.Items.Clear();
                groupBox_TIn.Enabled = false;
            }
        }

        /// <summary>
        /// Depth-to-phreatic results come from a dfs2 file and need the model topography, which
        /// Execute adds to each step.
        /// </summary>
        private void radioButton_DPS_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            if (radioButton_DPS.Checked)
            {
                radioButton_SWL.Checked = false;
                radioButton_SWD.Checked = false;
                radioButton_HSZ.Checked = false;
                groupBox_RIn.Text = "MIKESHE Model Result <root>_2DSZ.dfs2 File with " + radioButton_DPS.Text;
                groupBox_TIn.Text = "MIKESHE Preprocessed <root>_PreProcessed.dfs2 File with Model Topography";
                groupBox_HIn.Text = "Higher-Resolution dfs2 File with Topography ";
                textBox_RNameIn.Text = "";
                _dfs2FileRIn.OkHeader = false;
                comboBox_RItems.Items.Clear();
                groupBox_TIn.Enabled = true;
            }
        }

        /// <summary>
        /// Keeps the start index at or below the end index by moving the other combo; setting
        /// SelectedIndex there re-enters the paired handler, which then finds the order already
        /// correct.
        /// </summary>
        private void comboBox_sDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_sDate.SelectedIndex > comboBox_eDate.SelectedIndex)
            {
                comboBox_eDate.SelectedIndex = comboBox_sDate.SelectedIndex;
            }
        }

        private void comboBox_eDate_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (comboBox_sDate.SelectedIndex > comboBox_eDate.SelectedIndex)
            {
                comboBox_sDate.SelectedIndex = comboBox_eDate.SelectedIndex;
            }
        }

        /// <summary>
        /// Keeps the season's start month at or before its end month, then reruns the start-day
        /// check against the possibly changed month. Since the start month can never exceed the end
        /// month, a period across the year end is set as Outside the complementary season.
        /// </summary>
        private void numericUpDown_SSmo_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_SSmo.Value > numericUpDown_SEmo.Value)
            {
                numericUpDown_SSmo.Value = numericUpDown_SEmo.Value;
            }
            numericUpDown_SSdd_ValueChanged(null, null);
        }

        private void numericUpDown_SEmo_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_SSmo.Value > numericUpDown_SEmo.Value)
            {
                numericUpDown_SEmo.Value = numericUpDown_SSmo.Value;
            }
            numericUpDown_SEdd_ValueChanged(null, null);
        }

        /// <summary>
        /// When both months are equal, the start day is held at or below the end day.
        /// CheckDayOfMonth gets year 2000, a leap year, so 29 February is accepted here; Execute
        /// falls back to the 28th in other years. Setting Value to an unchanged number raises no
        /// ValueChanged, so the re-entry stops once values settle.
        /// </summary>
        private void numericUpDown_SSdd_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_SSmo.Value == numericUpDown_SEmo.Value)
            {
                if (numericUpDown_SSdd.Value > numericUpDown_SEdd.Value)
                {
                    numericUpDown_SSdd.Value = numericUpDown_SEdd.Value;
                }
            }

            numericUpDown_SSdd.Value = Math0D.CheckDayOfMonth(2000, (int)numericUpDown_SSmo.Value, (int)numericUpDown_SSdd.Value);
        }

        /// <summary>
        /// Mirror of the start-day handler: in a shared month the end day is pushed up to the start
        /// day.
        /// </summary>
        private void numericUpDown_SEdd_ValueChanged(object sender, EventArgs e)
        {
            if (numericUpDown_SSmo.Value == numericUpDown_SEmo.Value)
            {
                if (numericUpDown_SSdd.Value > numericUpDown_SEdd.Value)
                {
                    numericUpDown_SEdd.Value = numericUpDown_SSdd.Value;
                }
            }
            numericUpDown_SEdd.Value = Math0D.CheckDayOfMonth(2000, (int)numericUpDown_SEmo.Value, (int)numericUpDown_SEdd.Value);
        }

        /// <summary>
        /// Browse handler for the result file: it sets the dialog's start folder, suggested name
        /// and filter for the checked model and result type, then passes the chosen path to the
        /// string overload, which does the loading.
        /// </summary>
        private void button_RFileIn_Click(object sender, EventArgs e)
        {
            _okChanging = true;

            // The start folder is the path combo's selected folder if there is one; otherwise it
            // is the toolbox folder, but only while the dialog has no start folder yet.
            if (comboBox_RPathIn.SelectedIndex >= 0 && comboBox_RPathIn.Items.Count > 0)
            {
                openFileDialog_RFileIn.InitialDirectory = comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_RFileIn.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
            {
                openFileDialog_RFileIn.InitialDirectory = _currentRegistration.FilePath[4];
            }

            // An existing name is reused so the dialog reopens on the current file; otherwise a
            // wildcard matches the file kind expected for the checked type, for example
            // *_3DSZ.dfs3 for the head option.
            if (textBox_RNameIn.Text.Length > 0)
            {
                openFileDialog_RFileIn.FileName = textBox_RNameIn.Text;
            }
            else
            {
                if (radioButton_HSZ.Checked)
                {
                    openFileDialog_RFileIn.FileName = "*_3DSZ.dfs3";
                }
                else if (radioButton_DPS.Checked)
                {
                    openFileDialog_RFileIn.FileName = "*_2DSZ.dfs2";
                }
                else if (radioButton_MIKESHE.Checked)
                {
                    openFileDialog_RFileIn.FileName = "*_overland.dfs2";
                }
                else
                {
                    openFileDialog_RFileIn.FileName = "*.dfs2";
                }
            }

            toolStripStatusLabel1.Text = "Opening file ...";
            toolStripProgressBar1.Value = 0;

            _logfile.WriteLine("Opening " + groupBox_RIn.Text + " file ...");

            openFileDialog_RFileIn.Title = groupBox_RIn.Text;
            if (radioButton_HSZ.Checked)
            {
                openFileDialog_RFileIn.DefaultExt = ".dfs3";
                openFileDialog_RFileIn.Filter = " SZ head dfs3 files|*_3DSZ.dfs3|dfs3 files|*.dfs3|All files|*.*";
            }
            else if (radioButton_DPS.Checked)
            {
                openFileDialog_RFileIn.DefaultExt = ".dfs2";
                openFileDialog_RFileIn.Filter = " SZ dfs2 files|*_2DSZ.dfs2|dfs2 files|*.dfs2|All files|*.*";
            }
            else if (radioButton_MIKESHE.Checked)
            {
                openFileDialog_RFileIn.DefaultExt = ".dfs2";
                openFileDialog_RFileIn.Filter = "OL dfs2 files|*_overland.dfs2|dfs2 files|*.dfs2|All files|*.*";
            }
            else
            {
                openFileDialog_RFileIn.DefaultExt = ".dfs2";
                openFileDialog_RFileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            }

            if (openFileDialog_RFileIn.ShowDialog() == DialogResult.Cancel)
            {
                _logfile.WriteLine("Canceled. Input " + groupBox_RIn.Text + " file not read.");
                // On cancel, the earlier file stays valid only if the reader's stored name and
                // path still equal the name box and the selected path entry, compared
                // case-insensitively. A user path change, which clears the name box first,
                // therefore leaves OkHeader false and Execute asks for the file.
                _dfs2FileRIn.OkHeader = (_dfs2FileRIn.FileName != null && _dfs2FileRIn.FileName.Equals(textBox_RNameIn.Text, StringComparison.OrdinalIgnoreCase) &&
                    _dfs2FileRIn.FilePath != null && _dfs2FileRIn.FilePath.Equals(comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!_dfs2FileRIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file not read."; else toolStripStatusLabel1.Text = "";
                toolStripProgressBar1.Value = 0;
            }
            else
            {
                button_RFileIn_Click(openFileDialog_RFileIn.FileName);
            }
            _okChanging = false;
        }

        /// <summary>
        /// Loads a result file from a given path without showing the dialog; used by the browse
        /// handler and by quiet mode. It repeats the dialog setup, so later browsing starts from
        /// the same state.
        /// </summary>
        private void button_RFileIn_Click(String filename)
        {
            _okChanging = true;

            if (comboBox_RPathIn.SelectedIndex >= 0 && comboBox_RPathIn.Items.Count > 0)
            {
                openFileDialog_RFileIn.InitialDirectory = comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_RFileIn.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
            {
                openFileDialog_RFileIn.InitialDirectory = _currentRegistration.FilePath[4];
            }

            if (textBox_RNameIn.Text.Length > 0)
            {
                openFileDialog_RFileIn.FileName = textBox_RNameIn.Text;
            }
            else
            {
                if (radioButton_HSZ.Checked)
                {
                    openFileDialog_RFileIn.FileName = "*_3DSZ.dfs3";
                }
                else if (radioButton_DPS.Checked)
                {
                    openFileDialog_RFileIn.FileName = "*_2DSZ.dfs2";
                }
                else if (radioButton_MIKESHE.Checked)
                {
                    openFileDialog_RFileIn.FileName = "*_overland.dfs2";
                }
                else
                {
                    openFileDialog_RFileIn.FileName = "*.dfs2";
                }
            }

            toolStripStatusLabel1.Text = "Opening file ...";
            toolStripProgressBar1.Value = 0;

            _logfile.WriteLine("Opening " + groupBox_RIn.Text + " file ...");

            openFileDialog_RFileIn.Title = groupBox_RIn.Text;
            if (radioButton_HSZ.Checked)
            {
                openFileDialog_RFileIn.DefaultExt = ".dfs3";
                openFileDialog_RFileIn.Filter = " SZ head dfs3 files|*_3DSZ.dfs3|dfs3 files|*.dfs3|All files|*.*";
            }
            else if (radioButton_DPS.Checked)
            {
                openFileDialog_RFileIn.DefaultExt = ".dfs2";
                openFileDialog_RFileIn.Filter = " SZ dfs2 files|*_2DSZ.dfs2|dfs2 files|*.dfs2|All files|*.*";
            }
            else if (radioButton_MIKESHE.Checked)
            {
                openFileDialog_RFileIn.DefaultExt = ".dfs2";
                openFileDialog_RFileIn.Filter = "OL dfs2 files|*_overland.dfs2|dfs2 files|*.dfs2|All files|*.*";
            }
            else
            {
                openFileDialog_RFileIn.DefaultExt = ".dfs2";
                openFileDialog_RFileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            }

            // A missing file, including a null path, takes the cancel branch below.
            if (File.Exists(filename))
            {
                openFileDialog_RFileIn.FileName = filename;
                textBox_RNameIn.Text = Path.GetFileName(filename);

                String theDir = Path.GetDirectoryName(filename);
                // Records the folder in slot 1, fills empty dialog start folders, and forces the
                // result path combo (op 0) to this folder before open_RFileIn reads the path from
                // that combo.
                _currentRegistration.FilePath[1] = theDir;
                UpdateInitialDir(theDir);
                updateComboBox_Path(theDir, 0);

                // Opens the log with the result file's folder and name, so the later WriteLine
                // calls for this file go to that log.
                _logfile.Open(theDir, textBox_RNameIn.Text, "Log file created by Hydroperiod_from_Microtopography.exe");

                if (open_RFileIn())
                {
                    if (radioButton_MIKESHE.Checked)
                    {
                        // Companion files are filled in only with radioButton_MIKESHE checked and
                        // only while no model-topography name is set. If the result name ends in
                        // the suffix for the checked type, the stem plus _PreProcessed.dfs2 is
                        // opened from the same folder; for example, Run1_overland.dfs2 gives
                        // Run1_PreProcessed.dfs2. A still-empty fine topography name then copies
                        // that name too.
                        if (textBox_TNameIn.Text.Length == 0)
                        {
                            String suffix = "_overland.dfs2";
                            if (radioButton_HSZ.Checked) suffix = "_3DSZ.dfs3";
                            else if (radioButton_DPS.Checked) suffix = "_2DSZ.dfs2";
                            String str2 = textBox_RNameIn.Text.Length >= suffix.Length ? textBox_RNameIn.Text.Substring(textBox_RNameIn.Text.Length - suffix.Length, suffix.Length) : "";
                            if (str2.Equals(suffix, StringComparison.OrdinalIgnoreCase))
                            {
                                str2 = textBox_RNameIn.Text.Substring(0, textBox_RNameIn.Text.Length - suffix.Length);
                                textBox_TNameIn.Text = str2 + "_PreProcessed.dfs2";
                                // The index is copied rather than the text; both combos were
                                // rebuilt from the same list, so the index names the same folder,
                                // and _okChanging keeps this from opening a dialog.
                                comboBox_TPathIn.SelectedIndex = comboBox_RPathIn.SelectedIndex;
                                open_TFileIn();
                                if (textBox_HNameIn.Text.Length == 0)
                                {
                                    textBox_HNameIn.Text = textBox_TNameIn.Text;
                                    comboBox_HPathIn.SelectedIndex = comboBox_TPathIn.SelectedIndex;
                                    open_HFileIn();
                                }
                            }
                        }
                    }

                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                }
            }
            else
            {
                // Same validity check as the dialog's cancel branch, keeping an earlier file
                // usable when it still matches the name box and path.
                _logfile.WriteLine("Canceled. Input " + groupBox_RIn.Text + " file not read.");
                _dfs2FileRIn.OkHeader = (_dfs2FileRIn.FileName != null && _dfs2FileRIn.FileName.Equals(textBox_RNameIn.Text, StringComparison.OrdinalIgnoreCase) &&
                    _dfs2FileRIn.FilePath != null && _dfs2FileRIn.FilePath.Equals(comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!_dfs2FileRIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file not read."; else toolStripStatusLabel1.Text = "";
                toolStripProgressBar1.Value = 0;
            }
            _okChanging = false;
        }

        /// <summary>
        /// Reads the header of the file named by the name box and path combo, lists its items, and
        /// selects the one scoring best against a name, description and unit chosen by model and
        /// result type. On success it also fills both date combos and selects the whole span. It
        /// returns the header outcome.
        /// </summary>
        private bool open_RFileIn()
        {
            bool ok;

            if (radioButton_HSZ.Checked)
            {
                // The dfs3 header is copied into _dfs2FileRIn, so the item and date code below
                // reads the same object in both cases.
                _dfs3FileRIn.FileName = textBox_RNameIn.Text;
                _dfs3FileRIn.FilePath = comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString();
                _logfile.WriteLine("Reading " + _dfs3FileRIn.FileName);
                _logfile.WriteLine("In " + _dfs3FileRIn.FilePath);
                _dfs3FileRIn.ReadHeader(true, false);
                ok = _dfs3FileRIn.OkHeader;
                _dfs2FileRIn.Copy(_dfs3FileRIn);
            }
            else
            {
                _dfs2FileRIn.FileName = textBox_RNameIn.Text;
                _dfs2FileRIn.FilePath = comboBox_RPathIn.Items[comboBox_RPathIn.SelectedIndex].ToString();
                _logfile.WriteLine("Reading " + _dfs2FileRIn.FileName);
                _logfile.WriteLine("In " + _dfs2FileRIn.FilePath);
                _dfs2FileRIn.ReadHeader(true, false);
                ok = _dfs2FileRIn.OkHeader;
            }

            if (ok)
            {
                comboBox_RItems.Items.Clear();

                String wantedName, wantedDescription, wantedUnit;
                if (radioButton_MIKESHE.Checked)
                {
                    if (radioButton_SWD.Checked)
                    {
                        wantedName = "depth of overland water";
                        wantedDescription = "Water Depth";
                        wantedUnit = "m";
                    }
                    else if (radioButton_SWL.Checked)
                    {
                        wantedName = "overland water elevation";
                        wantedDescription = "Elevation";
                        wantedUnit = "m";
                    }
                    else
                    {
                        // Reached for both the head and the depth-to-phreatic options.
                        wantedName = "head elevation in saturated zone";
                        wantedDescription = "Elevation";
                        wantedUnit = "m";
                    }
                }
                else
                {
                    if (radioButton_SWD.Checked)
                    {
                        wantedName = "H Water Depth";
                        wantedDescription = "Water Depth";
                        wantedUnit = "m";
                    }
                    else
                    {
                        wantedName = "Surface elevation";
                        wantedDescription = "Surface elevation";
                        wantedUnit = "m";
                    }
                }
                // Scores start at 0 and a later item must beat the best strictly, so ties keep the
                // earliest item, and item 0 is selected when no item scores above zero.
                int bestScore = 0;
                int indBestScore = 0;
                comboBox_RItems.MaxDropDownItems = 10;
                // Shortens the drop-down for files with fewer than ten items.
                if (_dfs2FileRIn.nI < 10) comboBox_RItems.MaxDropDownItems = _dfs2FileRIn.nI;
                for (int n = 0; n < _dfs2FileRIn.nI; n++)
                {
                    comboBox_RItems.Items.Add(_dfs2FileRIn.ListI[n]);
                    int currentScore = EUM_2012r.ScoreItems(_dfs2FileRIn.NameI[n], _dfs2FileRIn.QuantityI[n].ItemDescription, _dfs2FileRIn.QuantityI[n].UnitAbbreviation,
                        wantedName, wantedDescription, wantedUnit);
                    if (currentScore > bestScore)
                    {
                        bestScore = currentScore;
                        indBestScore = n;
                    }
                }
                comboBox_RItems.SelectedIndex = indBestScore;
                groupBox_date.Enabled = true;
                comboBox_sDate.Items.Clear();
                comboBox_eDate.Items.Clear();
                // One entry per index below nT, in the same order, so each combo index is the step
                // index Execute uses, and the two SelectedIndex values bound the processed steps.
                for (int u = 0; u < _dfs2FileRIn.nT; u++)
                {
                    String currentTime = _dfs2FileRIn.T[u].ToShortDateString() + " " + _dfs2FileRIn.T[u].ToShortTimeString();
                    comboBox_sDate.Items.Add(currentTime);
                    comboBox_eDate.Items.Add(currentTime);
                }
                comboBox_sDate.SelectedIndex = 0;
                // The last entry becomes the end, so by default every step is processed.
                comboBox_eDate.SelectedIndex = _dfs2FileRIn.nT - 1;
            }

            if (ok)
            {
                toolStripStatusLabel1.Text = "Input file read successfully";
                _logfile.WriteLine("Input " + groupBox_RIn.Text + " file read successfully.");
            }
            else
            {
                toolStripStatusLabel1.Text = "Input file not read";
                _logfile.WriteLine("Input " + groupBox_RIn.Text + " file not read.");
            }
            return ok;
        }

        /// <summary>
        /// Browse handler for the model topography; unlike the result handler it loads the chosen
        /// file itself. With radioButton_MIKESHE checked and no result named, a name ending in
        /// _PreProcessed.dfs2 gives the stem. The result name for the checked type is built from
        /// that stem, and the fine topography name is copied if still empty; both are opened from
        /// this folder.
        /// </summary>
        private void button_TFileIn_Click(System.Object sender, System.EventArgs e)
        {
            _okChanging = true;

            if (comboBox_TPathIn.SelectedIndex >= 0 && comboBox_TPathIn.Items.Count > 0)
            {
                openFileDialog_TFileIn.InitialDirectory = comboBox_TPathIn.Items[comboBox_TPathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_TFileIn.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
            {
                openFileDialog_TFileIn.InitialDirectory = _currentRegistration.FilePath[4];
            }

            if (textBox_TNameIn.Text.Length > 0)
            {
                openFileDialog_TFileIn.FileName = textBox_TNameIn.Text;
            }
            else
            {
                openFileDialog_TFileIn.FileName = radioButton_MIKESHE.Checked ? "*_PreProcessed.dfs2" : "*.dfs2";
            }

            toolStripStatusLabel1.Text = "Opening file ...";
            toolStripProgressBar1.Value = 0;

            _logfile.WriteLine("Opening " + groupBox_TIn.Text + " file ...");

            openFileDialog_TFileIn.Title = groupBox_TIn.Text;
            if (radioButton_MIKESHE.Checked)
            {
                openFileDialog_TFileIn.DefaultExt = ".dfs2";
                openFileDialog_TFileIn.Filter = "PP dfs2 files|*_PreProcessed.dfs2|dfs2 files|*.dfs2|All files|*.*";
            }
            else
            {
                openFileDialog_TFileIn.DefaultExt = ".dfs2";
                openFileDialog_TFileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            }

            if (openFileDialog_TFileIn.ShowDialog() == DialogResult.Cancel)
            {
                _logfile.WriteLine("Canceled. Input " + groupBox_TIn.Text + " file not read.");
                _dfs2FileTIn.OkHeader = (_dfs2FileTIn.FileName != null && _dfs2FileTIn.FileName.Equals(textBox_TNameIn.Text, StringComparison.OrdinalIgnoreCase) &&
                    _dfs2FileTIn.FilePath != null && _dfs2FileTIn.FilePath.Equals(comboBox_TPathIn.Items[comboBox_TPathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!_dfs2FileTIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file not read."; else toolStripStatusLabel1.Text = "";
                toolStripProgressBar1.Value = 0;
            }
            else
            {
                textBox_TNameIn.Text = Path.GetFileName(openFileDialog_TFileIn.FileName);

                String theDir = Path.GetDirectoryName(openFileDialog_TFileIn.FileName);
                _currentRegistration.FilePath[2] = theDir;
                UpdateInitialDir(theDir);
                updateComboBox_Path(theDir, 1);

                if (open_TFileIn())
                {
                    if (radioButton_MIKESHE.Checked)
                    {
                        if (textBox_RNameIn.Text.Length == 0)
                        {
                            String suffix = "_PreProcessed.dfs2";
                            String str2 = textBox_TNameIn.Text.Length >= suffix.Length ? textBox_TNameIn.Text.Substring(textBox_TNameIn.Text.Length - suffix.Length, suffix.Length) : "";
                            if (str2.Equals(suffix, StringComparison.OrdinalIgnoreCase))
                            {
                                str2 = textBox_TNameIn.Text.Substring(0, textBox_TNameIn.Text.Length - suffix.Length);
                                if (radioButton_HSZ.Checked)
                                {
                                    textBox_RNameIn.Text = str2 + "_3DSZ.dfs3";
                                }
                                else if (radioButton_DPS.Checked)
                                {
                                    textBox_RNameIn.Text = str2 + "_2DSZ.dfs2";
                                }
                                else
                                {
                                    textBox_RNameIn.Text = str2 + "_overland.dfs2";
                                }
                                // The result combo is pointed at the topography folder by index,
                                // since all path combos share one list.
                                comboBox_RPathIn.SelectedIndex = comboBox_TPathIn.SelectedIndex;
                                open_RFileIn();
                                if (textBox_HNameIn.Text.Length == 0)
                                {
                                    textBox_HNameIn.Text = textBox_TNameIn.Text;
                                    comboBox_HPathIn.SelectedIndex = comboBox_TPathIn.SelectedIndex;
                                    open_HFileIn();
                                }
                            }
                        }
                    }
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                }
            }
            _okChanging = false;
        }

        /// <summary>
        /// Reads the model-topography header from the name box and path combo, and selects the item
        /// scoring best against surface topography or bathymetry depending on the model. Ties keep
        /// the earliest item, as for the result file.
        /// </summary>
        private bool open_TFileIn()
        {
            bool ok;

            _dfs2FileTIn.FileName = textBox_TNameIn.Text;
            _dfs2FileTIn.FilePath = comboBox_TPathIn.Items[comboBox_TPathIn.SelectedIndex].ToString();
            _logfile.WriteLine("Reading " + _dfs2FileTIn.FileName);
            _logfile.WriteLine("In " + _dfs2FileTIn.FilePath);
            _dfs2FileTIn.ReadHeader(true, false);
            ok = _dfs2FileTIn.OkHeader;

            if (ok)
            {
                comboBox_TItems.Items.Clear();
                comboBox_TItems.MaxDropDownItems = 10;
                if (_dfs2FileTIn.nI < 10) comboBox_TItems.MaxDropDownItems = _dfs2FileTIn.nI;

                String wantedName, wantedDescription, wantedUnit;
                if (radioButton_MIKESHE.Checked)
                {
                    wantedName = "Surface topography";
                    wantedDescription = "Elevation";
                    wantedUnit = "m";
                }
                else
                {
                    wantedName = "";
                    wantedDescription = "Bathymetry";
                    wantedUnit = "m";
                }

                int bestScore = 0;
                int indBestScore = 0;
                for (int i = 0; i < _dfs2FileTIn.nI; i++)
                {
                    comboBox_TItems.Items.Add(_dfs2FileTIn.ListI[i]);
                    int currentScore = EUM_2012r.ScoreItems(_dfs2FileTIn.NameI[i], _dfs2FileTIn.QuantityI[i].ItemDescription, _dfs2FileTIn.QuantityI[i].UnitAbbreviation, wantedName, wantedDescription, wantedUnit);
                    if (currentScore > bestScore)
                    {
                        bestScore = currentScore;
                        indBestScore = i;
                    }
                }
                comboBox_TItems.SelectedIndex = indBestScore;

                toolStripStatusLabel1.Text = "Input file read successfully";
                _logfile.WriteLine("Input " + groupBox_TIn.Text + " file read successfully.");
            }
            else
            {
                toolStripStatusLabel1.Text = "Input file not read";
                _logfile.WriteLine("Input " + groupBox_TIn.Text + " file not read.");
            }
            return _dfs2FileTIn.OkHeader;
        }

        /// <summary>
        /// Browse handler for the fine topography. With radioButton_MIKESHE checked and no result
        /// named, a name ending in _PreProcessed.dfs2 is used to derive the result file and, if
        /// that box is empty, the model-topography file.
        /// </summary>
        private void button_HFileIn_Click(System.Object sender, System.EventArgs e)
        {
            _okChanging = true;

            if (comboBox_HPathIn.SelectedIndex >= 0 && comboBox_HPathIn.Items.Count > 0)
            {
                openFileDialog_HFileIn.InitialDirectory = comboBox_HPathIn.Items[comboBox_HPathIn.SelectedIndex].ToString();
            }
            else if (openFileDialog_HFileIn.InitialDirectory.Length == 0 && _currentRegistration.FilePath[4] != null)
            {
                openFileDialog_HFileIn.InitialDirectory = _currentRegistration.FilePath[4];
            }

            // No type-specific pattern is needed: this input is a dfs2 file in every mode.
            openFileDialog_HFileIn.FileName = textBox_HNameIn.Text.Length > 0 ? textBox_HNameIn.Text : "*.dfs2";

            toolStripStatusLabel1.Text = "Opening file ...";
            toolStripProgressBar1.Value = 0;

            _logfile.WriteLine("Opening " + groupBox_HIn.Text + " file ...");

            openFileDialog_HFileIn.Title = groupBox_HIn.Text;
            openFileDialog_HFileIn.DefaultExt = ".dfs2";
            openFileDialog_HFileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";

            if (openFileDialog_HFileIn.ShowDialog() == DialogResult.Cancel)
            {
                _logfile.WriteLine("Canceled. Input " + groupBox_HIn.Text + " file not read.");
                _dfs2FileHIn.OkHeader = (_dfs2FileHIn.FileName != null && _dfs2FileHIn.FileName.Equals(textBox_HNameIn.Text, StringComparison.OrdinalIgnoreCase) &&
                    _dfs2FileHIn.FilePath != null && _dfs2FileHIn.FilePath.Equals(comboBox_HPathIn.Items[comboBox_HPathIn.SelectedIndex].ToString(), StringComparison.OrdinalIgnoreCase));
                if (!_dfs2FileHIn.OkHeader) toolStripStatusLabel1.Text = "Input dfs2 file not read."; else toolStripStatusLabel1.Text = "";
                toolStripProgressBar1.Value = 0;
            }
            else
            {
                textBox_HNameIn.Text = Path.GetFileName(openFileDialog_HFileIn.FileName);

                String theDir = Path.GetDirectoryName(openFileDialog_HFileIn.FileName);
                _currentRegistration.FilePath[3] = theDir;
                UpdateInitialDir(theDir);
                updateComboBox_Path(theDir, 2);

                if (open_HFileIn())
                {
                    if (radioButton_MIKESHE.Checked)
                    {
                        if (textBox_RNameIn.Text.Length == 0)
                        {
                            String suffix = "_PreProcessed.dfs2";
                            String str2 = textBox_HNameIn.Text.Length >= suffix.Length ? textBox_HNameIn.Text.Substring(textBox_HNameIn.Text.Length - suffix.Length, suffix.Length) : "";
                            if (str2.Equals(suffix, StringComparison.OrdinalIgnoreCase))
                            {
                                str2 = textBox_HNameIn.Text.Substring(0, textBox_HNameIn.Text.Length - suffix.Length);
                                if (radioButton_HSZ.Checked)
                                {
                                    textBox_RNameIn.Text = str2 + "_3DSZ.dfs3";
                                }
                                else if (radioButton_DPS.Checked)
                                {
                                    textBox_RNameIn.Text = str2 + "_2DSZ.dfs2";
                                }
                                else
                                {
                                    textBox_RNameIn.Text = str2 + "_overland.dfs2";
                                }
                                // The result combo first takes the model-topography index, then
                                // updateComboBox_Path with op 0 forces it to this file's folder,
                                // so open_RFileIn reads from the fine topography's folder.
                                comboBox_RPathIn.SelectedIndex = comboBox_TPathIn.SelectedIndex;
                                updateComboBox_Path(theDir, 0);
                                open_RFileIn();
                                if (textBox_TNameIn.Text.Length == 0)
                                {
                                    textBox_TNameIn.Text = textBox_HNameIn.Text;
                                    comboBox_TPathIn.SelectedIndex = comboBox_HPathIn.SelectedIndex;
                                    open_TFileIn();
                                }
                            }
                        }
                    }
                    toolStripProgressBar1.Value = toolStripProgressBar1.Maximum;
                }
            }
            _okChanging = false;
        }

        /// <summary>
        /// Same pattern as open_TFileIn; the item is scored against the description Elevation or
        /// Bathymetry and unit m, with no wanted name.
        /// </summary>
        private bool open_HFileIn()
        {
            bool ok;

            _dfs2FileHIn.FileName = textBox_HNameIn.Text;
            _dfs2FileHIn.FilePath = comboBox_HPathIn.Items[comboBox_HPathIn.SelectedIndex].ToString();
            _logfile.WriteLine("Reading " + _dfs2FileHIn.FileName);
            _logfile.WriteLine("In " + _dfs2FileHIn.FilePath);
            _dfs2FileHIn.ReadHeader(true, false);
            ok = _dfs2FileHIn.OkHeader;

            if (ok)
            {
                comboBox_HItems.Items.Clear();
                comboBox_HItems.MaxDropDownItems = 10;
                if (_dfs2FileHIn.nI < 10) comboBox_HItems.MaxDropDownItems = _dfs2FileHIn.nI;

                String wantedName, wantedDescription, wantedUnit;
                if (radioButton_MIKESHE.Checked)
                {
                    wantedName = "";
                    wantedDescription = "Elevation";
                    wantedUnit = "m";
                }
                else
                {
                    wantedName = "";
                    wantedDescription = "Bathymetry";
                    wantedUnit = "m";
                }

                int bestScore = 0;
                int indBestScore = 0;
                for (int i = 0; i < _dfs2FileHIn.nI; i++)
                {
                    comboBox_HItems.Items.Add(_dfs2FileHIn.ListI[i]);
                    int currentScore = EUM_2012r.ScoreItems(_dfs2FileHIn.NameI[i], _dfs2FileHIn.QuantityI[i].ItemDescription, _dfs2FileHIn.QuantityI[i].UnitAbbreviation, wantedName, wantedDescription, wantedUnit);
                    if (currentScore > bestScore)
                    {
                        bestScore = currentScore;
                        indBestScore = i;
                    }
                }
                comboBox_HItems.SelectedIndex = indBestScore;

                toolStripStatusLabel1.Text = "Input file read successfully";
                _logfile.WriteLine("Input " + groupBox_HIn.Text + " file read successfully.");
            }
            else
            {
                toolStripStatusLabel1.Text = "Input file not read";
                _logfile.WriteLine("Input " + groupBox_HIn.Text + " file not read.");
            }
            return _dfs2FileHIn.OkHeader;
        }

        /// <summary>
        /// Main computation. After VerifyInputs it logs the settings, reads the topography grids,
        /// builds the output header and marks the steps to use. It then sums statistics over those
        /// steps on the fine grid, normalises them and writes one item per checked output. Each
        /// abortOnEscape check returns at once, since that method re-enables the tabs and closes
        /// the files itself.
        /// </summary>
        private void button_Execute_Click(System.Object sender, System.EventArgs e)
        {
            _okEscPressed = false;

            if (VerifyInputs())
            {

                // Disabled so inputs cannot change while Application.DoEvents lets events through
                // during the loops.
                tabControl1.Enabled = false;

                _logfile.WriteLine("Computing outputs ...");
                _logfile.WriteLine(groupBox_resultsFrom.Text + ": " + (radioButton_MIKESHE.Checked ? radioButton_MIKESHE.Text : radioButton_MIKE21.Text));
                String str = "";
                if (radioButton_SWD.Checked) str = radioButton_SWD.Text;
                else if (radioButton_SWL.Checked) str = radioButton_SWL.Text;
                else if (radioButton_HSZ.Checked) str = radioButton_HSZ.Text;
                else if (radioButton_DPS.Checked) str = radioButton_DPS.Text;
                _logfile.WriteLine(groupBox_resultType.Text + ": " + str);
                _logfile.WriteLine(groupBox_outputs.Text + ": ");
                if (checkBox_hydroperiod.Checked) _logfile.WriteLine(" " + checkBox_hydroperiod.Text);
                if (checkBox_meanWL.Checked) _logfile.WriteLine(" " + checkBox_meanWL.Text);
                if (checkBox_meanWD.Checked) _logfile.WriteLine(" " + checkBox_meanWD.Text);
                if (checkBox_meanWDH.Checked) _logfile.WriteLine(" " + checkBox_meanWDH.Text);
                if (checkBox_maxWD.Checked) _logfile.WriteLine(" " + checkBox_maxWD.Text);
                if (checkBox_maxNTS.Checked) _logfile.WriteLine(" " + checkBox_maxNTS.Text + " " + label_maxNTS.Text + " " + textBox_metersAG.Text + " " + label_metersAG.Text);
                _logfile.WriteLine(groupBox_date.Text + ":");
                _logfile.WriteLine(" " + label_sDate.Text + ": " + comboBox_sDate.SelectedItem.ToString());
                _logfile.WriteLine(" " + label_eDate.Text + ": " + comboBox_eDate.SelectedItem.ToString());
                _logfile.WriteLine(" " + checkBox_Season.Text + " " + comboBox_Season.Items[comboBox_Season.SelectedIndex].ToString() + " " + label_Season.Text + "? " + (checkBox_Season.Checked ? "Yes" : "No"));
                if (checkBox_Season.Checked)
                {
                    _logfile.WriteLine(groupBox_Season.Text + ":");
                    _logfile.WriteLine(" " + label_SeasonStart.Text + " " + numericUpDown_SSmo.Value.ToString("00") + "/" + numericUpDown_SSdd.Value.ToString("00"));
                    _logfile.WriteLine(" " + label_SeasonEnd.Text + " " + numericUpDown_SEmo.Value.ToString("00") + "/" + numericUpDown_SEdd.Value.ToString("00"));
                }
                _logfile.WriteLine(groupBox_RIn.Text + ":");
                _logfile.WriteLine(" " + label_RNameIn.Text + " " + textBox_RNameIn.Text);
                _logfile.WriteLine(" " + label_RPathIn.Text + " " + comboBox_RPathIn.SelectedItem.ToString());
                _logfile.WriteLine(" " + label_RItems.Text + " " + comboBox_RItems.SelectedItem.ToString());

                // The same cases that enable groupBox_TIn: SWD under either model, and SWL or
                // depth-to-phreatic with radioButton_MIKESHE checked.
                bool useTopoFile = radioButton_SWD.Checked || radioButton_MIKESHE.Checked && (radioButton_SWL.Checked || radioButton_DPS.Checked);
                if (useTopoFile)
                {
                    _logfile.WriteLine(groupBox_TIn.Text + ":");
                    _logfile.WriteLine(" " + label_TNameIn.Text + " " + textBox_TNameIn.Text);
                    _logfile.WriteLine(" " + label_TPathIn.Text + " " + comboBox_TPathIn.SelectedItem.ToString());
                    _logfile.WriteLine(" " + label_TItems.Text + " " + comboBox_TItems.SelectedItem.ToString());
                }
                _logfile.WriteLine(groupBox_HIn.Text + ":");
                _logfile.WriteLine(" " + label_HNameIn.Text + " " + textBox_HNameIn.Text);
                _logfile.WriteLine(" " + label_HPathIn.Text + " " + comboBox_HPathIn.SelectedItem.ToString());
                _logfile.WriteLine(" " + label_HItems.Text + " " + comboBox_HItems.SelectedItem.ToString());

                // Topography in ft is turned into metres by the 0.3048 factors used with
                // AddValuesFrom and in the mean level; other units are used unscaled, as
                // VerifyInputs warned. The result values are never scaled.
                float factor_T = 1.0f;
                if (useTopoFile)
                {
                    _dfs2FileTIn.ReadHeader(false, false);
                    _dfs2FileTIn.kI = comboBox_TItems.SelectedIndex;
                    _dfs2FileTIn.kT = 0;
                    _dfs2FileTIn.ReadMatrix();
                    if (_dfs2FileTIn.QuantityI[comboBox_TItems.SelectedIndex].UnitAbbreviation.Equals("ft", StringComparison.OrdinalIgnoreCase)) factor_T = 0.3048f;
                }
                // The fine topography is read in every run, since each step has its elevations
                // subtracted.
                _dfs2FileHIn.ReadHeader(false, false);
                _dfs2FileHIn.kI = comboBox_HItems.SelectedIndex;
                _dfs2FileHIn.kT = 0;
                _dfs2FileHIn.ReadMatrix();
                float factor_H = 1.0f;
                if (_dfs2FileHIn.QuantityI[comboBox_HItems.SelectedIndex].UnitAbbreviation.Equals("ft", StringComparison.OrdinalIgnoreCase)) factor_H = 0.3048f;

                // Must follow the reads above and precede CreateEmptyFile, which uses the header
                // set here.
                CreateDfs2FileOut();

                // If the empty output cannot be created, the else branch ends the run before any
                // step is read.
                if (_dfs2FileOut.CreateEmptyFile("After processing " + _dfs2FileRIn.FileName, "Hydroperiod from Microtopography", 0, false, false))
                {
                    // Entries stay false for indices outside the chosen start-to-end range, so the
                    // later loop over all indices skips them without its own range check.
                    bool[] takeItemT = new bool[_dfs2FileRIn.nT];
                    int numTimeStepsToConsider = 0;
                    int seasonYear = 0;
                    float julSStart = 0.0f;
                    float julSEnd = 0.0f;

                    bool bInclude;
                    int year;
                    DateTime sDate, eDate;
                    float julDay;
                    // First pass: decides inclusion per step and counts included steps, a count
                    // that serves both as the progress total and as the divisor of every mean.
                    for (int t = comboBox_sDate.SelectedIndex; t <= comboBox_eDate.SelectedIndex; t++)
                    {
                        if (abortOnEscape()) return;

                        bInclude = true;
                        if (checkBox_Season.Checked)
                        {
                            year = _dfs2FileRIn.T[t].Year;
                            // Season bounds are rebuilt only when the step's year changes. For
                            // example, with start 5/15 and end 10/15, a step in July is included
                            // and one in November is not.
                            if (year != seasonYear)
                            {
                                try
                                {
                                    sDate = new DateTime(year, (int)numericUpDown_SSmo.Value, (int)numericUpDown_SSdd.Value);
                                }
                                catch (Exception ex)
                                {
                                    // A 29 February bound falls back to the 28th in years where
                                    // that day does not exist; any other invalid day is rethrown.
                                    if ((int)numericUpDown_SSmo.Value == 2 && (int)numericUpDown_SSdd.Value == 29)
                                    {
                                        sDate = new DateTime(year, (int)numericUpDown_SSmo.Value, 28);
                                    }
                                    else
                                    {
                                        throw ex;
                                    }
                                }
                                try
                                {
                                    eDate = new DateTime(year, (int)numericUpDown_SEmo.Value, (int)numericUpDown_SEdd.Value);
                                }
                                catch (Exception ex)
                                {
                                    if ((int)numericUpDown_SEmo.Value == 2 && (int)numericUpDown_SEdd.Value == 29)
                                    {
                                        eDate = new DateTime(year, (int)numericUpDown_SEmo.Value, 28);
                                    }
                                    else
                                    {
                                        throw ex;
                                    }
                                }
                                seasonYear = year;
                                julSStart = Math0D.GetJulianDay(sDate);
                                // The end bound is raised by 1.0 before the half-open test below,
                                // which keeps steps from the start bound up to, but not at, end
                                // plus one.
                                julSEnd = Math0D.GetJulianDay(eDate) + 1.0f;
                            }
                            julDay = Math0D.GetJulianDay(_dfs2FileRIn.T[t]);
                            bInclude = julSStart <= julDay && julDay < julSEnd;

                            // Index 1 is the Outside entry, which inverts the season test.
                            if (comboBox_Season.SelectedIndex == 1) bInclude = !bInclude;
                        }

                        takeItemT[t] = bInclude;
                        if (bInclude) numTimeStepsToConsider++;
                    }
                    _logfile.WriteLine("Number of time steps to consider = " + numTimeStepsToConsider.ToString());

                    if (abortOnEscape()) return;

                    toolStripProgressBar1.Minimum = 0;
                    // One progress tick per included step plus one per output item written.
                    toolStripProgressBar1.Maximum = numTimeStepsToConsider + _dfs2FileOut.nI;
                    toolStripProgressBar1.Value = 0;

                    float[,] hydroperiod = new float[1, 1];
                    float[,] meanWL = new float[1, 1];
                    float[,] meanWD = new float[1, 1];
                    float[,] meanWDH = new float[1, 1];
                    float[,] maxWD = new float[1, 1];
                    float[,] maxNTS = new float[1, 1];
                    float maxNTSelev = 0.0f;

                    // Each statistic grid is allocated at full fine-grid size only when an output
                    // needs it. The 1x1 placeholders are never indexed because every use is
                    // guarded by the same checkbox. hydroperiod also serves as the wet-step count for
                    // meanWDH, and meanWD as the depth sum.
                    if (checkBox_hydroperiod.Checked || checkBox_meanWDH.Checked) hydroperiod = new float[_dfs2FileHIn.nY, _dfs2FileHIn.nX];
                    if (checkBox_meanWL.Checked) meanWL = new float[_dfs2FileHIn.nY, _dfs2FileHIn.nX];
                    if (checkBox_meanWD.Checked || checkBox_meanWDH.Checked) meanWD = new float[_dfs2FileHIn.nY, _dfs2FileHIn.nX];
                    if (checkBox_meanWDH.Checked) meanWDH = new float[_dfs2FileHIn.nY, _dfs2FileHIn.nX];
                    if (checkBox_maxWD.Checked) maxWD = new float[_dfs2FileHIn.nY, _dfs2FileHIn.nX];
                    if (checkBox_maxNTS.Checked)
                    {
                        maxNTS = new float[_dfs2FileHIn.nY, _dfs2FileHIn.nX];
                        // Parsed with the invariant culture, as VerifyInputs checked it, so a
                        // decimal point is expected.
                        maxNTSelev = float.Parse(textBox_metersAG.Text, CultureInfo.InvariantCulture);
                    }

                    if (abortOnEscape()) return;

                    // numNTS is updated only for maxNTS; noNoData counts, for each cell, the
                    // included steps whose resampled value was NoData, which decides later which
                    // cells stay NoData.
                    float[,] numNTS = new float[_dfs2FileHIn.nY, _dfs2FileHIn.nX];
                    int[,] noNoData = new int[_dfs2FileHIn.nY, _dfs2FileHIn.nX];

                    if (radioButton_HSZ.Checked)
                    {
                        _dfs3FileRIn.ReadHeader(false, false);
                        _dfs3FileRIn.kI = comboBox_RItems.SelectedIndex;
                        // kZ is set to nZ - 1 once here, so each dfs3 step below is read at that
                        // index.
                        _dfs3FileRIn.kZ = _dfs3FileRIn.nZ - 1;
                    }
                    else
                    {
                        _dfs2FileRIn.ReadHeader(false, false);
                        _dfs2FileRIn.kI = comboBox_RItems.SelectedIndex;
                    }

                    DateTime t0 = DateTime.Now;
                    int numDone = 0;
                    // Second pass over every index below nT, reading only the steps marked in the
                    // first pass.
                    for (int t = 0; t < _dfs2FileRIn.nT; t++)
                    {
                        if (abortOnEscape()) return;

                        if (takeItemT[t])
                        { 
                            toolStripProgressBar1.Value++;
                            // numDone counts steps already finished, so the text shows 0/N on the
                            // first step and the remaining-time estimate starts from the second.
                            String stepText = "Time step " + numDone.ToString("0") + "/" + numTimeStepsToConsider.ToString("0");
                            if (numDone > 0) stepText += ". Remaining " + Math0D.GetRemainingTime(numDone, numTimeStepsToConsider, t0);
                            stepText += "...";
                            numDone++;
                            toolStripStatusLabel1.Text = stepText;
                            // Lets the window repaint and delivers the Escape key to the KeyDown
                            // handler, which sets the flag that the checks in these loops read.
                            Application.DoEvents();

                            // Date combo entries share indices with the steps, so Items[t] is this
                            // step's date text.
                            _logfile.WriteLine("Processing " + comboBox_sDate.Items[t]?.ToString() + ", " + stepText);

                            if (radioButton_HSZ.Checked)
                            {
                                _dfs3FileRIn.kT = t;
                                _dfs3FileRIn.ReadMatrix_dynamic();
                                _dfs2FileRIn.Copy(_dfs3FileRIn);
                            }
                            else
                            {
                                _dfs2FileRIn.kT = t;
                                _dfs2FileRIn.ReadMatrix();
                            }

                            // Brings the coarse result to a level on the model grid. With
                            // radioButton_MIKESHE and SWL, the topography is subtracted to get
                            // depth, LowerReplace gets 0.000001 and the NoData value while the
                            // grid holds depth, and the topography is added back. SWD and
                            // depth-to-phreatic results just get the topography added, and head
                            // results are used as read.
                            if (radioButton_MIKESHE.Checked)
                            {
                                if (radioButton_SWL.Checked)
                                {
                                    _dfs2FileRIn.AddValuesFrom(_dfs2FileTIn.Values, _dfs2FileTIn.NoDataValue, -factor_T);
                                }
                                if (radioButton_SWL.Checked || radioButton_SWD.Checked)
                                {
                                    _dfs2FileRIn.LowerReplace(0.000001f, _dfs2FileRIn.NoDataValue);
                                }
                                if (radioButton_SWL.Checked || radioButton_SWD.Checked || radioButton_DPS.Checked)
                                {
                                    _dfs2FileRIn.AddValuesFrom(_dfs2FileTIn.Values, _dfs2FileTIn.NoDataValue, factor_T);
                                }
                            }
                            else
                            { 
                                    // With radioButton_MIKE21, only depth results get the
                                    // bathymetry added; level results are used as read.
                                    if (radioButton_SWD.Checked)
                                    {
                                        _dfs2FileRIn.AddValuesFrom(_dfs2FileTIn.Values, _dfs2FileTIn.NoDataValue, factor_T);
                                    }
                            }

                            // Out carries the fine grid geometry copied in CreateDfs2FileOut.
                            // After Bilinear and the subtraction of fine elevations, each value h
                            // is level minus fine ground in metres, positive when wet; for
                            // example, level 2.30 over ground 2.10 gives h = 0.20.
                            _dfs2FileOut.Bilinear(_dfs2FileRIn);
                            _dfs2FileOut.AddValuesFrom(_dfs2FileHIn.Values, _dfs2FileHIn.NoDataValue, -factor_H);

                            for (int i = 0; i < _dfs2FileOut.nY; i++)
                            {
                                for (int j = 0; j < _dfs2FileOut.nX; j++)
                                {
                                    if (abortOnEscape()) return;

                                    // A NoData cell adds only to noNoData, so it neither counts as
                                    // dry for the hydroperiod nor breaks a maxNTS run.
                                    if (_dfs2FileOut.Values[i, j] != _dfs2FileOut.NoDataValue)
                                    {
                                        float h = _dfs2FileOut.Values[i, j];

                                        // The mean level sums h for every valid step, including
                                        // the negative values of dry cells.
                                        if (checkBox_meanWL.Checked) meanWL[i, j] += h;
                                        // Only strictly positive h counts as wet: hydroperiod
                                        // counts wet steps, meanWD sums wet depths and maxWD keeps
                                        // the largest. A cell exactly at ground level, h = 0,
                                        // counts as dry.
                                        if (h > 0.0f)
                                        {
                                            if (checkBox_hydroperiod.Checked || checkBox_meanWDH.Checked) hydroperiod[i, j] += 1.0f;
                                            if (checkBox_meanWD.Checked || checkBox_meanWDH.Checked) meanWD[i, j] += h;
                                            if (checkBox_maxWD.Checked && maxWD[i, j] < h) maxWD[i, j] = h;
                                        }
                                        if (checkBox_maxNTS.Checked)
                                        {
                                            // Run length of consecutive counted steps with depth
                                            // above the threshold. Any step at or below it resets
                                            // the run, and maxNTS keeps the longest run. Steps left
                                            // out by the date range or season do not break a run,
                                            // and NODATA steps leave the running count unchanged.
                                            if (h > maxNTSelev)
                                            {
                                                numNTS[i, j] += 1.0f;
                                            }
                                            else
                                            {
                                                numNTS[i, j] = 0;
                                            }

                                            if (numNTS[i, j] > maxNTS[i, j])
                                            {
                                                maxNTS[i, j] = numNTS[i, j];
                                            }
                                        }
                                    }
                                    else
                                    {
                                        noNoData[i, j]++;
                                    }
                                }
                            }
                        }
                    }

                    // Inputs are closed once every step is read; only the output file stays open
                    // for writing.
                    if (useTopoFile) _dfs2FileTIn.Close();
                    _dfs2FileHIn.Close();
                    if (radioButton_HSZ.Checked) _dfs3FileRIn.Close(); else _dfs2FileRIn.Close();

                    // Normalisation pass. Means divide by the number of included steps, not by
                    // valid steps, so NoData steps lower them. For example, 10 included steps with
                    // wet depths 0.2 and 0.4 in two of them give hydroperiod 0.2, meanWD 0.06 and
                    // meanWDH 0.3.
                    for (int i = 0; i < _dfs2FileOut.nY; i++)
                    {
                        for (int j = 0; j < _dfs2FileOut.nX; j++)
                        {
                            if (abortOnEscape()) return;

                            // With no included steps, 0 < 0 fails for every cell, so every output
                            // becomes NoData and no division by zero occurs.
                            if (noNoData[i, j] < numTimeStepsToConsider) //If all time steps are NODATA remains NODATA
                            {
                                if (checkBox_meanWL.Checked)
                                {
                                    meanWL[i, j] = meanWL[i, j] / numTimeStepsToConsider;
                                    // meanWL held the mean depth relative to the fine ground, so
                                    // adding the fine elevation (converted to metres) turns it
                                    // back into a water level.
                                    meanWL[i, j] += _dfs2FileHIn.Values[i, j] * factor_H;
                                }
                                if (checkBox_meanWDH.Checked)
                                {
                                    // Mean depth during the hydroperiod divides by the wet-step
                                    // count and must run before hydroperiod is normalized on the next
                                    // lines, because hydroperiod is still a raw count here. A cell with no
                                    // wet steps gets 0.
                                    if (hydroperiod[i, j] > 0.0f) meanWDH[i, j] = meanWD[i, j] / hydroperiod[i, j]; else meanWDH[i, j] = 0.0f;
                                }
                                // maxWD and maxNTS need no normalisation: they are already a depth
                                // and a step count.
                                if (checkBox_hydroperiod.Checked) hydroperiod[i, j] = hydroperiod[i, j] / numTimeStepsToConsider;
                                if (checkBox_meanWD.Checked) meanWD[i, j] = meanWD[i, j] / numTimeStepsToConsider;
                            }
                            else
                            {
                                if (checkBox_hydroperiod.Checked) hydroperiod[i, j] = _dfs2FileOut.NoDataValue;
                                if (checkBox_meanWL.Checked) meanWL[i, j] = _dfs2FileOut.NoDataValue;
                                if (checkBox_meanWD.Checked) meanWD[i, j] = _dfs2FileOut.NoDataValue;
                                if (checkBox_meanWDH.Checked) meanWDH[i, j] = _dfs2FileOut.NoDataValue;
                                if (checkBox_maxWD.Checked) maxWD[i, j] = _dfs2FileOut.NoDataValue;
                                if (checkBox_maxNTS.Checked) maxNTS[i, j] = _dfs2FileOut.NoDataValue;
                            }
                        }
                    }

                    // The writes below fill items in order: kI starts at 0 and rises after each
                    // write, which matches the header only while the checkbox order here equals
                    // the order in CreateDfs2FileOut.
                    _currentRegistration.VerifyCodeInFile();
                    _dfs2FileOut.OkValues = true;
                    _dfs2FileOut.kT = 0;
                    _dfs2FileOut.kI = 0;
                    _dfs2FileOut.Dfs2File = _dfs2FileOut.Builder.GetFile();
                    // decimals is _nMaxFree times the result file's dX over the output's dX,
                    // rounded; for example, dX 100 over dX 10 gives 500. It is passed, with
                    // OkFullFunctionality, to every WriteMatrix call.
                    int decimals = (int)Math.Round(_nMaxFree * _dfs2FileRIn.dX / _dfs2FileOut.dX); if (abortOnEscape()) return;
                    // Items are written as hydroperiod, mean level, mean depth, mean depth while
                    // wet, maximum depth and maximum run, the order CreateDfs2FileOut named them;
                    // unchecked outputs are skipped in both places.
                    if (checkBox_hydroperiod.Checked)
                    {
                        _dfs2FileOut.Values = hydroperiod;
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, decimals);
                        toolStripProgressBar1.Value++;
                        _dfs2FileOut.kI++;
                    }
                    if (checkBox_meanWL.Checked)
                    {
                        _dfs2FileOut.Values = meanWL;
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, decimals);
                        toolStripProgressBar1.Value++;
                        _dfs2FileOut.kI++;
                    }
                    if (checkBox_meanWD.Checked)
                    {
                        _dfs2FileOut.Values = meanWD;
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, decimals);
                        toolStripProgressBar1.Value++;
                        _dfs2FileOut.kI++;
                    }
                    if (checkBox_meanWDH.Checked)
                    {
                        _dfs2FileOut.Values = meanWDH;
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, decimals);
                        toolStripProgressBar1.Value++;
                        _dfs2FileOut.kI++;
                    }
                    if (checkBox_maxWD.Checked)
                    {
                        _dfs2FileOut.Values = maxWD;
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, decimals);
                        toolStripProgressBar1.Value++;
                        _dfs2FileOut.kI++;
                    }
                    if (checkBox_maxNTS.Checked)
                    {
                        _dfs2FileOut.Values = maxNTS;
                        _dfs2FileOut.WriteMatrix(_currentRegistration.OkFullFunctionality, decimals);
                        toolStripProgressBar1.Value++;
                        _dfs2FileOut.kI++;
                    }

                    _dfs2FileOut.Close();

                    _logfile.WriteLine("Successful attempt to create file " + _dfs2FileOut.FileName);
                    _logfile.WriteLine("In " + _dfs2FileOut.FilePath);
                    toolStripStatusLabel1.Text = "Output file created."; 

                    // The notice appears without full functionality when nX or nY of the output
                    // exceeds _nMaxFree.
                    if (!_currentRegistration.OkFullFunctionality && (_dfs2FileOut.nX > _nMaxFree || _dfs2FileOut.nY > _nMaxFree))
                    {
                        MessageBox.Show("Only the first " + _nMaxFree.ToString("0") + "x" + _nMaxFree.ToString("0") + " values were saved.",
                                        "Trial version notification", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    _UT.nExecutions++;
                }
                else
                {
                    _logfile.WriteLine("Failed attempt to create file " + _dfs2FileOut.FileName);
                    _logfile.WriteLine("In " + _dfs2FileOut.FilePath);
                    toolStripStatusLabel1.Text = "Failed attempt to create file."; 
                    // After a failed create, every reader is closed and the tabs re-enabled;
                    // nothing is written.
                    CloseFiles();
                }
                tabControl1.Enabled = true;
            }
            // Outside quiet mode the log is shown after every attempt, including one stopped by
            // VerifyInputs.
            if (!_quietMode) _logfile.Display();
        }

        /// <summary>
        /// Called between steps and per cell. When Escape was pressed, it records the abort,
        /// re-enables the UI, closes every reader and returns true so the caller returns at once.
        /// The flag is cleared only when Execute starts again.
        /// </summary>
        private bool abortOnEscape()
        {
            if (_okEscPressed)
            {
                toolStripStatusLabel1.Text = "Process aborted by user...";
                _logfile.WriteLine("Process aborted by user...");
                this.Enabled = true;
                tabControl1.Enabled = true;
                CloseFiles(); 
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Closes all five readers, including any not used in this run.
        /// </summary>
        private void CloseFiles()
        {
            _dfs2FileHIn.Close();
            _dfs2FileOut.Close();
            _dfs2FileRIn.Close();
            _dfs2FileTIn.Close();
            _dfs3FileRIn.Close();
        }

        /// <summary>
        /// Checks, in order, a header for the result, for the model topography when its group is
        /// enabled, and for the fine topography. Then a parsable threshold when maxNTS is checked,
        /// a grid match between result and model topography, and user approval of unit warnings.
        /// Each later check runs only if the earlier ones passed.
        /// </summary>
        private bool VerifyInputs()
        {
            toolStripStatusLabel1.Text = "";
            String fileNames = "";
            int n = 0;
            bool inputsOk = true;
            if (!_dfs2FileRIn.OkHeader)
            {
                inputsOk = false;
                fileNames += Environment.NewLine + groupBox_RIn.Text + Environment.NewLine;
                n++;
            }
            // groupBox_TIn.Enabled marks a run that needs the model topography, the same cases as
            // useTopoFile in Execute.
            if (groupBox_TIn.Enabled && !_dfs2FileTIn.OkHeader)
            {
                inputsOk = false;
                fileNames += Environment.NewLine + groupBox_TIn.Text + Environment.NewLine;
                n++;
            }
            if (!_dfs2FileHIn.OkHeader)
            {
                inputsOk = false;
                fileNames += Environment.NewLine + groupBox_HIn.Text + Environment.NewLine;
                n++;
            }
            if (!inputsOk)
            {
                String message = "Please go to the '" + tabPage_files.Text + "' tab and specify the following file"; if (n > 1) message += "s";
                message += ":" + Environment.NewLine + fileNames;
                MessageBox.Show(message, "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (inputsOk && checkBox_maxNTS.Checked)
            {
                try
                {
                    float.Parse(textBox_metersAG.Text, CultureInfo.InvariantCulture);
                }
                catch
                {
                    inputsOk = false;
                    MessageBox.Show("'" + textBox_metersAG.Text + "' is not a valid value." + Environment.NewLine + "Please enter a valid value for the level above ground.",
                        "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // Only the result and model grids must match; the fine grid may differ, since Execute
            // resamples onto it.
            if (inputsOk && groupBox_TIn.Enabled) inputsOk = _dfs2FileRIn.CheckGridMatch(_dfs2FileTIn);

            if (inputsOk)
            {
                fileNames = "";
                // Result units are only reported, never converted, so anything other than m, ft
                // included, is used as m. Topography in ft is reported as converted, matching the
                // 0.3048 factors in Execute.
                String str = _dfs2FileRIn.QuantityI[comboBox_RItems.SelectedIndex].UnitAbbreviation;
                if (!str.Equals("m", StringComparison.OrdinalIgnoreCase))
                {
                    fileNames += "In " + textBox_RNameIn.Text + ", ";
                    fileNames += "unit " + str + " assumed as m" + Environment.NewLine;
                }
                if (groupBox_TIn.Enabled)
                {
                    str = _dfs2FileTIn.QuantityI[comboBox_TItems.SelectedIndex].UnitAbbreviation;
                    if (!str.Equals("m", StringComparison.OrdinalIgnoreCase))
                    {
                        fileNames += "In " + textBox_TNameIn.Text + ", ";
                        if (str.Equals("ft", StringComparison.OrdinalIgnoreCase))
                        {
                            fileNames += "conversion from ft to m" + Environment.NewLine;
                        }
                        else
                        {
                            fileNames += "unit " + str + " assumed as m" + Environment.NewLine;
                        }
                    }
                }
                str = _dfs2FileHIn.QuantityI[comboBox_HItems.SelectedIndex].UnitAbbreviation;
                if (!str.Equals("m", StringComparison.OrdinalIgnoreCase))
                {
                    fileNames += "In " + textBox_HNameIn.Text + ", ";
                    if (str.Equals("ft", StringComparison.OrdinalIgnoreCase))
                    {
                        fileNames += "conversion from ft to m" + Environment.NewLine;
                    }
                    else
                    {
                        fileNames += "unit " + str + " assumed as m" + Environment.NewLine;
                    }
                }

                if (fileNames.Length > 0)
                {
                    // Cancel on the unit warning stops the run without changing any selection.
                    DialogResult result = MessageBox.Show(fileNames, "Warning message about the units", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
                    inputsOk = (result == DialogResult.OK);
                }
            }
            // Runs even when validation failed: with no output checked, hydroperiod is checked so
            // the next run writes at least one item.
            if (!checkBox_hydroperiod.Checked && !checkBox_meanWL.Checked && !checkBox_meanWD.Checked &&
                !checkBox_meanWDH.Checked && !checkBox_maxWD.Checked && !checkBox_maxNTS.Checked)
            {
                checkBox_hydroperiod.Checked = true;
            }

            return inputsOk;
        }

        /// <summary>
        /// Builds the output header: named after the result file and placed in its folder, with the
        /// fine topography's grid, projection and NoData value, a single time step at the result's
        /// first time, and one item per checked output.
        /// </summary>
        private void CreateDfs2FileOut()
        {
            // Drops the last five characters, the .dfs2 or .dfs3 extension, so Run1_overland.dfs2
            // becomes Run1_overland_hydroperiod.dfs2; the result name must end in such an
            // extension.
            _dfs2FileOut.FileName = _dfs2FileRIn.FileName.Substring(0, _dfs2FileRIn.FileName.Length - 5) + "_hydroperiod.dfs2";
            _dfs2FileOut.FilePath = _dfs2FileRIn.FilePath;
            _dfs2FileOut.dataType = 0;
            _dfs2FileOut.nX = _dfs2FileHIn.nX;
            _dfs2FileOut.X0 = _dfs2FileHIn.X0;
            _dfs2FileOut.dX = _dfs2FileHIn.dX;
            _dfs2FileOut.nY = _dfs2FileHIn.nY;
            _dfs2FileOut.Y0 = _dfs2FileHIn.Y0;
            _dfs2FileOut.dY = _dfs2FileHIn.dY;
            _dfs2FileOut.nT = 1;
            _dfs2FileOut.dT = _dfs2FileRIn.dT;
            _dfs2FileOut.T = new DateTime[] { _dfs2FileRIn.T[0] };
            _dfs2FileOut.ProjName = _dfs2FileHIn.ProjName;
            _dfs2FileOut.Longitude = _dfs2FileHIn.Longitude;
            _dfs2FileOut.Latitude = _dfs2FileHIn.Latitude;
            _dfs2FileOut.Orientation = _dfs2FileHIn.Orientation;
            _dfs2FileOut.Easting = _dfs2FileHIn.Easting;
            _dfs2FileOut.Northing = _dfs2FileHIn.Northing;
            _dfs2FileOut.Rotation = _dfs2FileHIn.Rotation;
            _dfs2FileOut.Southing = _dfs2FileHIn.Southing;
            _dfs2FileOut.MzCart = _dfs2FileHIn.MzCart;
            _dfs2FileOut.NoDataValue = _dfs2FileHIn.NoDataValue;
            _dfs2FileOut.nI = 0;
            // Six slots, one per output checkbox; the slot index advances only when an output
            // below is added.
            _dfs2FileOut.NameI = new String[6];
            _dfs2FileOut.QuantityI = new eumQuantity[6];
            _dfs2FileOut.ListI = null;
            if (checkBox_hydroperiod.Checked)
            {
                _dfs2FileOut.NameI[_dfs2FileOut.nI] = checkBox_hydroperiod.Text;
                // The hydroperiod is stored as a fraction: wet steps over included steps, a value
                // from 0 to 1.
                _dfs2FileOut.QuantityI[_dfs2FileOut.nI] = _EUM.GetQuantityFromDescription("Fraction");
                _dfs2FileOut.nI++;
            }
            if (checkBox_meanWL.Checked)
            {
                _dfs2FileOut.NameI[_dfs2FileOut.nI] = checkBox_meanWL.Text;
                _dfs2FileOut.QuantityI[_dfs2FileOut.nI] = _EUM.GetQuantityFromDescription("Water level");
                _dfs2FileOut.nI++;
            }
            if (checkBox_meanWD.Checked)
            {
                _dfs2FileOut.NameI[_dfs2FileOut.nI] = checkBox_meanWD.Text;
                _dfs2FileOut.QuantityI[_dfs2FileOut.nI] = _EUM.GetQuantityFromDescription("Water depth");
                _dfs2FileOut.nI++;
            }
            if (checkBox_meanWDH.Checked)
            {
                _dfs2FileOut.NameI[_dfs2FileOut.nI] = checkBox_meanWDH.Text;
                _dfs2FileOut.QuantityI[_dfs2FileOut.nI] = _EUM.GetQuantityFromDescription("Water depth");
                _dfs2FileOut.nI++;
            }
            if (checkBox_maxWD.Checked)
            {
                _dfs2FileOut.NameI[_dfs2FileOut.nI] = checkBox_maxWD.Text;
                _dfs2FileOut.QuantityI[_dfs2FileOut.nI] = _EUM.GetQuantityFromDescription("Water Depth");
                _dfs2FileOut.nI++;
            }
            if (checkBox_maxNTS.Checked)
            {
                _dfs2FileOut.NameI[_dfs2FileOut.nI] = checkBox_maxNTS.Text + " above " + textBox_metersAG.Text + " m";
                // The maximum run is a step count, so it gets a Grid Codes quantity, and the
                // threshold text goes into the item name.
                _dfs2FileOut.QuantityI[_dfs2FileOut.nI] = _EUM.GetQuantityFromDescription("Grid Codes");
                _dfs2FileOut.nI++;
            }
            _dfs2FileOut.nIs = 0;
            _dfs2FileOut.NameIs = null;
            _dfs2FileOut.QuantityIs = null;
            _dfs2FileOut.ListIs = null;
            _dfs2FileOut.OkHeader = true;
            _dfs2FileOut.kI = 0;
            _dfs2FileOut.kT = 0;
            _dfs2FileOut.Values = null;
            _dfs2FileOut.OkValues = false;
            _dfs2FileOut.Vmin = 0.0f;
            _dfs2FileOut.Vmax = 0.0f;
            _dfs2FileOut.nNoData = 0;
            _dfs2FileOut.Preview = null;
        }

        /// <summary>
        /// Fills only dialog start folders that are still empty, so the first folder chosen becomes
        /// the default for the other inputs without overriding an earlier choice.
        /// </summary>
        private void UpdateInitialDir(String sDir)
        {
            if (!String.IsNullOrEmpty(sDir))
            {
                if (openFileDialog_RFileIn.InitialDirectory.Length == 0) openFileDialog_RFileIn.InitialDirectory = sDir;
                if (openFileDialog_TFileIn.InitialDirectory.Length == 0) openFileDialog_TFileIn.InitialDirectory = sDir;
                if (openFileDialog_HFileIn.InitialDirectory.Length == 0) openFileDialog_HFileIn.InitialDirectory = sDir;
            }
        }

        /// <summary>
        /// A user change of a path combo clears that file name and opens the browse dialog in the
        /// new folder; the T and H handlers below do the same, and changes made in code are ignored
        /// through _okChanging.
        /// </summary>
        private void comboBox_RPathIn_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_RNameIn.Text = "";
                button_RFileIn_Click(null, null);
            }
        }

        private void comboBox_TPathIn_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_TNameIn.Text = "";
                button_TFileIn_Click(null, null);
            }
        }

        private void comboBox_HPathIn_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_okChanging)
            {
                textBox_HNameIn.Text = "";
                button_HFileIn_Click(null, null);
            }
        }

        /// <summary>
        /// Clears the status text and progress left by the last operation whenever the tab changes.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            toolStripProgressBar1.Value = 0;
            toolStripStatusLabel1.Text = "";
        }

        /// <summary>
        /// Closes the log and records usage on every close, including the Close at the end of quiet
        /// mode.
        /// </summary>
        private void FormHydropFromMicrotopo_FormClosing(object sender, FormClosingEventArgs e)
        {
            _logfile.Close(false);
            _UT.Record();
        }

        private void checkBox_Season_CheckedChanged(object sender, EventArgs e)
        {
            groupBox_Season.Enabled = checkBox_Season.Checked;
        }

        /// <summary>
        /// Receives keys before the focused control because InitializeComponent sets KeyPreview;
        /// only Escape is handled.
        /// </summary>
        private void FormHydropFromMicrotopo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                _okEscPressed = true;
            }
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that also sets the starting state the handlers rely on: MIKESHE and the
        /// head option checked, hydroperiod checked and a threshold of 0. The season runs 5/15 to
        /// 10/15 with its group disabled, the date group stays disabled until a result file is
        /// read, the file name boxes are read-only, and KeyPreview lets Escape reach the form.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormHydropFromMicrotopo));
            this.menuStrip1 = new MenuStrip();
            this.licenseToolStripMenuItem = new ToolStripMenuItem();
            this.statusStrip1 = new StatusStrip();
            this.toolStripProgressBar1 = new ToolStripProgressBar();
            this.toolStripStatusLabel1 = new ToolStripStatusLabel();
            this.tabControl1 = new TabControl();
            this.tabPage_options = new TabPage();
            this.groupBox_Season = new GroupBox();
            this.numericUpDown_SEmo = new NumericUpDown();
            this.label_SeasonStart = new Label();
            this.numericUpDown_SEdd = new NumericUpDown();
            this.numericUpDown_SSdd = new NumericUpDown();
            this.label_SeasonEnd = new Label();
            this.numericUpDown_SSmo = new NumericUpDown();
            this.label3 = new Label();
            this.label2 = new Label();
            this.groupBox_date = new GroupBox();
            this.comboBox_Season = new ComboBox();
            this.label_Season = new Label();
            this.checkBox_Season = new CheckBox();
            this.comboBox_eDate = new ComboBox();
            this.comboBox_sDate = new ComboBox();
            this.label_eDate = new Label();
            this.label_sDate = new Label();
            this.groupBox_outputs = new GroupBox();
            this.checkBox_meanWL = new CheckBox();
            this.textBox_metersAG = new TextBox();
            this.label_metersAG = new Label();
            this.label_maxNTS = new Label();
            this.checkBox_maxNTS = new CheckBox();
            this.checkBox_maxWD = new CheckBox();
            this.checkBox_meanWDH = new CheckBox();
            this.checkBox_meanWD = new CheckBox();
            this.checkBox_hydroperiod = new CheckBox();
            this.button_Execute = new Button();
            this.groupBox_resultType = new GroupBox();
            this.radioButton_DPS = new RadioButton();
            this.radioButton_HSZ = new RadioButton();
            this.radioButton_SWL = new RadioButton();
            this.radioButton_SWD = new RadioButton();
            this.groupBox_resultsFrom = new GroupBox();
            this.radioButton_MIKE21 = new RadioButton();
            this.radioButton_MIKESHE = new RadioButton();
            this.tabPage_files = new TabPage();
            this.groupBox_HIn = new GroupBox();
            this.comboBox_HPathIn = new ComboBox();
            this.comboBox_HItems = new ComboBox();
            this.label_HItems = new Label();
            this.label_HPathIn = new Label();
            this.textBox_HNameIn = new TextBox();
            this.button_HFileIn = new Button();
            this.label_HNameIn = new Label();
            this.groupBox_TIn = new GroupBox();
            this.comboBox_TPathIn = new ComboBox();
            this.comboBox_TItems = new ComboBox();
            this.label_TItems = new Label();
            this.label_TPathIn = new Label();
            this.textBox_TNameIn = new TextBox();
            this.button_TFileIn = new Button();
            this.label_TNameIn = new Label();
            this.groupBox_RIn = new GroupBox();
            this.comboBox_RPathIn = new ComboBox();
            this.comboBox_RItems = new ComboBox();
            this.label_RItems = new Label();
            this.label_RPathIn = new Label();
            this.textBox_RNameIn = new TextBox();
            this.button_RFileIn = new Button();
            this.label_RNameIn = new Label();
            this.openFileDialog_RFileIn = new OpenFileDialog();
            this.openFileDialog_TFileIn = new OpenFileDialog();
            this.openFileDialog_HFileIn = new OpenFileDialog();
            this.menuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage_options.SuspendLayout();
            this.groupBox_Season.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SEmo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SEdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SSdd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SSmo)).BeginInit();
            this.groupBox_date.SuspendLayout();
            this.groupBox_outputs.SuspendLayout();
            this.groupBox_resultType.SuspendLayout();
            this.groupBox_resultsFrom.SuspendLayout();
            this.tabPage_files.SuspendLayout();
            this.groupBox_HIn.SuspendLayout();
            this.groupBox_TIn.SuspendLayout();
            this.groupBox_RIn.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new ToolStripItem[] { this.licenseToolStripMenuItem });
            this.menuStrip1.Location = new Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.RightToLeft = RightToLeft.No;
            this.menuStrip1.Size = new Size(517, 24);
            this.menuStrip1.TabIndex = 49;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // licenseToolStripMenuItem
            // 
            this.licenseToolStripMenuItem.Alignment = ToolStripItemAlignment.Right;
            this.licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            this.licenseToolStripMenuItem.Size = new Size(52, 20);
            this.licenseToolStripMenuItem.Text = "About";
            this.licenseToolStripMenuItem.Click += new EventHandler(this.licenseToolStripMenuItem_Click);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripProgressBar1, this.toolStripStatusLabel1 });
            this.statusStrip1.Location = new Point(0, 389);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(517, 22);
            this.statusStrip1.TabIndex = 52;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripProgressBar1
            // 
            this.toolStripProgressBar1.Name = "toolStripProgressBar1";
            this.toolStripProgressBar1.Size = new Size(200, 16);
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new Size(16, 17);
            this.toolStripStatusLabel1.Text = "...";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage_options);
            this.tabControl1.Controls.Add(this.tabPage_files);
            this.tabControl1.Location = new Point(12, 27);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(495, 359);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage_options
            // 
            this.tabPage_options.Controls.Add(this.groupBox_Season);
            this.tabPage_options.Controls.Add(this.groupBox_date);
            this.tabPage_options.Controls.Add(this.groupBox_outputs);
            this.tabPage_options.Controls.Add(this.button_Execute);
            this.tabPage_options.Controls.Add(this.groupBox_resultType);
            this.tabPage_options.Controls.Add(this.groupBox_resultsFrom);
            this.tabPage_options.Location = new Point(4, 22);
            this.tabPage_options.Name = "tabPage_options";
            this.tabPage_options.Padding = new Padding(3);
            this.tabPage_options.Size = new Size(487, 333);
            this.tabPage_options.TabIndex = 0;
            this.tabPage_options.Tag = "0";
            this.tabPage_options.Text = "Options";
            this.tabPage_options.UseVisualStyleBackColor = true;
            // 
            // groupBox_Season
            // 
            this.groupBox_Season.Controls.Add(this.numericUpDown_SEmo);
            this.groupBox_Season.Controls.Add(this.label_SeasonStart);
            this.groupBox_Season.Controls.Add(this.numericUpDown_SEdd);
            this.groupBox_Season.Controls.Add(this.numericUpDown_SSdd);
            this.groupBox_Season.Controls.Add(this.label_SeasonEnd);
            this.groupBox_Season.Controls.Add(this.numericUpDown_SSmo);
            this.groupBox_Season.Controls.Add(this.label3);
            this.groupBox_Season.Controls.Add(this.label2);
            this.groupBox_Season.Enabled = false;
            this.groupBox_Season.Location = new Point(270, 214);
            this.groupBox_Season.Name = "groupBox_Season";
            this.groupBox_Season.Size = new Size(186, 85);
            this.groupBox_Season.TabIndex = 5;
            this.groupBox_Season.TabStop = false;
            this.groupBox_Season.Text = "Season";
            // 
            // numericUpDown_SEmo
            // 
            this.numericUpDown_SEmo.Location = new Point(83, 56);
            this.numericUpDown_SEmo.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numericUpDown_SEmo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_SEmo.Name = "numericUpDown_SEmo";
            this.numericUpDown_SEmo.Size = new Size(40, 20);
            this.numericUpDown_SEmo.TabIndex = 3;
            this.numericUpDown_SEmo.TextAlign = HorizontalAlignment.Center;
            this.numericUpDown_SEmo.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numericUpDown_SEmo.ValueChanged += new EventHandler(this.numericUpDown_SEmo_ValueChanged);
            // 
            // label_SeasonStart
            // 
            this.label_SeasonStart.AutoSize = true;
            this.label_SeasonStart.Location = new Point(6, 34);
            this.label_SeasonStart.Name = "label_SeasonStart";
            this.label_SeasonStart.Size = new Size(71, 13);
            this.label_SeasonStart.TabIndex = 82;
            this.label_SeasonStart.Text = "Season Start:";
            // 
            // numericUpDown_SEdd
            // 
            this.numericUpDown_SEdd.Location = new Point(129, 56);
            this.numericUpDown_SEdd.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numericUpDown_SEdd.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_SEdd.Name = "numericUpDown_SEdd";
            this.numericUpDown_SEdd.Size = new Size(40, 20);
            this.numericUpDown_SEdd.TabIndex = 4;
            this.numericUpDown_SEdd.TextAlign = HorizontalAlignment.Center;
            this.numericUpDown_SEdd.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown_SEdd.ValueChanged += new EventHandler(this.numericUpDown_SEdd_ValueChanged);
            // 
            // numericUpDown_SSdd
            // 
            this.numericUpDown_SSdd.Location = new Point(129, 32);
            this.numericUpDown_SSdd.Maximum = new decimal(new int[] { 31, 0, 0, 0 });
            this.numericUpDown_SSdd.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_SSdd.Name = "numericUpDown_SSdd";
            this.numericUpDown_SSdd.Size = new Size(40, 20);
            this.numericUpDown_SSdd.TabIndex = 2;
            this.numericUpDown_SSdd.TextAlign = HorizontalAlignment.Center;
            this.numericUpDown_SSdd.Value = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown_SSdd.ValueChanged += new EventHandler(this.numericUpDown_SSdd_ValueChanged);
            // 
            // label_SeasonEnd
            // 
            this.label_SeasonEnd.AutoSize = true;
            this.label_SeasonEnd.Location = new Point(6, 58);
            this.label_SeasonEnd.Name = "label_SeasonEnd";
            this.label_SeasonEnd.Size = new Size(68, 13);
            this.label_SeasonEnd.TabIndex = 88;
            this.label_SeasonEnd.Text = "Season End:";
            // 
            // numericUpDown_SSmo
            // 
            this.numericUpDown_SSmo.Location = new Point(83, 32);
            this.numericUpDown_SSmo.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.numericUpDown_SSmo.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_SSmo.Name = "numericUpDown_SSmo";
            this.numericUpDown_SSmo.Size = new Size(40, 20);
            this.numericUpDown_SSmo.TabIndex = 1;
            this.numericUpDown_SSmo.TextAlign = HorizontalAlignment.Center;
            this.numericUpDown_SSmo.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.numericUpDown_SSmo.ValueChanged += new EventHandler(this.numericUpDown_SSmo_ValueChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(85, 16);
            this.label3.Name = "label3";
            this.label3.Size = new Size(23, 13);
            this.label3.TabIndex = 84;
            this.label3.Text = "mm";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(133, 16);
            this.label2.Name = "label2";
            this.label2.Size = new Size(19, 13);
            this.label2.TabIndex = 83;
            this.label2.Text = "dd";
            // 
            // groupBox_date
            // 
            this.groupBox_date.Controls.Add(this.comboBox_Season);
            this.groupBox_date.Controls.Add(this.label_Season);
            this.groupBox_date.Controls.Add(this.checkBox_Season);
            this.groupBox_date.Controls.Add(this.comboBox_eDate);
            this.groupBox_date.Controls.Add(this.comboBox_sDate);
            this.groupBox_date.Controls.Add(this.label_eDate);
            this.groupBox_date.Controls.Add(this.label_sDate);
            this.groupBox_date.Enabled = false;
            this.groupBox_date.Location = new Point(8, 214);
            this.groupBox_date.Name = "groupBox_date";
            this.groupBox_date.Size = new Size(256, 113);
            this.groupBox_date.TabIndex = 4;
            this.groupBox_date.TabStop = false;
            this.groupBox_date.Text = "Time period to process";
            // 
            // comboBox_Season
            // 
            this.comboBox_Season.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_Season.FormattingEnabled = true;
            this.comboBox_Season.Items.AddRange(new object[] { "Inside", "Outside" });
            this.comboBox_Season.Location = new Point(96, 83);
            this.comboBox_Season.MaxDropDownItems = 1;
            this.comboBox_Season.Name = "comboBox_Season";
            this.comboBox_Season.Size = new Size(108, 21);
            this.comboBox_Season.TabIndex = 86;
            // 
            // label_Season
            // 
            this.label_Season.AutoSize = true;
            this.label_Season.Location = new Point(207, 87);
            this.label_Season.Name = "label_Season";
            this.label_Season.Size = new Size(50, 13);
            this.label_Season.TabIndex = 87;
            this.label_Season.Text = "a season";
            // 
            // checkBox_Season
            // 
            this.checkBox_Season.AutoSize = true;
            this.checkBox_Season.Location = new Point(9, 87);
            this.checkBox_Season.Name = "checkBox_Season";
            this.checkBox_Season.Size = new Size(90, 17);
            this.checkBox_Season.TabIndex = 3;
            this.checkBox_Season.Text = "Compute only";
            this.checkBox_Season.UseVisualStyleBackColor = true;
            this.checkBox_Season.CheckedChanged += new EventHandler(this.checkBox_Season_CheckedChanged);
            // 
            // comboBox_eDate
            // 
            this.comboBox_eDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_eDate.FormattingEnabled = true;
            this.comboBox_eDate.Items.AddRange(new object[] { "Nearest Neighbor", "Bilinear Interpolation", "Area-Weighted Average", "Biggest Area" });
            this.comboBox_eDate.Location = new Point(59, 53);
            this.comboBox_eDate.MaxDropDownItems = 4;
            this.comboBox_eDate.Name = "comboBox_eDate";
            this.comboBox_eDate.Size = new Size(141, 21);
            this.comboBox_eDate.TabIndex = 2;
            this.comboBox_eDate.SelectedIndexChanged += new EventHandler(this.comboBox_eDate_SelectedIndexChanged);
            // 
            // comboBox_sDate
            // 
            this.comboBox_sDate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_sDate.FormattingEnabled = true;
            this.comboBox_sDate.Items.AddRange(new object[] { "Nearest Neighbor", "Bilinear Interpolation", "Area-Weighted Average", "Biggest Area" });
            this.comboBox_sDate.Location = new Point(59, 24);
            this.comboBox_sDate.MaxDropDownItems = 4;
            this.comboBox_sDate.Name = "comboBox_sDate";
            this.comboBox_sDate.Size = new Size(141, 21);
            this.comboBox_sDate.TabIndex = 1;
            this.comboBox_sDate.SelectedIndexChanged += new EventHandler(this.comboBox_sDate_SelectedIndexChanged);
            // 
            // label_eDate
            // 
            this.label_eDate.AutoSize = true;
            this.label_eDate.Location = new Point(6, 57);
            this.label_eDate.Name = "label_eDate";
            this.label_eDate.Size = new Size(50, 13);
            this.label_eDate.TabIndex = 0;
            this.label_eDate.Text = "End date";
            // 
            // label_sDate
            // 
            this.label_sDate.AutoSize = true;
            this.label_sDate.Location = new Point(6, 28);
            this.label_sDate.Name = "label_sDate";
            this.label_sDate.Size = new Size(53, 13);
            this.label_sDate.TabIndex = 0;
            this.label_sDate.Text = "Start date";
            // 
            // groupBox_outputs
            // 
            this.groupBox_outputs.Controls.Add(this.checkBox_meanWL);
            this.groupBox_outputs.Controls.Add(this.textBox_metersAG);
            this.groupBox_outputs.Controls.Add(this.label_metersAG);
            this.groupBox_outputs.Controls.Add(this.label_maxNTS);
            this.groupBox_outputs.Controls.Add(this.checkBox_maxNTS);
            this.groupBox_outputs.Controls.Add(this.checkBox_maxWD);
            this.groupBox_outputs.Controls.Add(this.checkBox_meanWDH);
            this.groupBox_outputs.Controls.Add(this.checkBox_meanWD);
            this.groupBox_outputs.Controls.Add(this.checkBox_hydroperiod);
            this.groupBox_outputs.Location = new Point(234, 6);
            this.groupBox_outputs.Name = "groupBox_outputs";
            this.groupBox_outputs.Size = new Size(235, 202);
            this.groupBox_outputs.TabIndex = 3;
            this.groupBox_outputs.TabStop = false;
            this.groupBox_outputs.Text = "Desired Outputs";
            // 
            // checkBox_meanWL
            // 
            this.checkBox_meanWL.AutoSize = true;
            this.checkBox_meanWL.Location = new Point(6, 42);
            this.checkBox_meanWL.Name = "checkBox_meanWL";
            this.checkBox_meanWL.Size = new Size(106, 17);
            this.checkBox_meanWL.TabIndex = 2;
            this.checkBox_meanWL.Text = "mean water level";
            this.checkBox_meanWL.UseVisualStyleBackColor = true;
            // 
            // textBox_metersAG
            // 
            this.textBox_metersAG.Location = new Point(26, 171);
            this.textBox_metersAG.Name = "textBox_metersAG";
            this.textBox_metersAG.Size = new Size(50, 20);
            this.textBox_metersAG.TabIndex = 7;
            this.textBox_metersAG.Text = "0";
            // 
            // label_metersAG
            // 
            this.label_metersAG.AutoSize = true;
            this.label_metersAG.Location = new Point(81, 174);
            this.label_metersAG.Name = "label_metersAG";
            this.label_metersAG.Size = new Size(139, 13);
            this.label_metersAG.TabIndex = 0;
            this.label_metersAG.Text = "in meters above the ground.";
            // 
            // label_maxNTS
            // 
            this.label_maxNTS.AutoSize = true;
            this.label_maxNTS.Location = new Point(23, 155);
            this.label_maxNTS.Name = "label_maxNTS";
            this.label_maxNTS.Size = new Size(159, 13);
            this.label_maxNTS.TabIndex = 0;
            this.label_maxNTS.Text = "with water level above the level:";
            // 
            // checkBox_maxNTS
            // 
            this.checkBox_maxNTS.AutoSize = true;
            this.checkBox_maxNTS.Location = new Point(6, 135);
            this.checkBox_maxNTS.Name = "checkBox_maxNTS";
            this.checkBox_maxNTS.Size = new Size(230, 17);
            this.checkBox_maxNTS.TabIndex = 6;
            this.checkBox_maxNTS.Text = "maximum number of consecutive time steps";
            this.checkBox_maxNTS.UseVisualStyleBackColor = true;
            // 
            // checkBox_maxWD
            // 
            this.checkBox_maxWD.AutoSize = true;
            this.checkBox_maxWD.Location = new Point(6, 112);
            this.checkBox_maxWD.Name = "checkBox_maxWD";
            this.checkBox_maxWD.Size = new Size(128, 17);
            this.checkBox_maxWD.TabIndex = 5;
            this.checkBox_maxWD.Text = "maximum water depth";
            this.checkBox_maxWD.UseVisualStyleBackColor = true;
            // 
            // checkBox_meanWDH
            // 
            this.checkBox_meanWDH.AutoSize = true;
            this.checkBox_meanWDH.Location = new Point(6, 89);
            this.checkBox_meanWDH.Name = "checkBox_meanWDH";
            this.checkBox_meanWDH.Size = new Size(201, 17);
            this.checkBox_meanWDH.TabIndex = 4;
            this.checkBox_meanWDH.Text = "mean water depth during hydroperiod";
            this.checkBox_meanWDH.UseVisualStyleBackColor = true;
            // 
            // checkBox_meanWD
            // 
            this.checkBox_meanWD.AutoSize = true;
            this.checkBox_meanWD.Location = new Point(6, 66);
            this.checkBox_meanWD.Name = "checkBox_meanWD";
            this.checkBox_meanWD.Size = new Size(111, 17);
            this.checkBox_meanWD.TabIndex = 3;
            this.checkBox_meanWD.Text = "mean water depth";
            this.checkBox_meanWD.UseVisualStyleBackColor = true;
            // 
            // checkBox_hydroperiod
            // 
            this.checkBox_hydroperiod.AutoSize = true;
            this.checkBox_hydroperiod.Checked = true;
            this.checkBox_hydroperiod.CheckState = CheckState.Checked;
            this.checkBox_hydroperiod.Location = new Point(6, 19);
            this.checkBox_hydroperiod.Name = "checkBox_hydroperiod";
            this.checkBox_hydroperiod.Size = new Size(119, 17);
            this.checkBox_hydroperiod.TabIndex = 1;
            this.checkBox_hydroperiod.Text = "hydroperiod fraction";
            this.checkBox_hydroperiod.UseVisualStyleBackColor = true;
            // 
            // button_Execute
            // 
            this.button_Execute.Location = new Point(365, 301);
            this.button_Execute.Name = "button_Execute";
            this.button_Execute.Size = new Size(105, 31);
            this.button_Execute.TabIndex = 6;
            this.button_Execute.Text = "Compute Outputs";
            this.button_Execute.UseVisualStyleBackColor = true;
            this.button_Execute.Click += new EventHandler(this.button_Execute_Click);
            // 
            // groupBox_resultType
            // 
            this.groupBox_resultType.Controls.Add(this.radioButton_DPS);
            this.groupBox_resultType.Controls.Add(this.radioButton_HSZ);
            this.groupBox_resultType.Controls.Add(this.radioButton_SWL);
            this.groupBox_resultType.Controls.Add(this.radioButton_SWD);
            this.groupBox_resultType.Location = new Point(8, 85);
            this.groupBox_resultType.Name = "groupBox_resultType";
            this.groupBox_resultType.Size = new Size(182, 112);
            this.groupBox_resultType.TabIndex = 2;
            this.groupBox_resultType.TabStop = false;
            this.groupBox_resultType.Text = "Type of results to process ";
            // 
            // radioButton_DPS
            // 
            this.radioButton_DPS.AutoSize = true;
            this.radioButton_DPS.Location = new Point(6, 88);
            this.radioButton_DPS.Name = "radioButton_DPS";
            this.radioButton_DPS.Size = new Size(148, 17);
            this.radioButton_DPS.TabIndex = 4;
            this.radioButton_DPS.Text = "Depth to Phreatic Surface";
            this.radioButton_DPS.UseVisualStyleBackColor = true;
            this.radioButton_DPS.CheckedChanged += new EventHandler(this.radioButton_DPS_CheckedChanged);
            // 
            // radioButton_HSZ
            // 
            this.radioButton_HSZ.AutoSize = true;
            this.radioButton_HSZ.Checked = true;
            this.radioButton_HSZ.Location = new Point(6, 65);
            this.radioButton_HSZ.Name = "radioButton_HSZ";
            this.radioButton_HSZ.Size = new Size(131, 17);
            this.radioButton_HSZ.TabIndex = 3;
            this.radioButton_HSZ.TabStop = true;
            this.radioButton_HSZ.Text = "Head of Top SZ Layer";
            this.radioButton_HSZ.UseVisualStyleBackColor = true;
            this.radioButton_HSZ.CheckedChanged += new EventHandler(this.radioButton_HSZ_CheckedChanged);
            // 
            // radioButton_SWL
            // 
            this.radioButton_SWL.AutoSize = true;
            this.radioButton_SWL.Location = new Point(6, 42);
            this.radioButton_SWL.Name = "radioButton_SWL";
            this.radioButton_SWL.Size = new Size(123, 17);
            this.radioButton_SWL.TabIndex = 2;
            this.radioButton_SWL.Text = "Surface Water Level";
            this.radioButton_SWL.UseVisualStyleBackColor = true;
            this.radioButton_SWL.CheckedChanged += new EventHandler(this.radioButton_SWL_CheckedChanged);
            // 
            // radioButton_SWD
            // 
            this.radioButton_SWD.AutoSize = true;
            this.radioButton_SWD.Location = new Point(6, 19);
            this.radioButton_SWD.Name = "radioButton_SWD";
            this.radioButton_SWD.Size = new Size(126, 17);
            this.radioButton_SWD.TabIndex = 1;
            this.radioButton_SWD.Text = "Surface Water Depth";
            this.radioButton_SWD.UseVisualStyleBackColor = true;
            this.radioButton_SWD.CheckedChanged += new EventHandler(this.radioButton_SWD_CheckedChanged);
            // 
            // groupBox_resultsFrom
            // 
            this.groupBox_resultsFrom.Controls.Add(this.radioButton_MIKE21);
            this.groupBox_resultsFrom.Controls.Add(this.radioButton_MIKESHE);
            this.groupBox_resultsFrom.Location = new Point(8, 6);
            this.groupBox_resultsFrom.Name = "groupBox_resultsFrom";
            this.groupBox_resultsFrom.Size = new Size(182, 67);
            this.groupBox_resultsFrom.TabIndex = 1;
            this.groupBox_resultsFrom.TabStop = false;
            this.groupBox_resultsFrom.Text = "Results to process from";
            // 
            // radioButton_MIKE21
            // 
            this.radioButton_MIKE21.AutoSize = true;
            this.radioButton_MIKE21.Location = new Point(6, 42);
            this.radioButton_MIKE21.Name = "radioButton_MIKE21";
            this.radioButton_MIKE21.Size = new Size(101, 17);
            this.radioButton_MIKE21.TabIndex = 2;
            this.radioButton_MIKE21.Text = "MIKE 21 classic";
            this.radioButton_MIKE21.UseVisualStyleBackColor = true;
            this.radioButton_MIKE21.CheckedChanged += new EventHandler(this.radioButton_MIKE21_CheckedChanged);
            // 
            // radioButton_MIKESHE
            // 
            this.radioButton_MIKESHE.AutoSize = true;
            this.radioButton_MIKESHE.Checked = true;
            this.radioButton_MIKESHE.Location = new Point(6, 19);
            this.radioButton_MIKESHE.Name = "radioButton_MIKESHE";
            this.radioButton_MIKESHE.Size = new Size(76, 17);
            this.radioButton_MIKESHE.TabIndex = 1;
            this.radioButton_MIKESHE.TabStop = true;
            this.radioButton_MIKESHE.Text = "MIKE SHE";
            this.radioButton_MIKESHE.UseVisualStyleBackColor = true;
            this.radioButton_MIKESHE.CheckedChanged += new EventHandler(this.radioButton_MIKESHE_CheckedChanged);
            // 
            // tabPage_files
            // 
            this.tabPage_files.Controls.Add(this.groupBox_HIn);
            this.tabPage_files.Controls.Add(this.groupBox_TIn);
            this.tabPage_files.Controls.Add(this.groupBox_RIn);
            this.tabPage_files.Location = new Point(4, 22);
            this.tabPage_files.Name = "tabPage_files";
            this.tabPage_files.Padding = new Padding(3);
            this.tabPage_files.Size = new Size(487, 333);
            this.tabPage_files.TabIndex = 1;
            this.tabPage_files.Tag = "0";
            this.tabPage_files.Text = "Input Files";
            this.tabPage_files.UseVisualStyleBackColor = true;
            // 
            // groupBox_HIn
            // 
            this.groupBox_HIn.Controls.Add(this.comboBox_HPathIn);
            this.groupBox_HIn.Controls.Add(this.comboBox_HItems);
            this.groupBox_HIn.Controls.Add(this.label_HItems);
            this.groupBox_HIn.Controls.Add(this.label_HPathIn);
            this.groupBox_HIn.Controls.Add(this.textBox_HNameIn);
            this.groupBox_HIn.Controls.Add(this.button_HFileIn);
            this.groupBox_HIn.Controls.Add(this.label_HNameIn);
            this.groupBox_HIn.Location = new Point(6, 222);
            this.groupBox_HIn.Name = "groupBox_HIn";
            this.groupBox_HIn.Size = new Size(473, 102);
            this.groupBox_HIn.TabIndex = 3;
            this.groupBox_HIn.TabStop = false;
            this.groupBox_HIn.Text = "Higher-Resolution Topography dfs2 File";
            // 
            // comboBox_HPathIn
            // 
            this.comboBox_HPathIn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_HPathIn.FormattingEnabled = true;
            this.comboBox_HPathIn.Location = new Point(68, 45);
            this.comboBox_HPathIn.MaxDropDownItems = 4;
            this.comboBox_HPathIn.Name = "comboBox_HPathIn";
            this.comboBox_HPathIn.Size = new Size(393, 21);
            this.comboBox_HPathIn.TabIndex = 30;
            this.comboBox_HPathIn.SelectedIndexChanged += new EventHandler(this.comboBox_HPathIn_SelectedIndexChanged);
            // 
            // comboBox_HItems
            // 
            this.comboBox_HItems.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_HItems.FormattingEnabled = true;
            this.comboBox_HItems.Location = new Point(68, 70);
            this.comboBox_HItems.MaxDropDownItems = 4;
            this.comboBox_HItems.Name = "comboBox_HItems";
            this.comboBox_HItems.Size = new Size(350, 21);
            this.comboBox_HItems.TabIndex = 31;
            // 
            // label_HItems
            // 
            this.label_HItems.AutoSize = true;
            this.label_HItems.Location = new Point(8, 75);
            this.label_HItems.Name = "label_HItems";
            this.label_HItems.Size = new Size(30, 13);
            this.label_HItems.TabIndex = 0;
            this.label_HItems.Text = "Item:";
            // 
            // label_HPathIn
            // 
            this.label_HPathIn.AutoSize = true;
            this.label_HPathIn.Location = new Point(8, 50);
            this.label_HPathIn.Name = "label_HPathIn";
            this.label_HPathIn.Size = new Size(32, 13);
            this.label_HPathIn.TabIndex = 0;
            this.label_HPathIn.Text = "Path:";
            // 
            // textBox_HNameIn
            // 
            this.textBox_HNameIn.Location = new Point(68, 21);
            this.textBox_HNameIn.Name = "textBox_HNameIn";
            this.textBox_HNameIn.ReadOnly = true;
            this.textBox_HNameIn.Size = new Size(350, 20);
            this.textBox_HNameIn.TabIndex = 28;
            // 
            // button_HFileIn
            // 
            this.button_HFileIn.Location = new Point(424, 20);
            this.button_HFileIn.Name = "button_HFileIn";
            this.button_HFileIn.Size = new Size(37, 22);
            this.button_HFileIn.TabIndex = 29;
            this.button_HFileIn.Text = "...";
            this.button_HFileIn.UseVisualStyleBackColor = true;
            this.button_HFileIn.Click += new EventHandler(this.button_HFileIn_Click);
            // 
            // label_HNameIn
            // 
            this.label_HNameIn.AutoSize = true;
            this.label_HNameIn.Location = new Point(8, 25);
            this.label_HNameIn.Name = "label_HNameIn";
            this.label_HNameIn.Size = new Size(57, 13);
            this.label_HNameIn.TabIndex = 0;
            this.label_HNameIn.Text = "File Name:";
            // 
            // groupBox_TIn
            // 
            this.groupBox_TIn.Controls.Add(this.comboBox_TPathIn);
            this.groupBox_TIn.Controls.Add(this.comboBox_TItems);
            this.groupBox_TIn.Controls.Add(this.label_TItems);
            this.groupBox_TIn.Controls.Add(this.label_TPathIn);
            this.groupBox_TIn.Controls.Add(this.textBox_TNameIn);
            this.groupBox_TIn.Controls.Add(this.button_TFileIn);
            this.groupBox_TIn.Controls.Add(this.label_TNameIn);
            this.groupBox_TIn.Location = new Point(6, 114);
            this.groupBox_TIn.Name = "groupBox_TIn";
            this.groupBox_TIn.Size = new Size(473, 102);
            this.groupBox_TIn.TabIndex = 2;
            this.groupBox_TIn.TabStop = false;
            this.groupBox_TIn.Text = "Model Topography dfs2 File";
            // 
            // comboBox_TPathIn
            // 
            this.comboBox_TPathIn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_TPathIn.FormattingEnabled = true;
            this.comboBox_TPathIn.Location = new Point(68, 45);
            this.comboBox_TPathIn.MaxDropDownItems = 4;
            this.comboBox_TPathIn.Name = "comboBox_TPathIn";
            this.comboBox_TPathIn.Size = new Size(393, 21);
            this.comboBox_TPathIn.TabIndex = 26;
            this.comboBox_TPathIn.SelectedIndexChanged += new EventHandler(this.comboBox_TPathIn_SelectedIndexChanged);
            // 
            // comboBox_TItems
            // 
            this.comboBox_TItems.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_TItems.FormattingEnabled = true;
            this.comboBox_TItems.Location = new Point(68, 70);
            this.comboBox_TItems.MaxDropDownItems = 4;
            this.comboBox_TItems.Name = "comboBox_TItems";
            this.comboBox_TItems.Size = new Size(350, 21);
            this.comboBox_TItems.TabIndex = 27;
            // 
            // label_TItems
            // 
            this.label_TItems.AutoSize = true;
            this.label_TItems.Location = new Point(8, 75);
            this.label_TItems.Name = "label_TItems";
            this.label_TItems.Size = new Size(30, 13);
            this.label_TItems.TabIndex = 43;
            this.label_TItems.Text = "Item:";
            // 
            // label_TPathIn
            // 
            this.label_TPathIn.AutoSize = true;
            this.label_TPathIn.Location = new Point(8, 50);
            this.label_TPathIn.Name = "label_TPathIn";
            this.label_TPathIn.Size = new Size(32, 13);
            this.label_TPathIn.TabIndex = 0;
            this.label_TPathIn.Text = "Path:";
            // 
            // textBox_TNameIn
            // 
            this.textBox_TNameIn.Location = new Point(68, 21);
            this.textBox_TNameIn.Name = "textBox_TNameIn";
            this.textBox_TNameIn.ReadOnly = true;
            this.textBox_TNameIn.Size = new Size(350, 20);
            this.textBox_TNameIn.TabIndex = 24;
            // 
            // button_TFileIn
            // 
            this.button_TFileIn.Location = new Point(424, 20);
            this.button_TFileIn.Name = "button_TFileIn";
            this.button_TFileIn.Size = new Size(37, 22);
            this.button_TFileIn.TabIndex = 25;
            this.button_TFileIn.Text = "...";
            this.button_TFileIn.UseVisualStyleBackColor = true;
            this.button_TFileIn.Click += new EventHandler(this.button_TFileIn_Click);
            // 
            // label_TNameIn
            // 
            this.label_TNameIn.AutoSize = true;
            this.label_TNameIn.Location = new Point(8, 25);
            this.label_TNameIn.Name = "label_TNameIn";
            this.label_TNameIn.Size = new Size(57, 13);
            this.label_TNameIn.TabIndex = 0;
            this.label_TNameIn.Text = "File Name:";
            // 
            // groupBox_RIn
            // 
            this.groupBox_RIn.Controls.Add(this.comboBox_RPathIn);
            this.groupBox_RIn.Controls.Add(this.comboBox_RItems);
            this.groupBox_RIn.Controls.Add(this.label_RItems);
            this.groupBox_RIn.Controls.Add(this.label_RPathIn);
            this.groupBox_RIn.Controls.Add(this.textBox_RNameIn);
            this.groupBox_RIn.Controls.Add(this.button_RFileIn);
            this.groupBox_RIn.Controls.Add(this.label_RNameIn);
            this.groupBox_RIn.Location = new Point(6, 6);
            this.groupBox_RIn.Name = "groupBox_RIn";
            this.groupBox_RIn.Size = new Size(473, 102);
            this.groupBox_RIn.TabIndex = 1;
            this.groupBox_RIn.TabStop = false;
            this.groupBox_RIn.Text = "Model Results dfs2 File";
            // 
            // comboBox_RPathIn
            // 
            this.comboBox_RPathIn.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_RPathIn.FormattingEnabled = true;
            this.comboBox_RPathIn.Location = new Point(68, 45);
            this.comboBox_RPathIn.MaxDropDownItems = 4;
            this.comboBox_RPathIn.Name = "comboBox_RPathIn";
            this.comboBox_RPathIn.Size = new Size(393, 21);
            this.comboBox_RPathIn.TabIndex = 22;
            this.comboBox_RPathIn.SelectedIndexChanged += new EventHandler(this.comboBox_RPathIn_SelectedIndexChanged);
            // 
            // comboBox_RItems
            // 
            this.comboBox_RItems.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBox_RItems.FormattingEnabled = true;
            this.comboBox_RItems.Location = new Point(68, 70);
            this.comboBox_RItems.MaxDropDownItems = 4;
            this.comboBox_RItems.Name = "comboBox_RItems";
            this.comboBox_RItems.Size = new Size(350, 21);
            this.comboBox_RItems.TabIndex = 23;
            // 
            // label_RItems
            // 
            this.label_RItems.AutoSize = true;
            this.label_RItems.Location = new Point(8, 74);
            this.label_RItems.Name = "label_RItems";
            this.label_RItems.Size = new Size(30, 13);
            this.label_RItems.TabIndex = 0;
            this.label_RItems.Text = "Item:";
            // 
            // label_RPathIn
            // 
            this.label_RPathIn.AutoSize = true;
            this.label_RPathIn.Location = new Point(8, 50);
            this.label_RPathIn.Name = "label_RPathIn";
            this.label_RPathIn.Size = new Size(32, 13);
            this.label_RPathIn.TabIndex = 0;
            this.label_RPathIn.Text = "Path:";
            // 
            // textBox_RNameIn
            // 
            this.textBox_RNameIn.Location = new Point(68, 21);
            this.textBox_RNameIn.Name = "textBox_RNameIn";
            this.textBox_RNameIn.ReadOnly = true;
            this.textBox_RNameIn.Size = new Size(350, 20);
            this.textBox_RNameIn.TabIndex = 20;
            // 
            // button_RFileIn
            // 
            this.button_RFileIn.Location = new Point(424, 20);
            this.button_RFileIn.Name = "button_RFileIn";
            this.button_RFileIn.Size = new Size(37, 22);
            this.button_RFileIn.TabIndex = 21;
            this.button_RFileIn.Text = "...";
            this.button_RFileIn.UseVisualStyleBackColor = true;
            this.button_RFileIn.Click += new EventHandler(this.button_RFileIn_Click);
            // 
            // label_RNameIn
            // 
            this.label_RNameIn.AutoSize = true;
            this.label_RNameIn.Location = new Point(8, 25);
            this.label_RNameIn.Name = "label_RNameIn";
            this.label_RNameIn.Size = new Size(57, 13);
            this.label_RNameIn.TabIndex = 0;
            this.label_RNameIn.Text = "File Name:";
            // 
            // openFileDialog_RFileIn
            // 
            this.openFileDialog_RFileIn.DefaultExt = "*.dfs2";
            this.openFileDialog_RFileIn.FileName = "*.dfs2";
            this.openFileDialog_RFileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            this.openFileDialog_RFileIn.Title = "Result dfs2 file to process";
            // 
            // openFileDialog_TFileIn
            // 
            this.openFileDialog_TFileIn.DefaultExt = "*.dfs2";
            this.openFileDialog_TFileIn.FileName = "*.dfs2";
            this.openFileDialog_TFileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            this.openFileDialog_TFileIn.Title = "Model topography dfs2 file";
            // 
            // openFileDialog_HFileIn
            // 
            this.openFileDialog_HFileIn.DefaultExt = "*.dfs2";
            this.openFileDialog_HFileIn.FileName = "*.dfs2";
            this.openFileDialog_HFileIn.Filter = "dfs2 files|*.dfs2|All files|*.*";
            this.openFileDialog_HFileIn.Title = "High-resolution topography dfs2 file";
            // 
            // FormHydropFromMicrotopo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(517, 411);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new Size(533, 450);
            this.MinimumSize = new Size(533, 450);
            this.Name = "FormHydropFromMicrotopo";
            this.Text = "Computing hydroperiod and mean water depth from microtopography ";
            this.FormClosing += new FormClosingEventHandler(this.FormHydropFromMicrotopo_FormClosing);
            this.KeyDown += new KeyEventHandler(this.FormHydropFromMicrotopo_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage_options.ResumeLayout(false);
            this.groupBox_Season.ResumeLayout(false);
            this.groupBox_Season.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SEmo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SEdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SSdd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_SSmo)).EndInit();
            this.groupBox_date.ResumeLayout(false);
            this.groupBox_date.PerformLayout();
            this.groupBox_outputs.ResumeLayout(false);
            this.groupBox_outputs.PerformLayout();
            this.groupBox_resultType.ResumeLayout(false);
            this.groupBox_resultType.PerformLayout();
            this.groupBox_resultsFrom.ResumeLayout(false);
            this.groupBox_resultsFrom.PerformLayout();
            this.tabPage_files.ResumeLayout(false);
            this.groupBox_HIn.ResumeLayout(false);
            this.groupBox_HIn.PerformLayout();
            this.groupBox_TIn.ResumeLayout(false);
            this.groupBox_TIn.PerformLayout();
            this.groupBox_RIn.ResumeLayout(false);
            this.groupBox_RIn.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
