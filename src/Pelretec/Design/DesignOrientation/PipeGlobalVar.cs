/*
 * Holds settings for pipe moves and orientation in one shared instance. Order decides whether next
 * and previous component lookups walk forward or backward along a branch.
 */
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design.Pipe;

using Pelretec.Design.Primitives;
namespace Pelretec.Design.DesignOrientation
{
    /// <summary>
    /// 管道移动和定向操作使用的全局变量
    /// </summary>
    public class PipeGlobalVar
    {
        /// <summary>
        /// True by default, so NextComponentPosition uses Branch.Next until this is changed.
        /// </summary>
        bool m_order = true;

        string m_strSpec;
        public string CurSpecName
        {
            get { return m_strSpec; }
            set { m_strSpec = value; }
        }

        object m_CurSpec;
        public object CurSpec
        {
            get { return m_CurSpec; }
            set { m_CurSpec = value; }
        }

        /// <summary>
        /// Created once when the type initializes, and shared by every caller.
        /// </summary>
        static PipeGlobalVar m_ins = new PipeGlobalVar();
        public static PipeGlobalVar Instance
        {
            get { return m_ins; }
        }

        public bool Order
        {
            get { return m_order; }
            set { m_order = value; }
        }
    }
}
