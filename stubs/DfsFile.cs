// Stand-in for DHI's DFS and EUM library (DHI.Generic.MikeZero.DFS), which no registry here serves.
// It holds only what the program's dfs wrappers call. It is NOT DHI's binary dfs format: it reads
// and writes dfs2/dfs3 data in a plain text format of its own, so that a file can be made and read
// by hand:
//
//   dfs2                                  (or dfs3)
//   title: <text>
//   application: <text>; <version>
//   datatype: <integer>
//   projection: <name>; <longitude>; <latitude>; <orientation>
//   grid: <nX> <nY> <X0> <Y0> <dX> <dY>   (cell (i, j) has its centre at X0 + j*dX, Y0 + i*dY)
//   layers: <nZ>                          (dfs3 only; the top layer is the last)
//   time: <yyyy-MM-dd HH:mm:ss>; <time step in seconds>; <number of time steps>
//   delete: <value that marks a cell with no data>
//   item: <name>; <item description>; <unit abbreviation>     (one line per item)
//   data
//
// followed, per time step, per item and per layer, by nY lines (row 0 first) of nX values.
// Blank lines are skipped.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace DHI.Generic.MikeZero
{
    /// <summary>
    /// An EUM quantity: what an item holds and in which unit.
    /// </summary>
    public class eumQuantity
    {
        public eumQuantity(String itemDescription, String unitAbbreviation)
        {
            ItemDescription = itemDescription;
            UnitAbbreviation = unitAbbreviation;
        }

        public String ItemDescription { get; private set; }

        public String UnitAbbreviation { get; private set; }
    }
}

namespace DHI.Generic.MikeZero.DFS
{
    /// <summary>
    /// Header and values of a dfs2 or dfs3 file. A file read is held in memory; a file created is
    /// written when it is closed.
    /// </summary>
    public class DfsFile
    {
        private static readonly CultureInfo _inv = CultureInfo.InvariantCulture;
        private const String _timeFormat = "yyyy-MM-dd HH:mm:ss";

        public String Title = "";
        public String AppTitle = "";
        public int AppVersion;
        public int DataType;
        public String ProjectionName = "NON-UTM";
        public double Longitude, Latitude, Orientation;
        public int NX, NY, NZ = 1;
        public double X0, Y0, DX = 1.0, DY = 1.0;
        public DateTime StartTime = new DateTime(2000, 1, 1);
        public double TimeStepSeconds = 86400.0;
        public int NumberOfTimeSteps = 1;
        public float DeleteValue = 1e-35f;
        public List<String> ItemNames = new List<String>();
        public List<eumQuantity> ItemQuantities = new List<eumQuantity>();

        // One block per time step and item, in file order: layer, row, column.
        private float[][] _data;
        private String _writePath;

        public static DfsFile Open(String path)
        {
            DfsFile file = null;
            bool okData = false;
            List<float> values = new List<float>();
            foreach (String raw in File.ReadLines(path))
            {
                String line = raw.Trim();
                if (line.Length == 0) continue;
                if (file == null)
                {
                    if (line == "dfs2") file = new Dfs2File();
                    else if (line == "dfs3") file = new Dfs3File();
                    else throw new InvalidDataException(path + " is not a dfs2 or dfs3 text file.");
                }
                else if (okData)
                {
                    foreach (String s in line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)) values.Add(float.Parse(s, _inv));
                }
                else if (line == "data") okData = true;
                else file.ReadHeaderLine(line);
            }
            if (!okData) throw new InvalidDataException(path + " has no data.");

            int blockSize = file.NZ * file.NY * file.NX;
            int nBlocks = file.NumberOfTimeSteps * file.ItemNames.Count;
            if (values.Count != nBlocks * blockSize)
            {
                throw new InvalidDataException(path + " holds " + values.Count + " values instead of " + nBlocks * blockSize + ".");
            }
            file._data = new float[nBlocks][];
            for (int b = 0; b < nBlocks; b++) file._data[b] = values.GetRange(b * blockSize, blockSize).ToArray();
            return file;
        }

