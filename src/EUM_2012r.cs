using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using DHI.Generic.MikeZero;

namespace EvnoMex
{
    /// <summary>
    /// DHI's EUM database (EUM.xml beside the program): items and their default units.
    /// </summary>
    public class EUM_2012r
    {
        public bool okRead;

        private readonly Dictionary<String, String> _unitAbbreviations = new Dictionary<String, String>();
        private readonly List<XElement> _items = new List<XElement>();

        public EUM_2012r()
        {
            String path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EUM.xml");
            try
            {
                foreach (XElement group in XDocument.Load(path).Root.Elements("Group"))
                {
                    foreach (XElement row in group.Descendants("R"))
                    {
                        if ((String)group.Attribute("Name") == "Units") _unitAbbreviations[(String)row.Attribute("Ident")] = (String)row.Attribute("Abbr");
                        else if ((String)group.Attribute("Name") == "Items") _items.Add(row);
                    }
                }
                okRead = _items.Count > 0 && _unitAbbreviations.Count > 0;
            }
            catch (Exception ex)
            {
                MessageBox.Show("The EUM database " + path + " could not be read." + Environment.NewLine + ex.Message, "Error message", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// The item whose description matches (ignoring case), in its default unit; null if none.
        /// </summary>
        public eumQuantity GetQuantityFromDescription(String description)
        {
            foreach (XElement item in _items)
            {
                if (description.Equals((String)item.Attribute("Desc"), StringComparison.OrdinalIgnoreCase))
                {
                    return new eumQuantity((String)item.Attribute("Desc"), _unitAbbreviations[(String)item.Attribute("DefaultUnit")]);
                }
            }
            return null;
        }

        /// <summary>
        /// How well a file item matches the wanted one: the name counts most (4 if equal, 2 if it
        /// contains the wanted name), then the description (2) and the unit (1), all ignoring case.
        /// An empty wanted string scores nothing.
        /// </summary>
        public static int ScoreItems(String name, String itemDescription, String unitAbbreviation, String wantedName, String wantedDescription, String wantedUnit)
        {
            int score = 0;
            if (wantedName.Length > 0)
            {
                if (name.Equals(wantedName, StringComparison.OrdinalIgnoreCase)) score += 4;
                else if (name.IndexOf(wantedName, StringComparison.OrdinalIgnoreCase) >= 0) score += 2;
            }
            if (wantedDescription.Length > 0 && itemDescription.Equals(wantedDescription, StringComparison.OrdinalIgnoreCase)) score += 2;
            if (wantedUnit.Length > 0 && unitAbbreviation.Equals(wantedUnit, StringComparison.OrdinalIgnoreCase)) score += 1;
            return score;
        }
    }
}
