/*
 * Holds one node's displacement and rotation result lists plus an integer case number, adding them
 * to the members inherited from StructNodalBase and reporting the fixed type code NODI. Every
 * property is a plain field accessor with no validation, and the setters store the value as given.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Color = Pelretec.Graphics.GeometricModel.Color;
using Pelretec.PropertyEditor;
using Pelretec.PropertyEditor.Attributes;

namespace Pelretec.Design.StructDomain.Analysis
{
    /// <summary>
    /// Displacement and rotation results for one analysis node under the case number in LCase.
    /// </summary>
    [Serializable]
    public class StructNodalDisplacement : StructNodalBase
    {
        /// <summary>
        /// Stored as given with no range check, so zero or a negative case number is accepted.
        /// </summary>
        protected int m_nLCase;        
        protected StdArrayList m_strRotn;
        protected StdArrayList m_strDisplacement;
        

        /// <summary>
        /// Leaves all three fields at their defaults, so callers set LCase and both lists after
        /// construction.
        /// </summary>
        public StructNodalDisplacement() { }

        /// <summary>
        /// Type code for stored records of this displacement.
        /// </summary>
        public override string Type
        {
            get
            {
                return "NODI";
            }
        }        

        public virtual int LCase
        {
            get
            {
                return m_nLCase;
            }
            set
            {
                m_nLCase = value;
            }
        }      

        public virtual StdArrayList Displacement
        {
            get
            {
                // Returns whatever was last assigned; it stays at its default until the setter is
                // called.
                return m_strDisplacement;
            }
            set
            {
                m_strDisplacement = value;
            }
        }

        public virtual StdArrayList Rotn
        {
            get
            {
                return m_strRotn;
            }
            set
            {
                m_strRotn = value;
            }
        }
    }    
}
