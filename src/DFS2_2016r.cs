using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DHI.Generic.MikeZero;
using DHI.Generic.MikeZero.DFS;

namespace EvnoMex
{
    /// <summary>
    /// A dfs2 file: its header, items and times, and one grid of values at a time (item kI, time
    /// step kT). Cell (i, j) has its centre at (X0 + j*dX, Y0 + i*dY).
    /// </summary>
    public class DFS2_2016r
    {
        public String FileName;
        public String FilePath;
        public bool OkHeader;
        public bool OkValues;
        public int dataType;
        public int nX, nY;
        public double X0, Y0, dX, dY;
        public int nT;
        public DateTime[] T;
        public double dT;
        public int nI;
        public String[] NameI;
        public eumQuantity[] QuantityI;
        public String[] ListI;
        public int nIs;
        public String[] NameIs;
        public eumQuantity[] QuantityIs;
        public String[] ListIs;
        public int kI, kT;
        public float[,] Values;
        public float NoDataValue = 1e-35f;
        public float Vmin, Vmax;
        public int nNoData;
        public Bitmap Preview;
        public String ProjName;
        public double Longitude, Latitude, Orientation;
        // Map-projection details that an output copies from its topography. This version does no
        // projection math: the grid coordinates are the map coordinates.
        public double Easting, Northing, Rotation, Southing;
        public Object MzCart;
        public Dfs2Builder Builder;
        public Dfs2File Dfs2File;

        protected DfsFile _reader;

