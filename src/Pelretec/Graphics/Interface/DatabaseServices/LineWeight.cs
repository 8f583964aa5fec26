namespace Pelretec.Graphics.Interface.DatabaseServices
{
  /// <summary>
  /// Named weights whose values are stored as integers; negative values are special by-reference
  /// modes.
  /// </summary>
  public enum LineWeight
  {
      LnWt000 = 0x0,
      LnWt005 = 0x5,
      LnWt009 = 0x9,
      LnWt013 = 0xd,
      LnWt015 = 0xf,
      LnWt018 = 0x12,
      LnWt020 = 0x14,
      LnWt025 = 0x19,
      LnWt030 = 0x1e,
      LnWt035 = 0x23,
      LnWt040 = 0x28,
      LnWt050 = 0x32,
      LnWt053 = 0x35,
      LnWt060 = 0x3c,
      LnWt070 = 0x46,
      LnWt080 = 0x50,
      LnWt090 = 0x5a,
      LnWt100 = 0x64,
      LnWt106 = 0x6a,
      LnWt120 = 0x78,
      LnWt140 = 0x8c,
      LnWt158 = 0x9e,
      LnWt200 = 0xc8,
      LnWt211 = 0xd3,
      /// <summary>
      /// Take the weight from the layer, block or default instead of a fixed value.
      /// </summary>
      LnWtByLayer = -1,
      LnWtByBlock = -2,
      LnWtByLwDefault = -3,
      LnWtDefined = -100,
      /// <summary>
      /// Other names the callers use for the same weights (as the CAD system names them).
      /// </summary>
      LineWeight000 = LnWt000,
      LineWeight005 = LnWt005,
      LineWeight009 = LnWt009,
      LineWeight013 = LnWt013,
      LineWeight015 = LnWt015,
      LineWeight018 = LnWt018,
      LineWeight020 = LnWt020,
      LineWeight025 = LnWt025,
      LineWeight030 = LnWt030,
      LineWeight035 = LnWt035,
      LineWeight040 = LnWt040,
      LineWeight050 = LnWt050,
      LineWeight053 = LnWt053,
      LineWeight060 = LnWt060,
      LineWeight070 = LnWt070,
      LineWeight080 = LnWt080,
      LineWeight090 = LnWt090,
      LineWeight100 = LnWt100,
      LineWeight106 = LnWt106,
      LineWeight120 = LnWt120,
      LineWeight140 = LnWt140,
      LineWeight158 = LnWt158,
      LineWeight200 = LnWt200,
      LineWeight211 = LnWt211,
      LINEWEIGHT_030 = LnWt030,
      LINEWEIGHT_050 = LnWt050,
      ByLayer = LnWtByLayer,
      ByBlock = LnWtByBlock,
      ByLineWeightDefault = LnWtByLwDefault,
      /// <summary>
      /// No weight given; it is drawn with the default weight.
      /// </summary>
      None = -4,
      /// <summary>
      /// A weight that is none of the listed ones, and no weight at all (nothing chosen).
      /// </summary>
      Custom = -5,
      Undefined = -6,
  }
}
