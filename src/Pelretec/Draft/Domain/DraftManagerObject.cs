/*
 * Holds drafting defaults (units, precision, font, pens, terminator styles and ruleset references)
 * and lays its arrangeable children out side by side along X. GetSize reports the combined
 * footprint of those children. GetSelfTransform places this object after the footprints of the
 * siblings ahead of it in its owner's list. Positions therefore follow list order and are
 * recomputed on each call rather than stored.
 */
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using System.ComponentModel;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Draft.Domain
{
    public class DraftManagerObject:DraftNodeObject,IArrangDraftDraw
    {
        /// <summary>
        /// 单位(Unit)
        /// </summary>
        private double m_dUcode;
        [Category("属性")]
        [DescriptionAttribute("单位")]
        [DisplayName("单位")]
        public double Ucode
        {
            get { return m_dUcode; }
            set { m_dUcode = value; }
        }

        /// <summary>
        /// 精度
        /// </summary>
        private int m_dPcode;
        [Category("属性")]
        [DescriptionAttribute("精度")]
        [DisplayName("精度")]
        public int Pcode
        {
            get { return m_dPcode; }
            set { m_dPcode = value; }
        }

        /// <summary>
        /// 字体(Text Font)
        /// </summary>
        private int m_dFont;
        [DisplayName("字体")]
        [DescriptionAttribute("字体")]
        [Category("属性")]
        public int Font
        {
            get { return m_dFont; }
            set { m_dFont = value; }
        }

        /// <summary>
        /// 文本颜色
        /// </summary>
        private int m_dTpen;
        [Category("属性")]
        [DisplayName("文本颜色")]
        [DescriptionAttribute("文本颜色")]
        public int Tpen
        {
            get { return m_dTpen; }
            set { m_dTpen = value; }
        }

        /// <summary>
        /// 注释风格
        /// </summary>
        private int m_dNlpen;
        [DisplayName("注释风格")]
        [DescriptionAttribute("注释风格(Note line pen)")]
        [Category("属性")]
        public int Nlpen
        {
            get { return m_dNlpen; }
            set { m_dNlpen = value; }
        }

        /// <summary>
        /// 引线风格
        /// </summary>
        private int m_dLlpen;
        [DescriptionAttribute("引线风格(Leader Line pen)")]
        [Category("属性")]
        [DisplayName("引线风格")]
        public int Llpen
        {
            get { return m_dLlpen; }
            set { m_dLlpen = value; }
        }
       
        private int m_dLfpen;
        [Category("属性")]
        [DescriptionAttribute("标签框风格(Label frame pen)")]
        [DisplayName("标签框风格")]
        public int Lfpen
        {
            get { return m_dLfpen; }
            set { m_dLfpen = value; }
        }
       
        /// <summary>
        /// 标注垂线风格
        /// </summary>
        private int m_dPlpen;                   //Projection line pen
        [DescriptionAttribute("标注垂线风格(Projection line pen)")]
        [Category("属性")]
        [DisplayName("标注垂线风格")]
        public int Plpen
        {
            get { return m_dPlpen; }
            set { m_dPlpen = value; }
        }

        /// <summary>
        /// 标注风格
        /// </summary>
        private int m_dDlpen;
        [Category("属性")]
        [DisplayName("标注风格")]
        [DescriptionAttribute("标注风格(Dimension line pen)")]
        public int Dlpen
	    {
		    get { return m_dDlpen;}
		    set { m_dDlpen = value;}
	    }

        private int m_dFpen;
        [DescriptionAttribute("阴影风格(Hatch Pattern)")]
        [Category("属性")]
        [DisplayName("填充模式")]
        public int Fpen
	    {
		    get { return m_dFpen;}
		    set { m_dFpen = value;}
	    }

        /// <summary>
        /// 标注端类型
        /// </summary>
        private string m_dDterminator="Arrows"; //Dimension terminator
        /// <summary>
        /// Starts as "Arrows"; the value is a free string with no check against the options named
        /// in the description.
        /// </summary>
        [Category("属性")]
        [DisplayName("标注端类型")]
        [DescriptionAttribute("标注端类型(Dimension terminator),有Off、Arrow、Dot、Obliques几种类型")]
        public string Dterminator
	    {
		    get { return m_dDterminator;}
		    set { m_dDterminator = value;}
	    }

        /// <summary>
        /// 引线端类型
        /// </summary>
        public string m_strLterminator="Arrows";        //Leader terminator
        /// <summary>
        /// The backing field above is public, so code can change the leader terminator without
        /// going through this property; it also starts as "Arrows".
        /// </summary>
        [Category("属性")]
        [DisplayName("引线端类型")]
        [DescriptionAttribute("引线端类型(Leader terminator)")]
        public string Lterminator
	    {
		    get { return m_strLterminator;}
		    set { m_strLterminator= value;}
	    }

        /// <summary>
        /// 规则引用
        /// </summary>
        private ObjectId m_Rrsf;                   //Ruleset Reference
        [DisplayName("规则引用")]
        [DescriptionAttribute("规则引用(Ruleset Reference)")]
        [Category("属性")]
        public ObjectId Rrsf
	    {
		    get { return m_Rrsf;}
		    set { m_Rrsf=value;}
	    }

        /// <summary>
        /// 填充规则引用
        /// </summary>
        private ObjectId m_Hrsf;                   //Hatching ruleset reference
        [DescriptionAttribute("填充规则引用(Hatching ruleset Reference)")]
        [Category("属性")]
        [DisplayName("填充规则引用")]
        public ObjectId Hrsf
	    {
		    get { return m_Hrsf;}
		    set { m_Hrsf=value;}
	    }

        private ObjectId m_Crsf;                    //Component ruleset reference
        public ObjectId Crsf
	    {
		    get { return m_Crsf;}
		    set { m_Crsf=value;}
	    }

        private string m_strBSLayer;                //Backing sheet layer
        public string BSLayer
	    {
		    get { return m_strBSLayer;}
		    set { m_strBSLayer=value;}
	    }

        private string m_strACDSTY;                 //Stamp
        public string ACDSTY
	    {
		    get { return m_strACDSTY;}
		    set { m_strACDSTY=value;}
	    }

        private string m_strNtext;                  //Notes array
        public string Ntext
	    {
		    get { return m_strNtext;}
		    set { m_strNtext=value;}
	    }

        /// <summary>
        /// Width is the sum and height the maximum over direct children that implement
        /// IArrangDraftDraw; other children add nothing. Example: children of 100×40 and 60×70 give
        /// 160×70. With no such children the result is 0×0.
        /// </summary>
        public Size GetSize()
        {
            double dWidth = 0;
            double dHeight = 0;
            foreach (NodeObject obj in this.SubObjects)
            {
                if (obj is IArrangDraftDraw)
                {
                    Size size = (obj as IArrangDraftDraw).GetSize();
                    if (dHeight < size.Y)
                    {
                        dHeight = size.Y;
                    }
                    dWidth += size.X;
                }
            }
            return new Size(dWidth, dHeight);
        }

        /// <summary>
        /// Setting a transform is ignored, because the position is always derived from sibling
        /// sizes in GetSelfTransform; moving this object directly has no lasting effect.
        /// </summary>
        protected override void SetSelfTransform(GeTransformation3d form)
        {
        }

        /// <summary>
        /// Shifts along X by the summed widths of arrangeable siblings that come before this object
        /// in Owner.SubObjects, matched by Id. Example: siblings of width 100 and 60 ahead of it
        /// give a shift of 160, and the first arrangeable child gets 0. If this Id never appears,
        /// every arrangeable sibling is summed. Owner must be set.
        /// </summary>
        protected override GeTransformation3d GetSelfTransform()
        {
            NodeObject obj = Owner;
            double dOffset = 0;
            foreach (NodeObject child in obj.SubObjects)
            {
                if (child.Id == this.Id)
                {
                    break;
                }
                // Siblings that do not implement IArrangDraftDraw take no space in the row.
                if (child is IArrangDraftDraw)
                {
                    Size size = (child as IArrangDraftDraw).GetSize();
                    dOffset += size.X;
                }
            }
            return GeTransformation3d.Translation(new GeVector3d(dOffset, 0, 0));
        }

        /// <summary>
        /// Only delegates to DraftDraw.Show, which draws children up to the first one that lacks
        /// IGraphics.
        /// </summary>
        public override void Show(IGraphicSpace gr)
        {
            base.Show(gr);
        }
    }

}
