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
  }
}
