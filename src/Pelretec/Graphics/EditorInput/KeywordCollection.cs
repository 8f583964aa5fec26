using System.Collections.Generic;

namespace Pelretec.Graphics.EditorInput
{
    /// <summary>
    /// The keywords a prompt accepts, in the order added.
    /// </summary>
    public sealed class KeywordCollection : List<Keyword>
    {
        public KeywordCollection()
        {
        }

        /// <summary>
        /// Adds an enabled, visible keyword whose global, local and display names are all the given
        /// name.
        /// </summary>
        public void Add(string globalName)
        {
            Keyword keyword = new Keyword();
            keyword.GlobalName = globalName;
            keyword.LocalName = globalName;
            keyword.DisplayName = globalName;
            keyword.Enabled = true;
            keyword.Visible = true;
            Add(keyword);
        }
    }
}