        /// <summary>
        /// Opens FilePath\FileName and reads its header; the file stays open for ReadMatrix.
        /// okShowErrors tells the user why a file can't be read. The second flag is not used by
        /// this version; the form always passes false.
        /// </summary>
        public void ReadHeader(bool okShowErrors, bool okUnused)
        {
            Close();
            OkHeader = false;
            try
            {
                DfsFile file = DfsFile.Open(Path.Combine(FilePath, FileName));
                bool okDfs3 = this is DFS3_2016r;
                if ((file is Dfs3File) != okDfs3) throw new InvalidDataException(FileName + " is not a " + (okDfs3 ? "dfs3" : "dfs2") + " file.");
                _reader = file;
                dataType = file.DataType;
                ProjName = file.ProjectionName;
                Longitude = file.Longitude;
                Latitude = file.Latitude;
                Orientation = file.Orientation;
                nX = file.NX;
                nY = file.NY;
                X0 = file.X0;
                Y0 = file.Y0;
                dX = file.DX;
                dY = file.DY;
                NoDataValue = file.DeleteValue;
                nT = file.NumberOfTimeSteps;
                dT = file.TimeStepSeconds;
                T = new DateTime[nT];
                for (int t = 0; t < nT; t++) T[t] = file.StartTime.AddSeconds(t * dT);
                nI = file.ItemNames.Count;
                NameI = file.ItemNames.ToArray();
                QuantityI = file.ItemQuantities.ToArray();
                ListI = new String[nI];
                for (int n = 0; n < nI; n++) ListI[n] = NameI[n] + " (" + QuantityI[n].ItemDescription + ", " + QuantityI[n].UnitAbbreviation + ")";
                nIs = 0;
                NameIs = new String[0];
                QuantityIs = new eumQuantity[0];
                ListIs = new String[0];
                OkHeader = true;
            }
            catch (Exception ex)
            {
                if (okShowErrors) MessageBox.Show(ex.Message, "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Reads item kI of time step kT into Values.
        /// </summary>
        public void ReadMatrix()
        {
            ReadLayer(0);
        }

        protected void ReadLayer(int layer)
        {
            float[] data = _reader.ReadItemTimeStep(kI, kT);
            int offset = layer * nY * nX;
            Values = new float[nY, nX];
            for (int i = 0; i < nY; i++)
            {
                for (int j = 0; j < nX; j++) Values[i, j] = data[offset + i * nX + j];
            }
            OkValues = true;
        }

        /// <summary>
        /// Takes the header of a dfs3 file and the values of its current layer.
        /// </summary>
        public void Copy(DFS3_2016r other)
        {
            foreach (FieldInfo field in typeof(DFS2_2016r).GetFields()) field.SetValue(this, field.GetValue(other));
            if (other.Values != null) Values = (float[,])other.Values.Clone();
        }

        /// <summary>
        /// Adds factor times other, cell by cell; NoData in either gives NoData.
        /// </summary>
        public void AddValuesFrom(float[,] other, float otherNoData, float factor)
        {
            for (int i = 0; i < nY; i++)
            {
                for (int j = 0; j < nX; j++)
                {
                    if (Values[i, j] == NoDataValue || other[i, j] == otherNoData) Values[i, j] = NoDataValue;
                    else Values[i, j] += factor * other[i, j];
                }
            }
        }

        /// <summary>
        /// Values (not NoData) below limit become value.
        /// </summary>
        public void LowerReplace(float limit, float value)
        {
            for (int i = 0; i < nY; i++)
            {
                for (int j = 0; j < nX; j++)
                {
                    if (Values[i, j] != NoDataValue && Values[i, j] < limit) Values[i, j] = value;
                }
            }
        }

        /// <summary>
        /// Resamples the coarse values onto this grid. A cell whose centre lies in a coarse cell
        /// with NoData, or outside the coarse grid, is NoData; otherwise it is interpolated
        /// bilinearly between the surrounding coarse centres, leaving out those with NoData or
        /// outside the grid.
        /// </summary>
        public void Bilinear(DFS2_2016r coarse)
        {
            Values = new float[nY, nX];
            for (int i = 0; i < nY; i++)
            {
                double fy = (Y0 + i * dY - coarse.Y0) / coarse.dY;
                int i0 = (int)Math.Floor(fy);
                for (int j = 0; j < nX; j++)
                {
                    double fx = (X0 + j * dX - coarse.X0) / coarse.dX;
                    int j0 = (int)Math.Floor(fx);
                    Values[i, j] = NoDataValue;
                    if (!coarse.HasData((int)Math.Floor(fy + 0.5), (int)Math.Floor(fx + 0.5))) continue;

                    double sum = 0.0, sumWeights = 0.0;
                    for (int a = 0; a < 2; a++)
                    {
                        for (int b = 0; b < 2; b++)
                        {
                            if (!coarse.HasData(i0 + a, j0 + b)) continue;
                            double weight = (a == 0 ? 1.0 - (fy - i0) : fy - i0) * (b == 0 ? 1.0 - (fx - j0) : fx - j0);
                            sum += weight * coarse.Values[i0 + a, j0 + b];
                            sumWeights += weight;
                        }
                    }
                    Values[i, j] = (float)(sum / sumWeights);
                }
            }
        }

        private bool HasData(int i, int j)
        {
            return i >= 0 && i < nY && j >= 0 && j < nX && Values[i, j] != NoDataValue;
        }

        /// <summary>
        /// True if other has the same grid; else tells the user and returns false.
        /// </summary>
        public bool CheckGridMatch(DFS2_2016r other)
        {
            if (nX == other.nX && nY == other.nY && dX == other.dX && dY == other.dY && X0 == other.X0 && Y0 == other.Y0) return true;
            MessageBox.Show("The grids of " + FileName + " and " + other.FileName + " do not match.", "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Creates FilePath\FileName with the header held in the fields; false if it can't. The two
        /// flags are not used by this version; the form passes false for both.
        /// </summary>
        public bool CreateEmptyFile(String title, String appTitle, int appVersion, bool okUnused1, bool okUnused2)
        {
            Dfs2File header = new Dfs2File();
            header.Title = title;
            header.AppTitle = appTitle;
            header.AppVersion = appVersion;
            header.DataType = dataType;
            header.ProjectionName = ProjName;
            header.Longitude = Longitude;
            header.Latitude = Latitude;
            header.Orientation = Orientation;
            header.NX = nX;
            header.NY = nY;
            header.X0 = X0;
            header.Y0 = Y0;
            header.DX = dX;
            header.DY = dY;
            header.StartTime = T[0];
            header.TimeStepSeconds = dT;
            header.NumberOfTimeSteps = nT;
            header.DeleteValue = NoDataValue;
            for (int n = 0; n < nI; n++)
            {
                header.ItemNames.Add(NameI[n]);
                header.ItemQuantities.Add(QuantityI[n]);
            }
            try
            {
                Builder = new Dfs2Builder(header);
                Builder.CreateFile(Path.Combine(FilePath, FileName));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Writes Values as item kI of time step kT. Without full functionality (the trial) only
        /// the first nMaxFree rows and columns keep their values; the rest is NoData.
        /// </summary>
        public void WriteMatrix(bool okFullFunctionality, int nMaxFree)
        {
            float[] data = new float[nY * nX];
            for (int i = 0; i < nY; i++)
            {
                for (int j = 0; j < nX; j++)
                {
                    data[i * nX + j] = okFullFunctionality || (i < nMaxFree && j < nMaxFree) ? Values[i, j] : NoDataValue;
                }
            }
            Dfs2File.WriteItemTimeStep(kI, kT, data);
        }

        /// <summary>
        /// Closes the file read and the file written, if any.
        /// </summary>
        public void Close()
        {
            if (_reader != null)
            {
                _reader.Close();
                _reader = null;
            }
            if (Dfs2File != null)
            {
                Dfs2File.Close();
                Dfs2File = null;
            }
        }
    }
}
