namespace Pelretec.GeneratedClasses
{
    /// <summary>
    /// PDMS component type names, as a design component's Type holds them (upper case); constants,
    /// so the dimension strategies can switch on them.
    /// </summary>
    public static class PDMSTYPE
    {
        public const string WELD = "WELD";
        public const string ATTA = "ATTA";
        public const string BEND = "BEND";
        public const string ELBO = "ELBO";
        public const string TEE = "TEE";
        public const string TESO = "TESO";
        public const string REDU = "REDU";
    }
}
