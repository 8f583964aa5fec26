/*
 * Describes a sphere as a PelretecPrimitive with a single Radius string; it has no explicit
 * constructor, and Type always reports PPHE while ignoring assignment.
 */
using System;
using System.Windows;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain.GM
{
    /// <summary>
    /// 球类（Sphere）
    /// </summary>
    public class PelretecSphere : PelretecPrimitive
    {
        #region 变量
        protected string m_Radius;
        #endregion

        #region 属性
        public virtual string Radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }
        public override string Type
        {
            get
            {
                return "PPHE";
            }
            set
            {
            }
        }
        #endregion
    }
}
