/*
 * Plain data records for the model. There are offset records and an element hierarchy in which a
 * frame element joins two nodes, a planar element four and a solid element eight, all by node
 * number. The base class carries the Seq, Type, MatSeq and ProSeq values shared by every element
 * kind, and the frame element adds an angle, a sub-type, an extra string value and in-place
 * reversal of its two nodes.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Plugin.AlviRen
{
    /// <summary>
    /// Seq and Type are shared by both offset kinds.
    /// </summary>
    public class Offset
    {
        int m_nSeq;
        string m_strType;
        public int Seq
        {
            get { return m_nSeq; }
            set { m_nSeq = value; }
        }

        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }
    }
    /// <summary>
    /// Offsets at the start and end held as single numbers.
    /// </summary>
    public class ElementOffset : Offset
    {
        double m_dStartOffset;
        double m_dEndOffset;

        public double StartOffset
        {
            get { return m_dStartOffset; }
            set { m_dStartOffset = value; }
        }

        public double EndOffset
        {
            get { return m_dEndOffset; }
            set { m_dEndOffset = value; }
        }
    }

    /// <summary>
    /// Offsets at the start and end held as vectors, which begin as GeVector3d.OrignAxis. The
    /// GlobalCoordSys flag defaults to true.
    /// </summary>
    public class GlobalOffset : Offset
    {
        GeVector3d m_StartOffset=GeVector3d.OrignAxis;
        GeVector3d m_EndOffset=GeVector3d.OrignAxis;
        bool m_bGlobalSign = true;

        public GeVector3d StartOffset
        {
            get { return m_StartOffset; }
            set { m_StartOffset = value; }
        }

        public GeVector3d EndOffset
        {
            get { return m_EndOffset; }
            set { m_EndOffset = value; }
        }

        public bool GlobalCoordSys
        {
            get { return m_bGlobalSign; }
            set { m_bGlobalSign = value; }
        }
    }

	public class Element
	{
		int m_nSeq;
		string m_strType;
		int m_nMatSeq;
		int m_nProSeq;

		public int Seq
		{
			get{ return m_nSeq; }
			set{ m_nSeq = value; }
		}

		public string Type
		{
			get{ return m_strType; }
			set{ m_strType = value; }
		}

		public int MatSeq
		{
			get{ return m_nMatSeq; }
			set{ m_nMatSeq = value; }
		}

		public int ProSeq
		{
			get{ return m_nProSeq; }
			set{ m_nProSeq = value; }
		}

        /// <summary>
        /// Makes a shallow copy with MemberwiseClone. Every FrameElement field is a number or a
        /// string, so changing a clone's nodes leaves the source untouched; CreateFrameElements
        /// relies on this.
        /// </summary>
        public virtual Element Clone()
        {
            return this.MemberwiseClone() as Element;
        }
	}

	public class FrameElement:Element
	{
		double m_dAngle;
		int m_nSubType;
		string m_strExtraValue;
		int m_nStartNode;
		int m_nEndNode;

		public double Angle
		{
			get{ return m_dAngle; }
			set{ m_dAngle = value; }
		}

		public int SubType
		{
			get{ return m_nSubType; }
			set{ m_nSubType = value; }
		}

		public string ExtraValue
		{
			get{ return m_strExtraValue; }
			set{ m_strExtraValue = value; }
		}

		/// <summary>
		/// Node numbers are one-based; CombinatedElements reads the point at index StartNode - 1.
		/// </summary>
		public int StartNode
		{
			get{ return m_nStartNode; }
			set{ m_nStartNode = value; }
		}

		public int EndNode
		{
			get{ return m_nEndNode; }
			set{ m_nEndNode = value; }
		}

        /// <summary>
        /// Swaps the two node numbers in place and leaves every other field unchanged.
        /// </summary>
        public void ReverseStartAndEnd()
        {
            int nTemp = StartNode;
            StartNode = EndNode;
            EndNode = nTemp;
        }
	}

	public class PlanarElement:Element
	{
		int m_nFirstNode;
		int m_nSecondNode;
		int m_nThirdNode;
		int m_nForthNode;
		int m_nSubType;		

		public int FirstNode
		{
			get{ return m_nFirstNode; }
			set{ m_nFirstNode = value; }
		}

		public int SecondNode
		{
			get{ return m_nSecondNode; }
			set{ m_nSecondNode = value; }
		}
		
		public int ThirdNode
		{
			get{ return m_nThirdNode; }
			set{ m_nThirdNode = value; }
		}

		public int ForthNode
		{
			get{ return m_nForthNode; }
			set{ m_nForthNode = value; }
		}

		public int SubType
		{
			get{ return m_nSubType; }
			set{ m_nSubType = value; }
		}
	}

	public class SolidElement:Element
	{
		int m_nNode1;
		int m_nNode2;
		int m_nNode3;
		int m_nNode4;
		int m_nNode5;
		int m_nNode6;
		int m_nNode7;
		int m_nNode8;

		public int Node1
		{
			get{ return m_nNode1; }
			set{ m_nNode1 = value; }
		}

		public int Node2
		{
			get{ return m_nNode2; }
			set{ m_nNode2 = value; }
		}
		
		public int Node3
		{
			get{ return m_nNode3; }
			set{ m_nNode3 = value; }
		}

		public int Node4
		{
			get{ return m_nNode4; }
			set{ m_nNode4 = value; }
		}

		public int Node5
		{
			get{ return m_nNode5; }
			set{ m_nNode5 = value; }
		}

		public int Node6
		{
			get{ return m_nNode6; }
			set{ m_nNode6 = value; }
		}

		public int Node7
		{
			get{ return m_nNode7; }
			set{ m_nNode7 = value; }
		}

		public int Node8
		{
			get{ return m_nNode8; }
			set{ m_nNode8 = value; }
		}
	}
}
