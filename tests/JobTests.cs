/*
 * Drives the hydroperiod form end to end: each test writes small dfs files into a Harness
 * directory, then sets the form's radio buttons, check boxes and file choices through the Harness.
 * It runs the job and reads back either the written output or the messages the form raised.
 * Expected numbers are traced by hand from the written inputs, so changing an input value means
 * deriving the matching expected value again. LicenceService.Confirm returns false for every code,
 * so every run here is a trial run, and one test checks its 50x50 cut. Program.Main is also
 * reached by reflection to cover the batch path.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DHI.Generic.MikeZero.DFS;
using EvnoMex;
using Xunit;

namespace Hydroperiod.Tests
{
    /// <summary>
    /// The form's jobs, worked through its own controls on small files. Coarse results lie on a
    /// 2x2 grid of 30 m cells, fine topographies on 10 m cells over the same area.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// Value expected in every masked or unsaved output cell.
        /// </summary>
        private const float NoData = 1e-35f;
        /// <summary>
        /// Depth at each of four time steps, indexed by the step t. It is written as is for depth
        /// results, or on top of 10 m for level results.
        /// </summary>
        private static readonly float[] Depths = { 1f, 2f, 0.5f, 2f };

        /// <summary>
        /// Writes a preprocessed file on the coarse 2x2 grid whose surface topography is 10 m in
        /// every cell. Tests that pick only a result rely on the form opening this file as the
        /// model topography.
        /// </summary>
        private static void WriteModelTopography(Harness h)
        {
            h.Write("r_PreProcessed.dfs2", 2, 2, 15, 30, new[] { "Surface topography;Elevation;m" }, (t, z, i, j) => 10f);
        }

        [Theory]
        [InlineData("radioButton_MIKESHE", "radioButton_SWD", "r_overland.dfs2", false)]
        [InlineData("radioButton_MIKESHE", "radioButton_SWL", "r_overland.dfs2", true)]
        [InlineData("radioButton_MIKESHE", "radioButton_HSZ", "r_3DSZ.dfs3", true)]
        [InlineData("radioButton_MIKESHE", "radioButton_DPS", "r_2DSZ.dfs2", false)]
        [InlineData("radioButton_MIKE21", "radioButton_SWD", "r.dfs2", false)]
        [InlineData("radioButton_MIKE21", "radioButton_SWL", "r.dfs2", true)]
        public void EachResultTypeGivesTheSixOutputs(String model, String type, String result, bool okLevel)
        {
            using (Harness h = new Harness())
            {
                // Depths over a model ground of 10 m, as depths or as levels; a dfs3 holds them in
                // its top layer only.
                int nZ = result.EndsWith(".dfs3") ? 2 : 1;
                // For a dfs3 every layer below the top gets -99, so only the top layer can yield
                // the expected depths. Level results add 10, so depth is the level minus the 10 m
                // ground.
                h.Write(result, 2, 2, 15, 30, new[] { "result;Elevation;m" }, (t, z, i, j) => z < nZ - 1 ? -99f : (okLevel ? 10f : 0f) + Depths[t], 4, nZ);
                WriteModelTopography(h);
                // Each fine cell's depth is the step's uniform level minus its own ground. For
                // example, cell 1 at 11.5 m is wet only at the second and fourth steps (0.5 m
                // each), giving a hydroperiod of 2/4 = 0.5, a mean depth of 1/4 = 0.25, a mean
                // while wet of 0.5 and a longest run of 1.
                float[] fineRow = { 10f, 11.5f, 12.5f, 12f, 10f, 10f };
                h.Write("fine.dfs2", 6, 6, 5, 10, new[] { "fine topography;Elevation;m" }, (t, z, i, j) => i == 0 ? fineRow[j] : 10f);

                h.Check(model, type);
                h.Choose("H", "fine.dfs2");
                // Only this combination gets its model topography chosen by hand here; the other
                // cases leave it to the form.
                if (model == "radioButton_MIKE21" && type == "radioButton_SWD") h.Choose("T", "r_PreProcessed.dfs2");
                h.Choose("R", result);
                // Five outputs are ticked while six items are asserted below, the first being the
                // hydroperiod.
                h.Check("checkBox_meanWL", "checkBox_meanWD", "checkBox_meanWDH", "checkBox_maxWD", "checkBox_maxNTS");
                h.Execute();

                // Levels 11, 12, 10.5, 12 over the first four cells of row 0.
                float[][] expected =
                {
                    new[] { 1f, 0.5f, 0f, 0f },                     // hydroperiod: a depth of 0 is dry
                    new[] { 11.375f, 11.375f, 11.375f, 11.375f },   // mean level
                    new[] { 1.375f, 0.25f, 0f, 0f },                // mean depth
                    new[] { 1.375f, 0.5f, 0f, 0f },                 // mean depth while wet
                    new[] { 2f, 0.5f, 0f, 0f },                     // maximum depth
                    new[] { 4f, 1f, 0f, 0f },                       // longest run above 0 m: a dry step resets it
                };
                // The output name drops the five-character extension (.dfs2 or .dfs3) and adds
                // _hydroperiod.dfs2, so r_3DSZ.dfs3 gives r_3DSZ_hydroperiod.dfs2.
                DfsFile output = h.Output(result.Substring(0, result.Length - 5) + "_hydroperiod.dfs2");
                Assert.Equal(6, output.ItemNames.Count);
                for (int n = 0; n < 6; n++)
                {
                    // Indices 0 to 3 are the first four cells of row 0, since the flat index is
                    // row times 6 plus column; values are compared to 4 decimal places.
                    for (int j = 0; j < 4; j++) Assert.Equal(expected[n][j], output.ReadItemTimeStep(n, 0)[j], 4);
                }
                // No message is expected, so any warning, such as an assumed unit, fails the case.
                Assert.Empty(h.Messages);
            }
        }

        [Fact]
        public void OpeningAFileChoosesItemsDatesAndTheMatchingFiles()
        {
            using (Harness h = new Harness())
            {
                // The file has three steps, with the depth item second.
                h.Write("r_overland.dfs2", 2, 2, 15, 30, new[] { "overland water elevation;Elevation;m", "depth of overland water;Water Depth;m" }, (t, z, i, j) => 1f, 3);
                h.Write("r_PreProcessed.dfs2", 2, 2, 15, 30, new[] { "Land use;Grid Codes;Integer", "Surface topography;Elevation;m", "Bedrock;Elevation;m" }, (t, z, i, j) => 10f);

                // A preprocessed file chosen as fine topography opens the matching result and model
                // topography, with the best items and the result's dates.
                h.Check("radioButton_SWD");
                h.Choose("H", "r_PreProcessed.dfs2");
                Assert.Equal("r_overland.dfs2", h.Get<TextBox>("textBox_RNameIn").Text);
                Assert.Equal(1, h.Get<ComboBox>("comboBox_RItems").SelectedIndex);
                // Three time steps give three end dates, and the last one is selected.
                Assert.Equal(3, h.Get<ComboBox>("comboBox_eDate").Items.Count);
                Assert.Equal(2, h.Get<ComboBox>("comboBox_eDate").SelectedIndex);
                Assert.Equal("r_PreProcessed.dfs2", h.Get<TextBox>("textBox_TNameIn").Text);
                // Index 1 is Surface topography, skipping the land-use grid codes at index 0.
                Assert.Equal(1, h.Get<ComboBox>("comboBox_TItems").SelectedIndex);
                // Two items match the fine topography equally: the first is taken.
                Assert.Equal(1, h.Get<ComboBox>("comboBox_HItems").SelectedIndex);

                // Chosen as model topography, it opens the matching result too.
                h.Check("radioButton_SWL");
                h.Choose("T", "r_PreProcessed.dfs2");
                Assert.Equal("r_overland.dfs2", h.Get<TextBox>("textBox_RNameIn").Text);
                // Under water level, index 0, the elevation item, is picked instead of the depth.
                Assert.Equal(0, h.Get<ComboBox>("comboBox_RItems").SelectedIndex);

                // For depth to the phreatic surface, either choice opens the 2D saturated-zone result.
                h.Write("r_2DSZ.dfs2", 2, 2, 15, 30, new[] { "depth;Elevation;m" }, (t, z, i, j) => 1f);
                h.Check("radioButton_DPS");
                h.Choose("T", "r_PreProcessed.dfs2");
                Assert.Equal("r_2DSZ.dfs2", h.Get<TextBox>("textBox_RNameIn").Text);
                h.Check("radioButton_SWD", "radioButton_DPS");
                h.Choose("H", "r_PreProcessed.dfs2");
                Assert.Equal("r_2DSZ.dfs2", h.Get<TextBox>("textBox_RNameIn").Text);

                // A result opens its model topography.
                h.Check("radioButton_MIKE21", "radioButton_MIKESHE", "radioButton_SWD");
                // The model is switched to MIKE 21 and back to MIKE SHE before the result is
                // chosen.
                h.Choose("R", "r_overland.dfs2");
                Assert.Equal("r_PreProcessed.dfs2", h.Get<TextBox>("textBox_TNameIn").Text);
                Assert.Empty(h.Messages);
            }
        }

        [Theory]
        [InlineData(1, 3, -1, 13f)]          // steps 2 to 4 of Feb 26 to Mar 2, 2001
        [InlineData(0, 4, 0, 13.5f)]         // inside Feb 29 (Feb 28 in 2001) to Mar 1, end day included
        [InlineData(0, 4, 1, 12.666667f)]    // outside that season
        public void DatesAndSeasonLimitTheStepsCounted(int start, int end, int season, float meanLevel)
        {
            using (Harness h = new Harness())
            {
                // Writes five daily steps from 26 Feb 2001 with depth t + 1, that is 1 to 5 m,
                // over the 10 m model ground. The mean level read below is 10 plus the mean of the
                // counted depths: steps 1 to 3 give (2 + 3 + 4) / 3 + 10 = 13.
                h.Write("r_overland.dfs2", 2, 2, 15, 30, new[] { "depth;Water Depth;m" }, (t, z, i, j) => t + 1f, 5, 1, new DateTime(2001, 2, 26));
                WriteModelTopography(h);
                h.Check("radioButton_SWD", "checkBox_meanWL");
                h.Choose("R", "r_overland.dfs2");
                h.Get<ComboBox>("comboBox_sDate").SelectedIndex = start;
                h.Get<ComboBox>("comboBox_eDate").SelectedIndex = end;
                // A season of -1 leaves the season box unticked. Index 0 counts the steps inside
                // the window and index 1 those outside it.
                if (season >= 0)
                {
                    h.Check("checkBox_Season");
                    h.Get<ComboBox>("comboBox_Season").SelectedIndex = season;
                    // Inside the window lie Feb 28 and Mar 1, depths 3 and 4, mean 13.5. Outside
                    // lie depths 1, 2 and 5, mean 8/3 + 10 = 12.666667.
                    h.Get<NumericUpDown>("numericUpDown_SSmo").Value = 2;
                    h.Get<NumericUpDown>("numericUpDown_SSdd").Value = 29;
                    h.Get<NumericUpDown>("numericUpDown_SEmo").Value = 3;
                    h.Get<NumericUpDown>("numericUpDown_SEdd").Value = 1;
                }
                h.Execute();
                // Item 1 is the mean level. Only cell 0 is read, since every cell holds the same
                // depths.
                Assert.Equal(meanLevel, h.Output("r_overland_hydroperiod.dfs2").ReadItemTimeStep(1, 0)[0], 4);
            }
        }

        [Fact]
        public void ChecksRefuseMissingFilesBadLevelsAndOtherGrids()
        {
            using (Harness h = new Harness())
            {
                h.Write("r_overland.dfs2", 2, 2, 15, 30, new[] { "depth;Water Depth;m" }, (t, z, i, j) => 1f);
                WriteModelTopography(h);
                h.Write("fine.dfs2", 6, 6, 5, 10, new[] { "fine topography;Elevation;m" }, (t, z, i, j) => 10f);
                // Nothing is chosen yet, so the first message lists the missing inputs. It names
                // <root>_3DSZ.dfs3 and the fine topography but not the preprocessed file.
                h.Execute();
                Assert.Contains("following files", h.Messages[0]);
                Assert.Contains("<root>_3DSZ.dfs3", h.Messages[0]);
                Assert.Contains("Higher-Resolution", h.Messages[0]);
                Assert.DoesNotContain("Preprocessed", h.Messages[0]);

                h.Check("radioButton_SWD", "checkBox_maxNTS");
                h.Choose("R", "r_overland.dfs2");
                // A non-numeric metres value must be refused with its own message, at index 1.
                h.Get<TextBox>("textBox_metersAG").Text = "abc";
                h.Execute();
                Assert.Contains("'abc' is not a valid value", h.Messages[1]);

                h.Get<TextBox>("textBox_metersAG").Text = "0";
                // Picking the 6x6 fine file as model topography against the 2x2 result must be
                // refused as a grid mismatch.
                h.Choose("T", "fine.dfs2");
                h.Execute();
                Assert.Contains("r_overland.dfs2 and fine.dfs2 do not match", h.Messages[2]);
                // Each refused run adds exactly one message, and none of them writes the output
                // file.
                Assert.Equal(3, h.Messages.Count);
                Assert.False(File.Exists(Path.Combine(h.Dir, "r_overland_hydroperiod.dfs2")));
            }
        }

        [Fact]
        public void TopographyInFeetIsConvertedAndOtherUnitsAreTakenAsMetres()
        {
            using (Harness h = new Harness())
            {
                h.Write("r.dfs2", 2, 2, 15, 30, new[] { "H Water Depth;Water Depth;ft" }, (t, z, i, j) => 1f);
                h.Write("bathymetry.dfs2", 2, 2, 15, 30, new[] { "bathymetry;Bathymetry;ft" }, (t, z, i, j) => 10f);
                h.Write("fine.dfs2", 6, 6, 5, 10, new[] { "bathymetry;Bathymetry;mm" }, (t, z, i, j) => 3f);
                h.Check("radioButton_MIKE21", "checkBox_meanWL", "checkBox_meanWD");
                h.Choose("H", "fine.dfs2");
                h.Choose("T", "bathymetry.dfs2");
                h.Choose("R", "r.dfs2");
                // Only the model topography's feet are converted (times 0.3048). The other two
                // units are kept as numbers and reported in the first message.
                h.Execute();
                Assert.Contains("In r.dfs2, unit ft assumed as m", h.Messages[0]);
                Assert.Contains("In bathymetry.dfs2, conversion from ft to m", h.Messages[0]);
                Assert.Contains("In fine.dfs2, unit mm assumed as m", h.Messages[0]);
                // Level 1 + 10 ft = 4.048 m over a ground of 3 (taken as m).
                DfsFile output = h.Output("r_hydroperiod.dfs2");
                Assert.Equal(4.048f, output.ReadItemTimeStep(1, 0)[0], 4);
                // The mean depth is 4.048 minus the fine ground of 3, which gives 1.048.
                Assert.Equal(1.048f, output.ReadItemTimeStep(2, 0)[0], 4);
            }
        }

        [Fact]
        public void EscapeStopsARun()
        {
            using (Harness h = new Harness())
            {
                // 3000 steps keep the run going long enough for the escape to land during it.
                h.Write("r_overland.dfs2", 2, 2, 15, 30, new[] { "depth;Water Depth;m" }, (t, z, i, j) => 1f, 3000);
                WriteModelTopography(h);
                h.Check("radioButton_SWD");
                h.Choose("R", "r_overland.dfs2");
                h.EscapeDuringRun = true;
                h.Execute();
                Assert.Equal("Process aborted by user...", h.Get<ToolStripStatusLabel>("toolStripStatusLabel1").Text);
                Assert.True(h.Get<TabControl>("tabControl1").Enabled);
                // The stopped run leaves an output that cannot be read, so Output throws
                // InvalidDataException.
                Assert.Throws<InvalidDataException>(() => h.Output("r_overland_hydroperiod.dfs2"));
            }
        }

        [Fact]
        public void BatchModeWritesTheSixOutputsAndTheLog()
        {
            using (Harness h = new Harness())
            {
                // Head is 11 m over the 10 m ground in both layers for 2 steps, so every step
                // counts and the longest run is 2.
                h.Write("r_3DSZ.dfs3", 2, 2, 15, 30, new[] { "head elevation in saturated zone;Elevation;m" }, (t, z, i, j) => 11f, 2, 2);
                WriteModelTopography(h);
                // Main is non-public and static, so it is found by reflection through the form's
                // assembly and called with the result path as its only argument.
                MethodInfo main = typeof(FormHydropFromMicrotopo).Assembly.GetType("EvnoMex.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                main.Invoke(null, new object[] { new[] { Path.Combine(h.Dir, "r_3DSZ.dfs3") } });

                DfsFile output = h.Output("r_3DSZ_hydroperiod.dfs2");
                Assert.Equal(6, output.ItemNames.Count);
                Assert.Equal("maximum number of consecutive time steps above -0.15 m", output.ItemNames[5]);
                Assert.Equal(2f, output.ReadItemTimeStep(5, 0)[0]);
                // The batch run also writes r_3DSZ.log beside the result, recording the 2 steps
                // counted.
                Assert.Contains("Number of time steps to consider = 2", File.ReadAllText(Path.Combine(h.Dir, "r_3DSZ.log")));
                Assert.Empty(h.Messages);
            }
        }

        [Fact]
        public void TrialSavesOnlyTheFirstRowsAndColumns()
        {
            using (Harness h = new Harness())
            {
                // The 51x51 grids exceed the 50x50 trial cut by one row and one column.
                h.Write("r_overland.dfs2", 51, 51, 5, 10, new[] { "depth;Water Depth;m" }, (t, z, i, j) => 1f);
                h.Write("r_PreProcessed.dfs2", 51, 51, 5, 10, new[] { "Surface topography;Elevation;m" }, (t, z, i, j) => 10f);
                h.Check("radioButton_SWD");
                h.Choose("R", "r_overland.dfs2");
                h.Execute();
                Assert.Equal(new[] { "Trial version notification: Only the first 50x50 values were saved." }, h.Messages);
                float[] hydroperiod = h.Output("r_overland_hydroperiod.dfs2").ReadItemTimeStep(0, 0);
                // The flat index is row times 51 plus column. 49*51+49 is row 49, column 49, the
                // last saved cell; 50 is row 0, column 50, and 50*51 is row 50, column 0, both cut
                // off.
                Assert.Equal(1f, hydroperiod[49 * 51 + 49]);
                Assert.Equal(NoData, hydroperiod[50]);
                Assert.Equal(NoData, hydroperiod[50 * 51]);
            }
        }

        [Fact]
        public void AboutShowsTheToolItsMacAddressAndTheTrial()
        {
            using (Harness h = new Harness())
            {
                // Clicking the licence menu item shows the details as a message, which the harness
                // records.
                h.Get<ToolStripMenuItem>("licenseToolStripMenuItem").PerformClick();
                Assert.Contains("Tool: Hydroperiod_from_Microtopography", h.Messages[0]);
                // The expected MAC address is read from a new Registration built here with "x", so
                // the check does not depend on a fixed address.
                Assert.Contains("MAC address: " + new Registration("x").MacAddress, h.Messages[0]);
                Assert.Contains("trial", h.Messages[0]);
            }
        }
    }
}
