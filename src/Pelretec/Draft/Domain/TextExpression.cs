/*
 * Draws a single line of text at a position relative to its owner. Show takes Btext, builds a
 * CfText with the character height, moves it by the node's transform and hands it to the graphic
 * space. The self transform is just the Offset translation, and setting a transform keeps only its
 * translation. Font, pen, spacing, justification, rotation and stamp values are stored but are not
 * applied in Show.
 */
using System;
using System.ComponentModel;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.FrameWork.BaseType;
using Pelretec.FrameWork;

namespace Pelretec.Draft.Domain
{
    public class TextExpression : DraftDraw
    {
        private GePoint3d m_Ptrf;           //Compsite reference
        /// <summary>
        /// Type always reads "TEXP"; assignments are ignored.
        /// </summary>
        public override string Type
	    {
		    set { }
            get{return "TEXP";}
	    }

        public GePoint3d Ptrf
        {
          get {return m_Ptrf;}
          set {m_Ptrf = value;}
        }
        
        private double m_dAdegrees;              //旋转角度	//Text rotation
        public double Adegrees
        {
          get {return m_dAdegrees;}
          set {m_dAdegrees = value;}
        }
        
        private int m_nFont;
        [Category("属性")]
        [DisplayName("字体")]
        [DescriptionAttribute("字体")]
        public int Font
	    {
		    get { return m_nFont;}
		    set { m_nFont = value;}
	    }
        private int m_nTpen;
        [DescriptionAttribute("文本颜色")]
        [Category("属性")]
        [DisplayName("文本颜色")]
        public int Tpen
	    {
		    get { return m_nTpen;}
		    set { m_nTpen = value;}
	    }
        /// <summary>
        /// Character height starts at 3, and Show only applies it when it is positive.
        /// </summary>
        private double m_dCHeight=3;            //字符高度	//Character height
        public double CHeight
	    {
		    get { return m_dCHeight;}
		    set { m_dCHeight = value;}
	    }
        private double m_dCSpacing;             //字间距	//Character spacing
        public double CSpacing
	    {
		    get { return m_dCSpacing;}
		    set { m_dCSpacing = value;}
	    }
        /// <summary>
        /// Justification starts as an empty string, while Alignment starts as null.
        /// </summary>
        private string  m_strJustification="";         //文本水平对齐规则	//Text horizontal justification
        public string Justification
	    {
		    get { return m_strJustification;}
		    set { m_strJustification = value;}
	    }

        private string  m_strAlignment;             //文本垂直对齐规则	//Text vertical alignment
        public string Alignment
	    {
		    get { return m_strAlignment;}
		    set { m_strAlignment = value;}
	    }
        private string m_strBtext;          //显示的文本内容	//Text	
        public string Btext
        {
            get { return m_strBtext; }
            set { m_strBtext = value; }
        }
        private string m_strAcdate;         //Display date
        public string Acdate
        {
            get { return m_strAcdate; }
            set { m_strAcdate = value; }
        }

        private string m_strAclock;         //Edit lock
        public string Aclock
        {
            get { return m_strAclock; }
            set { m_strAclock = value; }
        }
        private string m_strACDSTY;         //Stamp
        public string ACDSTY
        {
            get { return m_strACDSTY; }
            set { m_strACDSTY = value; }
        }
        public override void Show(IGraphicSpace gr)
        {
            // An empty or null Btext means nothing is drawn at all.
            string strContext = CreateContext();
            if (string.IsNullOrEmpty(strContext))
                return;
            CfText circle = new CfText();
            // A height of zero or less leaves CfText's default height in place.
            if (CHeight > 0)
                circle.Height = CHeight;
            circle.TextString = strContext;
            // The transform is applied after the text is built, so the text starts at the origin
            // and ends up wherever the node's transform puts it.
            circle.Transform(GetTransform());
 
            gr.Show(circle, GetGraphicParam());
        }

        /// <summary>
        /// Update redraws through Show with no separate hide step.
        /// </summary>
        public override void Update(IGraphicSpace gr)
        {
            Show(gr);
        }

        /// <summary>
        /// Returns Btext unchanged; Show uses it both for the content and for the empty check.
        /// </summary>
        private string CreateContext()
        {
            return Btext;
        }
        private GePoint3d m_ptOffset;           //坐标		//TextExpression offset (Relative to owner)
        public GePoint3d Offset
        {
          get {return m_ptOffset;}
          set {m_ptOffset = value;}
        }
        /// <summary>
        /// Offset as a pure translation; Adegrees plays no part, so this transform carries no
        /// rotation.
        /// </summary>
        protected override GeTransformation3d GetSelfTransform()
        {
            return GeTransformation3d.Translation(Offset.ToVector());
        }

        /// <summary>
        /// Only the translation part is kept, and any rotation or scale in form is dropped.
        /// Example: a transform that rotates by 90° and shifts by (5, 2, 0) leaves Offset at (5, 2,
        /// 0).
        /// </summary>
        protected override void SetSelfTransform(GeTransformation3d form)
        {
            Offset = new GePoint3d(form.TranslationPart);
        }
    }
}
