/*
 * Defines the face node of a solid polyhedron: a DesignLoop subtype that reports the type code
 * "POLFAC" and carries three free-text strings with plain get and set access. In the primitive
 * factory, CreateEntity for EquipSolidPolyhedron walks only children of this type, looking for
 * EquipPolyhedronLoop nodes beneath them.
 */
using System;
using System.ComponentModel;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.PropertyEditor.Attributes;

using Pelretec.Design;
using Pelretec.Design.Primitives;
using System.Windows.Forms;
using System.Drawing.Design;
using Pelretec;
using Pelretec.FrameWork.BaseType;
using Equip = Pelretec.Design.Equip;
using Pelretec.Graphics;
using Pelretec.PropertyEditor.Attributes;


namespace Pelretec.Design.Primitives
{
    public class EquipPolyhedronFace : DesignLoop
    {
        #region 变量定义
            /// <summary>
            /// Backing fields for Description, Function and Purpose; the empty constructor sets
            /// nothing, so all three start as null.
            /// </summary>
            protected string m_strDescription;
            protected string m_strFunction;
            protected string m_strPurpose;

            #endregion

        #region 构造函数

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public EquipPolyhedronFace()
        {
        }
        #endregion

        #region 属性
        /// <summary>
        /// 获取类型
        /// </summary>
        public override string Type
        {
            get
            {
                // A fixed code that every instance reports; it cannot be set.
                return "POLFAC";
            }
        }

        /// <summary>
        /// 获取描述
        /// </summary>
        public virtual string Description
        {
            get
            {
                return this.m_strDescription;
            }
            set
            {
                this.m_strDescription = value;
            }
        }

        /// <summary>
        /// 获取功能
        /// </summary>
        public virtual string Function
        {
            get
            {
                return this.m_strFunction;
            }
            set
            {
                this.m_strFunction = value;
            }
        }

        /// <summary>
        /// 获取用途
        /// </summary>
        public virtual string Purpose
        {
            get
            {
                return this.m_strPurpose;
            }
            set
            {
                this.m_strPurpose = value;
            }
        }
        #endregion
    }
}
