using System;
using System.Collections.Generic;

namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// The GenericType provides an internal used generic type information, comprising of the name of the type and description.
    /// </summary>
    public class GenericType
        : NameDescriptionPair
    {
        /// <summary>
        /// Gets the SymbolKey by symbol key name.
        /// </summary>
        /// <param name="aSymbolKeyName"></param>
        /// <returns></returns>
        public SymbolKey GetSymbolKey(String aSymbolKeyName)
        {
            // The first key whose Name equals the given name exactly (case-sensitive) wins;
            // duplicates after it are never returned.
            foreach (SymbolKey aSymbolKey in this.SymbolKeyList)
            {
                if (aSymbolKey.Name == aSymbolKeyName)
                {
                    return aSymbolKey;
                }
            }
            // Null means no symbol key of that name; unlike GetGenericType, nothing is created.
            return null;
        }

        /// <summary>
        /// Gets the internal used SymbolKeyList.
        /// </summary>
        public List<SymbolKey> SymbolKeyList
        {
            // The live list is returned, so callers add and remove keys directly on it.
            get { return this.m_SymbolKeyList; }
        }
        /// <summary>
        /// The internal used SymbolKeyList.
        /// </summary>
        private List<SymbolKey> m_SymbolKeyList = new List<SymbolKey>();
    }
}
