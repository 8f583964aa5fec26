// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.KeywordCollection): the keywords a prompt accepts.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.AutoCAD.EditorInput
{
    public sealed class KeywordCollection : IEnumerable
    {
        readonly List<Keyword> m_keywords = new List<Keyword>();

        internal KeywordCollection() { }

        public int Count { get { return m_keywords.Count; } }
        public Keyword this[int index] { get { return m_keywords[index]; } }
        public string Default { get; set; }

        public void Add(string globalName) { Add(globalName, globalName, globalName); }
        public void Add(string globalName, string localName) { Add(globalName, localName, localName); }

        public void Add(string globalName, string localName, string displayName)
        {
            Add(globalName, localName, displayName, true, true);
        }

        public void Add(string globalName, string localName, string displayName, bool visible, bool enabled)
        {
            m_keywords.Add(new Keyword(globalName, localName, displayName, visible, enabled));
        }

        public void Clear() { m_keywords.Clear(); }

        /// <summary>The global name of the keyword the input names (in full or by its leading
        /// capitals, case-insensitive; after '_' by its global name); null when it names none.</summary>
        internal string Match(string input)
        {
            // A leading underscore names a keyword by its global name.
            bool global = input.StartsWith("_");
            if (global)
                input = input.Substring(1);
            foreach (Keyword k in m_keywords)
            {
                if (!k.Enabled)
                    continue;
                if ((!global && string.Equals(input, k.LocalName, StringComparison.OrdinalIgnoreCase)) || string.Equals(input, k.GlobalName, StringComparison.OrdinalIgnoreCase))
                    return k.GlobalName;
                string abbrev = "";
                foreach (char c in global ? k.GlobalName : k.LocalName)
                {
                    if (!char.IsUpper(c) && !char.IsDigit(c))
                        break;
                    abbrev += c;
                }
                if (abbrev.Length > 0 && string.Equals(input, abbrev, StringComparison.OrdinalIgnoreCase))
                    return k.GlobalName;
            }
            return null;
        }

        public IEnumerator GetEnumerator() { return m_keywords.GetEnumerator(); }
    }
}
