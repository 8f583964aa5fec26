/*
 * Thickness holds a number and a type string. ValueThickness adds inner and outer values, a Same
 * flag, and offset settings. Both are plain holders whose setters store values without checks.
 */
using System;

namespace Pelretec.Plugin.AlviRen
{
    public class Thickness
    {

        private int m_nSeq;

        public int Seq
        {
            get { return m_nSeq; }
            set { m_nSeq = value; }
        }

        private string m_strType;

        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }
    }

    

    /// <summary>
    /// Nothing here ties ThicknessOut to ThicknessIn when Same is set, or ignores OffsetType and
    /// OffsetValue when Offset is false; callers decide how these combine.
    /// </summary>
    public class ValueThickness : Thickness
    {
        private bool m_bSame;

        public bool Same
        {
            get { return m_bSame; }
            set { m_bSame = value; }
        }

        private double m_dThicknessIn;

        public double ThicknessIn
        {
            get { return m_dThicknessIn; }
            set { m_dThicknessIn = value; }
        }

        private double m_dThicknessOut;

        public double ThicknessOut
        {
            get { return m_dThicknessOut; }
            set { m_dThicknessOut = value; }
        }

        private bool m_bOffset;

        public bool Offset
        {
            get { return m_bOffset; }
            set { m_bOffset = value; }
        }

        private int m_nOffsetType;

        public int OffsetType
        {
            get { return m_nOffsetType; }
            set { m_nOffsetType = value; }
        }

        private double m_dOffsetValue;

        public double OffsetValue
        {
            get { return m_dOffsetValue; }
            set { m_dOffsetValue = value; }
        }
    }


    
}
