namespace Pelretec.Catalogue.Transaction
{
    /// <summary>
    /// The Purpose provides an internal used purpose information, comprising of the name of the purpose and description.
    /// </summary>
    public class Purpose
        : NameDescriptionPair
    {
        /// <summary>
        /// Gets boolean value indicates whether the purpose it not prescribed.
        /// </summary>
        public bool IsOmnipotent
        {
            // Only a null name makes a purpose omnipotent; an empty string is a named purpose.
            get { return this.Name==null; }
        }
    }
}
