/*
 * Stores force and length unit names. Setting LengthUnit also recomputes the factor that
 * LengthTomm multiplies by, so LengthScale always matches the last length unit assigned.
 */
using System;

namespace Pelretec.Plugin.AlviRen
{
    public class Unit
    {
        private string m_strForceUnit = null;

        public string ForceUnit
        {
            get { return m_strForceUnit; }
            set { m_strForceUnit = value; }
        }

        private string m_strLengthUnit = null;

        public string LengthUnit
        {
            get { return m_strLengthUnit; }
            set 
            { 
                m_strLengthUnit = value;
                m_dLengthScale = GetLengthSacle(value);
            }
        }

        /// <summary>
        /// Matches case-insensitively: "in" gives 25.4, "m" gives 1000, and "mm" or any unknown
        /// name gives 1, so an unrecognized unit leaves values unscaled. Example: after LengthUnit
        /// = "M", LengthTomm(2) returns 2000.
        /// </summary>
        private double GetLengthSacle(string strUnit)
        {
            double scale = 1;
            String unit = strUnit.ToUpper();
            switch (unit)
            {
                case "IN":
                    scale = 25.4;
                    break;
                case "M":
                    scale = 1000;
                    break;
                case "MM":
                    scale = 1;
                    break;
                default:
                    scale = 1;
                    break;
            }
            return scale;
        }

        /// <summary>
        /// Stays 1 until a length unit is assigned, so LengthTomm returns its input unchanged
        /// before then.
        /// </summary>
        private double m_dLengthScale = 1;

        public double LengthScale
        {
            get { return m_dLengthScale; }
        }

        public double LengthTomm(double dValue)
        {
            return dValue * m_dLengthScale;
        }

    }
}
