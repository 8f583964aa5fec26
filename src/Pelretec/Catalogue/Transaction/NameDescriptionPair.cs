namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// The NameDescriptionPair provides an internal used class of name and description pair.
    /// </summary>
    public class NameDescriptionPair
    {
        /// <summary>
        /// Sets/gets the item name.
        /// </summary>
        private string m_Name;
        /// <summary>
        /// Sets/gets the item name.
        /// </summary>
        [System.ComponentModel.DisplayName("名字")]
        public string Name
        {
            // The display names on these properties label the columns when a pair is shown in a
            // grid.
            get { return this.m_Name; }
            set { this.m_Name = value; }
        }

        /// <summary>
        /// Sets/gets the description.
        /// </summary>
        private string m_Description;
        /// <summary>
        /// Sets/gets the description.
        /// </summary>
        [System.ComponentModel.DisplayName("描述")]
        public string Description
        {
            // No checks are made; null and empty descriptions are stored as given.
            get { return this.m_Description; }
            set { this.m_Description = value; }
        }
    }
}
