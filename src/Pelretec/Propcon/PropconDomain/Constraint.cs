/*
 * Holds the settings of a constraint node: an Application string, a Rotation string and twelve
 * list-valued properties for cold pull, flexibility factors, applied loads, displacements, limits
 * and friction. Each property is a virtual wrapper over a protected field and carries a bilingual
 * caption and description for a property grid. Nothing is computed, converted or cross-checked
 * between properties.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Propcon.PropconDomain {
    /// <summary>
    /// SPX 属性名：-Constraint
    /// </summary>
    [DisplayName("约束（Constraint）")]
    public class Constraint : NodeObject {
        protected String m_strApplication;
        /// <summary>
        /// The constructor creates none of the list fields, so each stays null until a list is
        /// assigned, and code reading Cpull or any sibling must handle null.
        /// </summary>
        protected StdArrayList m_strCpull;
        protected StdArrayList m_strCputwist;
        protected StdArrayList m_strDflfactors;
        protected StdArrayList m_strDisplacement;
        protected StdArrayList m_strDlimit;
        protected StdArrayList m_strFcoefficient;
        protected StdArrayList m_strFlimit;
        protected StdArrayList m_strForce;
        protected StdArrayList m_strMlimit;
        protected StdArrayList m_strMoment;
        protected StdArrayList m_strRflfactors;
        protected StdArrayList m_strRlimit;
        protected String m_strRotation;
        /// <summary>
        /// Leaves every field null, unlike GTPrimitive, which builds its Level list in its
        /// constructor.
        /// </summary>
        public Constraint() {
        }
        /// <summary>
        /// 应用特性：（"FIXED","CPULL","SAMP"等）
        /// </summary>
        [DisplayName("应用\nApplication")]
        public virtual String Application {
            // Application is free text, and the values named in its summary are not enforced here.
            get {
                return this.m_strApplication;
            }
            set {
                m_strApplication = value;
            }
        }
        /// <summary>
        /// 平移冷拉值（紧）数组形式：[x,y,z]
        /// </summary>
        [Description("平移冷拉（紧）")]
        [DisplayName("平移冷拉（紧）\nCold Pull(Translational)")]
        public virtual StdArrayList Cpull {
            // The getter returns the stored list itself and the setter keeps the list it is given;
            // every other list property follows the same pattern.
            get {
                return this.m_strCpull;
            }
            set {
                m_strCpull = value;
            }
        }
        /// <summary>
        /// 扭曲冷拉值（紧）数组形式：[x,y,z]
        /// </summary>
        [DisplayName("扭曲冷拉（紧）\nCold Pull(Twist)")]
        [Description("扭曲冷拉（紧）")]
        public virtual StdArrayList Cputwist {
            get {
                return this.m_strCputwist;
            }
            set {
                m_strCputwist = value;
            }
        }
        /// <summary>
        /// 平移挠曲系数数组形式：[x,y,z]
        /// </summary>
        [Description("平移挠曲系数,此数组有三个元素")]
        [DisplayName("平移挠曲系数\nTranslational Flexibility Factor - distance/force")]
        public virtual StdArrayList Dflfactors {
            get {
                return this.m_strDflfactors;
            }
            set {
                m_strDflfactors = value;
            }
        }
        /// <summary>
        /// 作用位移（数组形式）：[x,y,z]
        /// </summary>
        [Description("作用位移,此数组有三个元素")]
        [DisplayName("作用位移\nApplied Displacement")]
        public virtual StdArrayList Displacement {
            get {
                return this.m_strDisplacement;
            }
            set {
                m_strDisplacement = value;
            }
        }
        /// <summary>
        /// 位移限制（数组形式）：[dx+,dy+,dz+,dx-,dy-,dz-]
        /// </summary>
        [Description("位移限制,此数组有六个元素")]
        [DisplayName("位移限制\nDisplacement Limits")]
        public virtual StdArrayList Dlimit {
            // The descriptions state element counts of three or six, but no setter checks a list's
            // length, so callers must supply lists of the expected size.
            get {
                return this.m_strDlimit;
            }
            set {
                m_strDlimit = value;
            }
        }
        /// <summary>
        /// 摩擦力系数
        /// </summary>
        [Description("摩擦系数")]
        [DisplayName("摩擦系数\nFriction Coefficient")]
        public virtual StdArrayList Fcoefficient {
            get {
                return this.m_strFcoefficient;
            }
            set {
                m_strFcoefficient = value;
            }
        }
        /// <summary>
        /// 作用力限制（数组形式）
        /// </summary>
        [Description("作用力限制,此数组有三个元素")]
        [DisplayName("作用力限制\nForce Limits")]
        public virtual StdArrayList Flimit {
            get {
                return this.m_strFlimit;
            }
            set {
                m_strFlimit = value;
            }
        }
        /// <summary>
        /// 作用力（数组形式）：[fx,fy,fz]
        /// </summary>
        [DisplayName("作用力\nApplied Force (Load)")]
        [Description("作用力,此数组有三个元素")]
        public virtual StdArrayList Force {
            // Force, Moment and Displacement hold applied values while the limit lists hold
            // bounds, and nothing compares the two, so a load above its limit is stored as given.
            get {
                return this.m_strForce;
            }
            set {
                m_strForce = value;
            }
        }
        /// <summary>
        /// 力矩限制（数组形式）：[mx,my,mz]
        /// </summary>
        [Description("力矩限制,此数组有三个元素")]
        [DisplayName("力矩限制\nMoment Limits")]
        public virtual StdArrayList Mlimit {
            get {
                return this.m_strMlimit;
            }
            set {
                m_strMlimit = value;
            }
        }
        /// <summary>
        /// 作用力矩（数组形式）：[mx,my,mz]
        /// </summary>
        [DisplayName("作用力矩\nApplied Moment")]
        [Description("作用力矩,此数组有三个元素")]
        public virtual StdArrayList Moment {
            get {
                return this.m_strMoment;
            }
            set {
                m_strMoment = value;
            }
        }
        /// <summary>
        /// 旋转挠曲系数数组形式：[aboutx,abouty,aboutz]
        /// </summary>
        [DisplayName("旋转挠曲系数\nRotation Flexibility Factor")]
        [Description("旋转挠曲系数,此数组有三个元素")]
        public virtual StdArrayList Rflfactors {
            get {
                return this.m_strRflfactors;
            }
            set {
                m_strRflfactors = value;
            }
        }
        /// <summary>
        /// 作用旋转限制（数组形式）：[rx+,ry+,rz+,rx-,ry-,rz-]
        /// </summary>
        [Description("作用旋转限制,此数组有六个元素")]
        [DisplayName("作用旋转限制\nRotation Limits")]
        public virtual StdArrayList Rlimit {
            get {
                return this.m_strRlimit;
            }
            set {
                m_strRlimit = value;
            }
        }
        /// <summary>
        /// 作用旋转
        /// </summary>
        [DisplayName("作用旋转\nApplied Rotation")]
        [Description("作用旋转,此数组有三个元素")]
        public virtual String Rotation {
            // Rotation is held as a single string, so its text is kept as given and nothing splits
            // it into components.
            get {
                return this.m_strRotation;
            }
            set {
                m_strRotation = value;
            }
        }
    }
}
