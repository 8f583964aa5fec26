/*
 * Stores one hatching rule as a plain node: a reference to a hatching style, a normal direction,
 * face and directrix codes, and a criteria string. It has no behaviour beyond its fixed Type.
 */
using System;
using Pelretec.Draft.Domain;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Draft.Domain
{
    public class HatchingRule : NodeObject
    {
        /// <summary>
        /// Type reports the PdmsTypeManager.RRUL constant, the same one RepresentationRule returns;
        /// assignments are ignored.
        /// </summary>
        public override string Type
        {
            get { return PdmsTypeManager.RRUL; }
              set { }
        }
        private ObjectId m_Hstyf;               //Hatching style reference
        public ObjectId Hstyf
        {
            get
            {
                return m_Hstyf;
            }
            set
            {
                m_Hstyf = value;
            }
        }
        /// <summary>
        /// Normal starts as the DZ direction rather than an unset value.
        /// </summary>
        private GeDirection3d m_Normal = GeDirection3d.DZ;                 //Normal
        public GeDirection3d Normal
        {
            get { return m_Normal; }
            set { m_Normal = value; }
        }
        private string m_strFcode;          //Front face code
        public string Fcode
        {
            get { return m_strFcode; }
            set { m_strFcode = value; }
        }
        private string m_strDcode;          //Directrix code
        public string Dcode
        {
            get { return m_strDcode; }
            set { m_strDcode = value; }
        }
        private string m_strCriteria;       //Criteria
        public string Criteria
        {
            get { return m_strCriteria; }
            set { m_strCriteria = value; }
        }
    }
}
