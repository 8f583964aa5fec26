/*
 * Converts between direction text and GeDirection3d, both ways. Parsing upper-cases the text,
 * strips blanks and splits it into alternating axis and angle tokens; starting from the first
 * axis, each angle turns the running vector toward the next axis. Writing zeroes near-zero
 * components, names the horizontal part by its X and Y axes and the angle between them, then
 * appends the elevation toward Z. The two public writers share ToDirectionString and differ only
 * in the six axis words.
 */
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Pelretec.Graphics.GeometricProcessor;

namespace RalriNo
{
	/// <summary>
	/// 方向字符串与方向之间的转换。
	/// 方向字符串由至多两组"轴 角度"加上最后一个轴组成，例如 "X"、"-Z"、"Y45-X"、"X 30 Y 20 Z"：
	/// "A a B" 表示由轴 A 向轴 B 转过 a 度，"A a B b C" 表示先得到 "A a B"，再由它向轴 C 转过 b 度。
	/// 轴可写作 X/Y/Z，也可写作 E/N/U 及 W/S/D (分别为 X/Y/Z 及其反方向)，不分大小写。
	/// </summary>
	public class DirectionParse
	{
		/// <summary>
		/// 轴或角度
		/// </summary>
		private static Regex m_TokenReg = new Regex(@"-?[XYZENUWSD]|-?\d+(\.\d+)?");

		/// <summary>
		/// 小于此值的分量看作零
		/// </summary>
		private const double m_dTolerance = 1.0e-9;

		/// <summary>
		/// 方向字符串转为方向
		/// </summary>
		/// <param name="strDirection">方向字符串</param>
		/// <returns>方向</returns>
		public static GeDirection3d ParseStringToVector(string strDirection)
		{
			if (strDirection == null)
			{
				throw new ArgumentNullException("strDirection");
			}
			string strText = strDirection.ToUpper().Replace(" ", "");
			MatchCollection mc = m_TokenReg.Matches(strText);
			// Summing the match lengths shows whether the tokens cover the whole text, so a stray
			// character such as "X?Y" fails the length check below.
			int nLength = 0;
			foreach (Match m in mc)
			{
				nLength += m.Length;
			}
			// 轴、角度交替出现，以轴开始并以轴结束
			if (mc.Count == 0 || mc.Count % 2 == 0 || mc.Count > 5 || nLength != strText.Length)
			{
				throw new FormatException("方向格式错误: " + strDirection);
			}

			GeXYZ xyz = ParseAxis(mc[0].Value);
			for (int i = 1; i < mc.Count; i += 2)
			{
				// Each step mixes the current vector with the target axis as cos and sin of the
				// angle. For "X 30 Y 20 Z": (1,0,0) becomes (0.866, 0.5, 0), then (0.814, 0.470,
				// 0.342).
				double dAngle = double.Parse(mc[i].Value, CultureInfo.InvariantCulture) * Math.PI / 180.0;
				GeXYZ xyzTo = ParseAxis(mc[i + 1].Value);
				double dCos = Math.Cos(dAngle);
				double dSin = Math.Sin(dAngle);
				xyz = new GeXYZ(xyz.X * dCos + xyzTo.X * dSin,
					xyz.Y * dCos + xyzTo.Y * dSin,
					xyz.Z * dCos + xyzTo.Z * dSin);
			}
			return new GeDirection3d(xyz.X, xyz.Y, xyz.Z);
		}

		/// <summary>
		/// 方向转为以 X/Y/Z 表示的方向字符串
		/// </summary>
		/// <param name="direction">方向</param>
		/// <returns>方向字符串</returns>
		public static string ParseVectorToString(GeDirection3d direction)
		{
			return ToDirectionString(direction, "X", "Y", "Z", "-X", "-Y", "-Z");
		}

		/// <summary>
		/// 方向转为以 E/N/U (W/S/D) 表示的方位字符串
		/// </summary>
		/// <param name="direction">方向</param>
		/// <returns>方位字符串</returns>
		public static string ParseVectorToOrientationString(GeDirection3d direction)
		{
			return ToDirectionString(direction, "E", "N", "U", "W", "S", "D");
		}

		private static GeXYZ ParseAxis(string strAxis)
		{
			// The sign comes from the leading '-', and W, S and D flip it again, so "-W" gives +X.
			bool bNegative = strAxis.StartsWith("-");
			char cAxis = strAxis[strAxis.Length - 1];
			double dSign = bNegative ? -1.0 : 1.0;
			switch (cAxis)
			{
				case 'X':
				case 'E':
					return new GeXYZ(dSign, 0.0, 0.0);
				case 'W':
					return new GeXYZ(-dSign, 0.0, 0.0);
				case 'Y':
				case 'N':
					return new GeXYZ(0.0, dSign, 0.0);
				case 'S':
					return new GeXYZ(0.0, -dSign, 0.0);
				case 'Z':
				case 'U':
					return new GeXYZ(0.0, 0.0, dSign);
				case 'D':
					return new GeXYZ(0.0, 0.0, -dSign);
			}
			throw new FormatException("方向格式错误: " + strAxis);
		}

		/// <summary>
		/// 依次写出 X、Y 方向的水平部分，再写出向 Z 方向的仰角
		/// </summary>
		private static string ToDirectionString(GeDirection3d direction, string strX, string strY, string strZ,
			string strNegX, string strNegY, string strNegZ)
		{
			// Components below the tolerance count as zero, so noise does not add a spurious axis
			// or angle.
			double dX = Math.Abs(direction.X) < m_dTolerance ? 0.0 : direction.X;
			double dY = Math.Abs(direction.Y) < m_dTolerance ? 0.0 : direction.Y;
			double dZ = Math.Abs(direction.Z) < m_dTolerance ? 0.0 : direction.Z;
			if (dX == 0.0 && dY == 0.0 && dZ == 0.0)
			{
				throw new ArgumentException("零方向无法转为方向字符串");
			}

			StringBuilder sb = new StringBuilder();
			string strAxisX = dX < 0 ? strNegX : strX;
			string strAxisY = dY < 0 ? strNegY : strY;
			string strAxisZ = dZ < 0 ? strNegZ : strZ;
			double dHorizontal = Math.Sqrt(dX * dX + dY * dY);
			// With both horizontal components nonzero, the angle is measured from X toward Y on
			// absolute values; the signs are carried by the axis words. For (-1,1,0) this writes
			// "-X 45 Y".
			if (dX != 0.0 && dY != 0.0)
			{
				sb.Append(strAxisX);
				sb.Append(' ');
				sb.Append(FormatAngle(Math.Atan2(Math.Abs(dY), Math.Abs(dX))));
				sb.Append(' ');
				sb.Append(strAxisY);
			}
			else if (dX != 0.0)
			{
				sb.Append(strAxisX);
			}
			else if (dY != 0.0)
			{
				sb.Append(strAxisY);
			}

			if (dZ != 0.0)
			{
				// With no horizontal part, a vertical direction is written as the Z axis alone,
				// with no angle.
				if (sb.Length > 0)
				{
					sb.Append(' ');
					sb.Append(FormatAngle(Math.Atan2(Math.Abs(dZ), dHorizontal)));
					sb.Append(' ');
				}
				sb.Append(strAxisZ);
			}
			return sb.ToString();
		}

		private static string FormatAngle(double dRadian)
		{
			// Invariant culture keeps '.' as the decimal point, so the text parses back with
			// ParseStringToVector.
			return (dRadian * 180.0 / Math.PI).ToString("0.####", CultureInfo.InvariantCulture);
		}
	}
}
