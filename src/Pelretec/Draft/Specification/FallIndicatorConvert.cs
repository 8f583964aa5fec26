/*
 * Converts slope values between the FallIndicator forms by passing through a standard
 * metre-per-metre value, and formats a slope as text with an optional unit mark. Convert chains
 * ConvertToStandard and ConvertFromStandard, so any pair of forms works without a table for each
 * pair. A form not listed in a switch passes the value through unchanged.
 */
using System;

namespace Pelretec.Draft.Specification
{
    /*/
    /// 纪录图中的坡度大小
    /*/
    public static class FallIndicatorConvert
    {
        /*/
        /// 将dSrcVal，从src所标示的坡度类型，转换为dst所标示的坡度类型
        /*/
        public static double Convert(double dSrcVal, FallIndicator src, FallIndicator dst)
        {
            double dResult = ConvertToStandard(dSrcVal, src);
            return ConvertFromStandard(dResult, dst);
        }
        /*/
        /// 将dSrcVal，从src所标示的坡度类型，转换为标准坡度，米/米
        /*/
        public static double ConvertToStandard(double dSrcVal, FallIndicator src)
        {
            double dResult = dSrcVal;
            switch (src)
            {
                case FallIndicator.Angle:
                    // Degrees become radians and then a tangent, so 45 becomes 1 m/m.
                    dResult = Math.Tan(dSrcVal / 180 * Math.PI);
                    break;
                case FallIndicator.Ratio:
                    // A ratio n means 1:n, so 100 becomes 0.01. The same reciprocal undoes it, and
                    // an input of 0 gives infinity.
                    dResult = 1 / dSrcVal;
                    break;
                case FallIndicator.Pencentage:
                    dResult = dSrcVal / 100;
                    break;
                case FallIndicator.Metric:
                    // Metric means millimetres per metre, so 5 becomes 0.005.
                    dResult = dSrcVal / 1000;
                    break;
            }
            return dResult;
        }
        /*/
        /// 将dSrcVal，从标准坡度，转换为dst所标示的坡度类型，
        /*/
        public static double ConvertFromStandard(double dSrcVal, FallIndicator src)
        {
            double dResult = dSrcVal;
            switch (src)
            {
                case FallIndicator.Angle:
                    // The arctangent goes back to degrees, so 1 m/m gives 45.
                    dResult = Math.Atan(dSrcVal) * 180 / Math.PI;
                    break;
                case FallIndicator.Ratio:
                    dResult = 1 / dSrcVal;
                    break;
                case FallIndicator.Pencentage:
                    dResult = dSrcVal * 100;
                    break;
                case FallIndicator.Metric:
                    dResult = dSrcVal * 1000;
                    break;
            }
            return dResult;
        }
        /*/
        /// 将坡度值格式化为字符串
        /*/
        public static string FormatString(double dSrcVal, int nDecimalDigits)
        {
            // Builds a composite format string. With 2 digits it is "{0,0:0.##}", so 3.14159
            // prints "3.14" and 2.0 prints "2".
            string strFormat = "0:0.";
            for (int i = 0; i < nDecimalDigits; i++)
            {
                strFormat += "#";
            }
            return string.Format("{0," + strFormat + "}", dSrcVal);
        }
        /*/
        /// 将坡度值格式化为字符串,返回带坡度单位的字符串
        /*/
        public static string FormatString(double dSrcVal, int nDecimalDigits, FallIndicator src)
        {
            //仅仅返回坡度部分,不包含单位
            string strResult = FormatString(dSrcVal, nDecimalDigits);
            // The number is printed as given, so for Ratio the caller passes n and gets back
            // "1:n".
            switch (src)
            {
                case FallIndicator.Angle:
                    strResult += "%%d";
                    break;
                case FallIndicator.Ratio:
                    strResult = "1:" + strResult;
                    break;
                case FallIndicator.Pencentage:
                    strResult += "%";
                    break;
                case FallIndicator.Metric:
                    strResult += "mm/M";
                    break;
            }
            return strResult;
        }
    }
}
