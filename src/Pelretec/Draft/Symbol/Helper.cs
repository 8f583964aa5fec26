using System;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Symbol
{
      /// <summary>
      /// Points as the symbol library file (Symbol.asc) holds them: "x,y,z".
      /// </summary>
      public class Helper
      {
            /// <summary>
            /// A point from its coordinate fields; a missing or empty field reads as 0.
            /// </summary>
            public static GePoint3d GetPoint3dFromString(String[] args)
            {
                  Double[] xyz = new Double[3];
                  Int32 i32Index = 0;
                  foreach (String arg in args)
                  {
                        if (i32Index >= 3)
                        {
                              break;
                        }
                        String strArg = arg.Trim();
                        if (strArg != "")
                        {
                              xyz[i32Index] = Double.Parse(strArg);
                        }
                        i32Index++;
                  }
                  return new GePoint3d(xyz[0], xyz[1], xyz[2]);
            }

            /// <summary>
            /// A point from one text whose coordinates are separated by commas or spaces.
            /// </summary>
            public static GePoint3d GetPoint3dFromString(String str)
            {
                  return GetPoint3dFromString(str.Split(new Char[] { ',', ' ' }, StringSplitOptions.RemoveEmptyEntries));
            }

            /// <summary>
            /// The point as "x,y,z", the form GetPoint3dFromString reads back.
            /// </summary>
            public static String GetPoint3dString(GePoint3d p)
            {
                  return p.XString + "," + p.YString + "," + p.ZString;
            }
      }
}
