/*
 * Stores integer CAD system variables in two name-keyed tables, one for the model (3D) editor and
 * one for the paper (2D) editor. The constructor seeds starting values. Every get and set
 * upper-cases the name first, so "pickadd" and "PICKADD" reach the same entry. Reading a name that
 * was never set gives 0. GetVariables chooses a table by reflection: it matches a type's name
 * against this class's public field names.
 */
namespace Pelretec.FrameWork.Config
{
    using Pelretec.FrameWork.BaseType;
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    [Serializable]
    public class CADConfig
    {
        public StdDictionary<string, int> ModelEditor = new StdDictionary<string, int>();
        public StdDictionary<string, int> PaperEditor = new StdDictionary<string, int>();

        /// <summary>
        /// The two tables start with opposite PICKDRAG and PICKADD values, and only the model table
        /// gets ISOLINES.
        /// </summary>
        public CADConfig()
        {
            this.SetValue3D("PICKDRAG", 1);
            this.SetValue3D("PICKADD", 0);
            this.SetValue3D("ISOLINES", 8);
            this.SetValue2D("PICKDRAG", 0);
            this.SetValue2D("PICKADD", 1);
        }

        public int GetValue2D(string strName)
        {
            return this.GetValue(this.PaperEditor, strName.ToUpper());
        }

        public int GetValue3D(string strName)
        {
            return this.GetValue(this.ModelEditor, strName.ToUpper());
        }

        public IEnumerable<KeyValuePair<string, int>> GetVariables(Type t)
        {
            List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
            // GetField finds a public instance field whose name equals t.Name, so a type named
            // ModelEditor or PaperEditor selects that table. Any other name leaves the list empty.
            FieldInfo field = base.GetType().GetField(t.Name);
            if (field != null)
            {
                foreach (KeyValuePair<string, int> pair in field.GetValue(this) as StdDictionary<string, int>)
                {
                    // The pairs are copied into a new list, so the caller can enumerate it while
                    // the table changes.
                    list.Add(pair);
                }
            }
            return list;
        }

        private int GetValue(StdDictionary<string, int> dict, string strName)
        {
            int num;
            if (dict.TryGetValue(strName, out num))
            {
                return num;
            }
            // A missing name reads as 0, which cannot be told apart from a stored 0.
            return 0;
        }

        public void SetValue2D(string strName, int value)
        {
            this.SetValue(this.PaperEditor, strName.ToUpper(), value);
        }

        public void SetValue3D(string strName, int value)
        {
            this.SetValue(this.ModelEditor, strName.ToUpper(), value);
        }

        private void SetValue(StdDictionary<string, int> dict, string strName, int value)
        {
            // Indexer assignment adds a new name or overwrites an existing one, so repeated sets
            // never throw on duplicates.
            dict[strName] = value;
        }
    }
}