        private void ReadHeaderLine(String line)
        {
            int colon = line.IndexOf(':');
            if (colon < 0) throw new InvalidDataException("Header line without a key: " + line);
            String rest = line.Substring(colon + 1).Trim();
            String[] parts = rest.Split(';');
            for (int k = 0; k < parts.Length; k++) parts[k] = parts[k].Trim();
            String[] numbers = rest.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            switch (line.Substring(0, colon).Trim())
            {
                case "title":
                    Title = rest;
                    break;
                case "application":
                    AppTitle = parts[0];
                    AppVersion = int.Parse(parts[1], _inv);
                    break;
                case "datatype":
                    DataType = int.Parse(rest, _inv);
                    break;
                case "projection":
                    ProjectionName = parts[0];
                    Longitude = double.Parse(parts[1], _inv);
                    Latitude = double.Parse(parts[2], _inv);
                    Orientation = double.Parse(parts[3], _inv);
                    break;
                case "grid":
                    NX = int.Parse(numbers[0], _inv);
                    NY = int.Parse(numbers[1], _inv);
                    X0 = double.Parse(numbers[2], _inv);
                    Y0 = double.Parse(numbers[3], _inv);
                    DX = double.Parse(numbers[4], _inv);
                    DY = double.Parse(numbers[5], _inv);
                    break;
                case "layers":
                    NZ = int.Parse(rest, _inv);
                    break;
                case "time":
                    StartTime = DateTime.ParseExact(parts[0], _timeFormat, _inv);
                    TimeStepSeconds = double.Parse(parts[1], _inv);
                    NumberOfTimeSteps = int.Parse(parts[2], _inv);
                    break;
                case "delete":
                    DeleteValue = float.Parse(rest, _inv);
                    break;
                case "item":
                    ItemNames.Add(parts[0]);
                    ItemQuantities.Add(new eumQuantity(parts[1], parts[2]));
                    break;
                default:
                    throw new InvalidDataException("Unknown header line: " + line);
            }
        }

        /// <summary>
        /// Values of one item at one time step: layer, row, column.
        /// </summary>
        public float[] ReadItemTimeStep(int item, int timeStep)
        {
            return _data[timeStep * ItemNames.Count + item];
        }

        public void WriteItemTimeStep(int item, int timeStep, float[] values)
        {
            values.CopyTo(_data[timeStep * ItemNames.Count + item], 0);
        }

        /// <summary>
        /// Creates the file with this header and every value deleted; values are written on Close.
        /// </summary>
        public void Create(String path)
        {
            File.WriteAllText(path, HeaderText());
            _writePath = path;
            _data = new float[NumberOfTimeSteps * ItemNames.Count][];
            for (int b = 0; b < _data.Length; b++)
            {
                _data[b] = new float[NZ * NY * NX];
                for (int k = 0; k < _data[b].Length; k++) _data[b][k] = DeleteValue;
            }
        }

        public void Close()
        {
            if (_writePath == null) return;
            StringBuilder text = new StringBuilder(HeaderText());
            foreach (float[] block in _data)
            {
                for (int row = 0; row < NZ * NY; row++)
                {
                    for (int j = 0; j < NX; j++)
                    {
                        if (j > 0) text.Append(' ');
                        text.Append(block[row * NX + j].ToString("R", _inv));
                    }
                    text.AppendLine();
                }
            }
            File.WriteAllText(_writePath, text.ToString());
            _writePath = null;
        }

        private String HeaderText()
        {
            StringBuilder text = new StringBuilder();
            text.AppendLine(this is Dfs3File ? "dfs3" : "dfs2");
            text.AppendLine("title: " + Title);
            text.AppendLine("application: " + AppTitle + "; " + AppVersion.ToString(_inv));
            text.AppendLine("datatype: " + DataType.ToString(_inv));
            text.AppendLine(String.Format(_inv, "projection: {0}; {1:R}; {2:R}; {3:R}", ProjectionName, Longitude, Latitude, Orientation));
            text.AppendLine(String.Format(_inv, "grid: {0} {1} {2:R} {3:R} {4:R} {5:R}", NX, NY, X0, Y0, DX, DY));
            if (this is Dfs3File) text.AppendLine("layers: " + NZ.ToString(_inv));
            text.AppendLine(String.Format(_inv, "time: {0}; {1:R}; {2}", StartTime.ToString(_timeFormat, _inv), TimeStepSeconds, NumberOfTimeSteps));
            text.AppendLine("delete: " + DeleteValue.ToString("R", _inv));
            for (int k = 0; k < ItemNames.Count; k++)
            {
                text.AppendLine("item: " + ItemNames[k] + "; " + ItemQuantities[k].ItemDescription + "; " + ItemQuantities[k].UnitAbbreviation);
            }
            text.AppendLine("data");
            return text.ToString();
        }
    }

    public class Dfs2File : DfsFile
    {
    }

    public class Dfs3File : DfsFile
    {
    }

    /// <summary>
    /// Creates a dfs2 file from a header and hands it on for writing.
    /// </summary>
    public class Dfs2Builder
    {
        private readonly Dfs2File _file;

        public Dfs2Builder(Dfs2File header)
        {
            _file = header;
        }

        public void CreateFile(String path)
        {
            _file.Create(path);
        }

        public Dfs2File GetFile()
        {
            return _file;
        }
    }
}
