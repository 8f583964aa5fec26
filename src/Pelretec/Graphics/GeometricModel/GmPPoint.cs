/*
 * Describes a connection point on a geometric model: a number, connection type, key, bore, width
 * and height, an axis, and free text for description and purpose. The Category, Description and
 * DisplayName attributes and the ExpandableObjectConverter let a property grid show it as an
 * expandable object, while Visibility is kept out of the grid. TransformBy moves only the axis,
 * and ToString picks a label from the first identifying value that is set. Clone and CopyFrom
 * duplicate points in two different ways.
 */
using Pelretec.Graphics.GeometricProcessor;
using System.ComponentModel;

namespace Pelretec.Graphics.GeometricModel
{
    /// <summary>
    /// 工程中的几何模型存在一些特征点，用于此模型和其相邻模型的某种关系，特征点可以让系统知道如何连接两个几何模型
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class GmPPoint
    {
        /// <summary>
        /// Which views show the point; a new GmPPoint has VisibleInAll, the first member, because
        /// its backing field is never initialised.
        /// </summary>
        public enum EVisibility
         {
             VisibleInAll,
             VisibleInDraft,
             VisibleInDesign,
             NotVisible,
         }
     
        /// <summary>
        /// -1 marks a point with no number; ToString checks for that value before using the
        /// P-prefixed label.
        /// </summary>
        private int m_Number = -1;
        private string m_Pconnect;
        /// <summary>
        /// Starts as GeAxis3d.OZ and is the only value TransformBy changes.
        /// </summary>
        private GeAxis3d m_Pzaxis = GeAxis3d.OZ;
        private string m_Pskey;

        private string m_strDescription;
        private string m_strPurpose;
        private double m_Pbore;
        private EVisibility m_Pvifilter;

        private double m_Pwidth;
        private double m_Pheight;

        [Category("属性")]
        [Description("关键点的编号")]
        [DisplayName("编号")]
        public int Number
        {
            get
            {
                return m_Number;
            }
            set
            {
                m_Number = value;
            }
        }
        
        [Category("属性")]
        [Description("关键点的连接端面类型,它用来判断两个端面是否匹配,匹配的值一般存在匹配表中")]
        [DisplayName("连接端面类型")]
        public string ConnectionType
        {
            get
            {
                return m_Pconnect;
            }
            set
            {
                m_Pconnect = value;
            }
        }

        [Description("关键点的连接类型")]
        [Category("属性")]
        [DisplayName("关键点的标识")]
        public string SKey
        {
            get
            {
                return m_Pskey;
            }
            set
            {
                m_Pskey = value;
            }
        }
        
        [Description("公称直径")]
        [DisplayName("公称直径")]
        [Category("属性")]
        public double Bore
        {
            get
            {
                return m_Pbore;
            }
            set
            {
                m_Pbore = value;
            }
        }

        /// <summary>
        /// Browsable(false) hides this from the property grid, so it can only be changed in code.
        /// </summary>
        [Browsable(false)]
        public EVisibility Visibility
        {
            get
            {
                return m_Pvifilter;
            }
            set
            {
                m_Pvifilter = value;
            }
        }


        [Description("关键点的轴")]
        [Category("属性")]
        [DisplayName("轴")]
        public GeAxis3d Axis
        {
            get
            {
                return m_Pzaxis;
            }
            set
            {
                m_Pzaxis = value;
            }
        }
        [Category("属性")]
        [DisplayName("描叙")]
        [Description("该关键点的描叙")]
        public string Description
        {
            get
            {
                return m_strDescription;
            }
            set
            {
                m_strDescription = value;
            }
        }

        [Description("对于HVAC中方管道的宽度,用来匹配方管道的端面")]
        [Category("属性")]
        [DisplayName("宽")]
        public double Width
        {
            get
            {
                return m_Pwidth;
            }
            set
            {
                m_Pwidth = value;
            }
        }

        //用来匹配方管道端面
        [DisplayName("高")]
        [Description("对于HVAC中方管道的高度,用来匹配方管道的端面")]
        [Category("属性")]
        public double Height
        {
            get
            {
                return m_Pheight;
            }
            set
            {
                m_Pheight = value;
            }
        }
        [Category("属性")]
        [Description("目的")]
        [DisplayName("目的")]
        public string Purpose
        {
            get
            {
                return m_strPurpose;
            }
            set
            {
                m_strPurpose = value;
            }
        }

        /// <summary> 在它附着的模型中做一个坐标变换操作
        ///   <para>
        ///   返回值类型：void。
        ///   </para>
        /// </summary>
        /// <param name="form" type="GeTransformation3d"> 
        /// </param>
        public virtual void TransformBy(GeTransformation3d form)
        {
            // Applies the transformation to the stored axis; bore, width, height and the other
            // values stay as they were.
            m_Pzaxis.Transform(form);
        }

        /// <summary>
        /// Picks the first label available: a non-empty Description, else "P" plus Number when it
        /// is not -1, else SKey, else an empty string. For example, no description and Number 12
        /// give "P12", while no description, Number -1 and SKey "ABC" give "ABC".
        /// </summary>
        public override string ToString()
        {
            if (Description != null && Description != "")
            {
                return Description;
            }
            else if (m_Number != -1)
            {
                return string.Format("P{0}", Number);
            }
            else if (m_Pskey != null)
            {
                return m_Pskey;
            }

            return "";
        }



        /// <summary>
        /// MemberwiseClone copies every field as it stands, so reference-typed fields end up shared
        /// by the original and the copy.
        /// </summary>
        public GmPPoint Clone()
        {
            return (GmPPoint)this.MemberwiseClone();
        }

        /// <summary>
        /// Copies ten properties from point through their setters, which covers every value the
        /// class stores; point must not be null.
        /// </summary>
        public void CopyFrom(GmPPoint point)
        {
            Axis = point.Axis;
            Bore = point.Bore;
            ConnectionType = point.ConnectionType;
            Description = point.Description;
            Height = point.Height;
            Purpose = point.Purpose;
            Number = point.Number;
            SKey = point.SKey;
            Visibility = point.Visibility;
            Width = point.Width;
        }
    }

}
