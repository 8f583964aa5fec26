/*
 * Abstract primitive that adds an obstruction kind, center-line and tube flags, and a two-element
 * level range to GmEntity. Equals compares all of these and then defers to GmEntity.Equals for
 * IsPlus. GetHashCode still returns the type-based hash. PrimitiveStyle and Flags encode the same
 * settings as bit masks in two different forms.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.GeometricModel
{
    public abstract class GmPrimitive : GmEntity
    {
        private Obstruction m_ObstructionFlag = Obstruction.eHard;
		private bool m_bCenterLineFlag;
        private bool m_bTubeFlag = true;
		/// <summary>
		/// Index 0 holds the lower level bound and index 1 the upper, defaulting to 0..10. Because
		/// the array is a reference, a shallow Clone shares it, so changing a bound on the clone
		/// also changes it on the original.
		/// </summary>
		private int[] m_arLevels = new int[]{ 0, 10 };

        protected GmPrimitive()
        {
        }

        public override bool Equals(object obj)
        {
            GmPrimitive gmDraw = obj as GmPrimitive;
            if (gmDraw == null)
                return false;
            else
            {
                // Each field is checked in turn and the first mismatch returns false; the
                // inherited IsPlus check runs only after all of them match.
                if (m_ObstructionFlag != gmDraw.m_ObstructionFlag)
                    return false;

                if (m_bCenterLineFlag != gmDraw.m_bCenterLineFlag)
                    return false;

                if (m_bTubeFlag != gmDraw.m_bTubeFlag)
                    return false;

                if (LowerBoundOfLevels != gmDraw.LowerBoundOfLevels)
                    return false;

                if (UpperBoundOfLevels != gmDraw.UpperBoundOfLevels)
                    return false;

                return base.Equals(obj);
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public Obstruction ObstructionFlag
        {
            get { return m_ObstructionFlag; }
            set { m_ObstructionFlag = value; }
        }

        public bool CenterLineFlag
        {
            get { return m_bCenterLineFlag; }
            set { m_bCenterLineFlag = value; }
        }

        public bool TubeFlag
        {
            get { return m_bTubeFlag; }
            set { m_bTubeFlag = value; }
        }

        public int LowerBoundOfLevels
        {
            get { return m_arLevels[0]; }
            set { m_arLevels[0] = value; }
        }

        public int UpperBoundOfLevels
        {
            get { return m_arLevels[1]; }
            set { m_arLevels[1] = value; }
        }

        public int PrimitiveStyle
        {
            // Bit 0x01 is set for any obstruction other than eNo, 0x02 for a tube and 0x04 for a
            // center line. For example, the defaults (eHard, tube on, no center line) give 0x01 |
            // 0x02 = 3.
            get 
            {
                int iFlag = 0;
                if (ObstructionFlag != Obstruction.eNo)
                    iFlag |= 0x01;

                if (CenterLineFlag)
                    iFlag |= 0x04;

                if (TubeFlag)
                    iFlag |= 0x02;

                return iFlag;                
            }
        }
        
        public GmPrimitiveFlags Flags
        {
            get
            {
                // With the defaults (eHard, tube on, no center line, IsPlus true), the result is
                // Solid | Obstruction | HardObstruction | Positive.
                GmPrimitiveFlags flags = GmPrimitiveFlags.None;

                if (CenterLineFlag)
                    flags |= GmPrimitiveFlags.CenterLine;

                if (TubeFlag)
                    flags |= GmPrimitiveFlags.Solid;

                // A hard obstruction sets both obstruction bits and a soft one sets only
                // Obstruction; eNo sets neither.
                if (ObstructionFlag == Obstruction.eHard)
                    flags |= (GmPrimitiveFlags.Obstruction | GmPrimitiveFlags.HardObstruction);
                else  if (ObstructionFlag == Obstruction.eSoft)
                    flags |=  GmPrimitiveFlags.Obstruction;

                if (IsPlus)
                    flags |= GmPrimitiveFlags.Positive;

                return flags;
            }        
        }

    }
}
