using DHI.Generic.MikeZero.DFS;
using EvnoMex;
using Xunit;

namespace Hydroperiod.Tests
{
    public class RuleTests
    {
        private const float NoData = 1e-35f;

        [Fact]
        public void NoDataStepsDiluteMeansAndNeitherEndNorExtendARun()
        {
            using (Harness h = new Harness())
            {
                // MIKE SHE levels over a ground of 10 m, dry at step 3: dry coarse cells are masked.
                float[] levels = { 11f, 12f, 10f, 12f };
                h.Write("r_overland.dfs2", 2, 2, 15, 30, new[] { "overland water elevation;Elevation;m" }, (t, z, i, j) => levels[t], 4);
                h.Write("r_PreProcessed.dfs2", 2, 2, 15, 30, new[] { "Surface topography;Elevation;m" }, (t, z, i, j) => 10f);
                // Cell (0, 1) has no ground level; column 6 lies outside the coarse grid.
                h.Write("fine.dfs2", 7, 6, 5, 10, new[] { "fine topography;Elevation;m" }, (t, z, i, j) => i == 0 && j == 1 ? NoData : 10f);
                h.Check("radioButton_SWL", "checkBox_meanWL", "checkBox_meanWDH", "checkBox_maxNTS");
                h.Choose("H", "fine.dfs2");
                h.Choose("R", "r_overland.dfs2");
                h.Execute();

                DfsFile output = h.Output("r_overland_hydroperiod.dfs2");
                Assert.Equal(0.75f, output.ReadItemTimeStep(0, 0)[0], 4);      // 3 wet steps of 4, not of 3
                Assert.Equal(11.25f, output.ReadItemTimeStep(1, 0)[0], 4);     // (1 + 2 + 2) / 4 + 10
                Assert.Equal(5f / 3f, output.ReadItemTimeStep(2, 0)[0], 4);    // over the wet steps
                Assert.Equal(3f, output.ReadItemTimeStep(3, 0)[0]);            // the masked step keeps the run
                for (int n = 0; n < 4; n++)
                {
                    Assert.Equal(NoData, output.ReadItemTimeStep(n, 0)[1]);
                    Assert.Equal(NoData, output.ReadItemTimeStep(n, 0)[6]);
                }
            }
        }

        [Fact]
        public void BilinearLeavesOutNoDataNeighboursAndMasksNoDataOrOutsideCells()
        {
            DFS2_2016r coarse = new DFS2_2016r();
            coarse.nX = 2;
            coarse.nY = 2;
            coarse.dX = 10;
            coarse.dY = 10;
            coarse.Values = new float[,] { { 0f, 10f }, { 20f, NoData } };
            DFS2_2016r fine = new DFS2_2016r();
            fine.nX = 4;
            fine.nY = 2;
            fine.X0 = -7.5;
            fine.Y0 = 2.5;
            fine.dX = 5;
            fine.dY = 5;

            fine.Bilinear(coarse);
            Assert.Equal(NoData, fine.Values[0, 0]);        // outside the coarse grid
            Assert.Equal(5f, fine.Values[0, 1], 4);         // neighbours outside left out
            Assert.Equal(6f, fine.Values[0, 2], 4);         // (0.1875 * 10 + 0.1875 * 20) / 0.9375
            Assert.Equal(NoData, fine.Values[1, 3]);        // in a coarse cell with NoData
        }
    }
}
