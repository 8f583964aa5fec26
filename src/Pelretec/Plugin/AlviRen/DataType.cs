/*
 * Data holders filled from the parsed model. Section and its kinds describe cross-sections by
 * number, name, offset text and shape, and PointNode holds a node's position, its number and the
 * combined elements attached to it.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Plugin.AlviRen
{
    public class Section
    {
        int m_nSeq;

        public int Seq
        {
            get { return m_nSeq; }
            set { m_nSeq = value; }
        }

        string m_strType;

        public string Type
        {
            get { return m_strType; }
            set { m_strType = value; }
        }

        string m_strName;

        public string Name
        {
            get { return m_strName; }
            set { m_strName = value; }
        }
     

        /// <summary>
        /// Defaults to NA, so a section with no offset still gives the OFFSET expression identifier
        /// a value.
        /// </summary>
        string m_strOffset = "NA";

        public string Offset
        {
            get { return m_strOffset; }
            set { m_strOffset = value; }
        }

        string m_strShape;

        public string Shape
        {
            get { return m_strShape; }
            set { m_strShape = value; }
        }


       
    }


    /// <summary>
    /// These subclasses add no members; only their runtime type tells the section kinds apart.
    /// </summary>
    public class DbUserSection : Section
    {

    }

    public class TaperedSection : Section
    {

    }

    public class SrcSection : Section
    {
        
    }


    public class ComninedSection : Section
    {
       
    }

    public class ConstructSection : Section
    {
        
    }

    public class PscSection : Section
    {
       
    }


    public class Composite_BSection : Section
    { 
    }

    public class Composite_TSection : Section
    {
        
    }


    #region
    // 节点号
    public class PointNode
    {
        //点的坐标值
        GePoint3d m_Point = GePoint3d.Origin;
        public GePoint3d Point
        {
            get { return m_Point; }
            set { m_Point = value; }
        }

        /// <summary>
        /// Starts as an empty list rather than null, so connected elements can be added directly.
        /// </summary>
        List<CombinatedElement> m_Elements = new List<CombinatedElement>();
        //连接节点的单元
        public List<CombinatedElement> Elements
        {
            get { return m_Elements; }
            set { m_Elements = value; }
        }

        /// <summary>
        /// Stays -1 until a number is assigned.
        /// </summary>
        int m_nSeq = -1;

        public int Seq
        {
            get { return m_nSeq; }
            set { m_nSeq = value; }
        }
    }

    #endregion

}
