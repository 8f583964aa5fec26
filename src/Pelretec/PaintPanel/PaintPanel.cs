/*
 * A drawing surface measured in millimetres: a cached bitmap holds the background fill,
 * half-millimetre grid, rulers and whatever OnDraw subscribers paint, and each refresh just blits
 * it. Mouse moves turn client pixels into mm, report them, and draw either a pointer line pair or
 * a rubber-band preview of the current GraphicComponent on a throwaway copy of that bitmap. A left
 * click starts a drawing; later clicks and keys go through OnOperation, which checks the
 * component's commit and cancel masks. Commit raises OnDrawingCommited, drops the component and
 * rebuilds the background; a small square by the origin opens the settings dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Pelretec.PaintPanel.Components;

namespace Pelretec.PaintPanel
{
	using Graphics = System.Drawing.Graphics;
	/// <summary>
	/// 用于绘图的面板控件，公开事件OnCoordinateChanged反馈鼠标的位置信息 (mm)
	/// </summary>
	public class PaintPanel : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Millimetre columns across the paint area; GetMMWidth divides the usable width by it, and
        /// HorizontalMMCount keeps it above 1.
        /// </summary>
        private int m_nMMCountH = 30;
        private bool
            m_bShowBkGridLines = true,
            m_bShowScaleDynamicPointer = true;
        private Pen
            m_penScale, // 标尺pen
            m_penGridLine,
			m_penGridLineM;
		private Brush
            m_brushScaleText,
            m_brushBackground,
			m_brushBackgroundGrid;
		private StringFormat m_TextFormat;
        private Cursor m_PaintCursor;
		/// <summary>
		/// Cached frame, rebuilt by PrepareBackgroundImage and copied for every preview.
		/// </summary>
		private Image m_BackgroundImage;
        /// <summary>
        /// Shape being drawn; its commit and cancel masks decide what Enter, Esc and clicks do.
        /// </summary>
        private GraphicComponent m_objGraphicComponent;
        /// <summary>
        /// True from the first left click in the paint area until a commit, a cancel or a component
        /// change.
        /// </summary>
        private bool m_bIsDrawing;
        /// <summary>
        /// Both in mm: where the current segment began, and the last mouse position inside the
        /// paint area.
        /// </summary>
        private PointF
            m_ptfStart,
            m_ptfCurrent;
        /// <summary>
        /// Set while the mouse is over the settings square, so its icon and hint are drawn once per
        /// visit.
        /// </summary>
        private bool m_bInSettingRect;
// 作图colors
        private Color
            m_colorScale = Color.Gray,
            m_colorScaleText = Color.FromArgb(100,100,100),
            m_colorScaleDynamicPointer = Color.Red,
            m_colorGridLineM = Color.DarkGoldenrod,
            m_colorGridLine = Color.FromArgb(160,220,200),
            m_colorBkPaintArea = Color.White;
// 固定尺寸
        private static readonly int
            rs_Clearance = 4,

            rs_ScaleVWidth = 36,
            rs_ScaleHHeight = 32,
            rs_ScaleClearance = 4,
            rs_ScaleLong = 12,
            rs_ScaleShort = 6;
// 事件
        public event dPosChanged OnCoordinateChanged;
        /// <summary>
        /// Raised by DoCommit with the committed component; a handler may assign a new
        /// GraphicComponent, which the panel then keeps.
        /// </summary>
        public event dDrawingCommitted OnDrawingCommited;
        /// <summary>
        /// Raised whenever the background bitmap is rebuilt, so anything it draws becomes part of
        /// every later frame.
        /// </summary>
        public event dDrawContent OnDraw;
        /// <summary>
        /// Receives status hints; an empty string is sent to clear them.
        /// </summary>
        public event dStringMessage OnStringMessage;

        public PaintPanel()
		{
            // 该调用是设置 Windows 窗体设计器所必需的。
            InitializeComponent();
		}
# region InitializeDrawing and DisposeDrawing
		/// <summary>
		/// Runs only once, since the StringFormat doubles as the created flag; the background brush
		/// takes BackColor as it is at that moment, so later BackColor changes don't reach it.
		/// </summary>
		private void InitializeDrawing()
		{
			if (m_TextFormat != null)
				return;
			m_TextFormat = new StringFormat();
			m_TextFormat.Alignment = StringAlignment.Center;
			m_TextFormat.LineAlignment = StringAlignment.Far;

			m_penScale = new Pen(m_colorScale);
			m_penGridLine = new Pen(m_colorGridLine);
			m_penGridLineM = new Pen(m_colorGridLineM);
			m_brushScaleText = new SolidBrush(m_colorScaleText);
			m_brushBackground = new SolidBrush(BackColor);
			m_brushBackgroundGrid = new SolidBrush(m_colorBkPaintArea);

			// Loads the cursor from a resource embedded under this type's namespace.
			m_PaintCursor = new System.Windows.Forms.Cursor(GetType(), "rPaintCursor.cur");
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		private void DisposeDrawing()
		{
			if (m_penScale != null)
				m_penScale.Dispose();
			if (m_penGridLine != null)
				m_penGridLine.Dispose();
			if (m_penGridLineM != null)
				m_penGridLineM.Dispose();
			if (m_brushScaleText != null)
				m_brushScaleText.Dispose();
			if (m_brushBackground != null)
				m_brushBackground.Dispose();
			if (m_brushBackgroundGrid != null)
				m_brushBackgroundGrid.Dispose();
            if (m_PaintCursor != null)
                m_PaintCursor.Dispose();

			// Nulling the fields lets the colour setters see that there is no pen or brush to
			// replace.
			m_penScale = null;
			m_penGridLine = null;
			m_penGridLineM = null;
			m_brushScaleText = null;
			m_brushBackground = null;
			m_brushBackgroundGrid = null;
            m_PaintCursor = null;
		}
# endregion
# region Override Methods
		/// <summary>
		/// Rebuilds and shows the background at the new size before base raises SizeChanged.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			PaintAll(null);
			base.OnSizeChanged(e);
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			PaintAll(e.Graphics);
		}
# endregion

# region Core Region
        /// <summary>
        /// Order matters: resources must exist before the bitmap is built, and the bitmap must
        /// exist before it is drawn.
        /// </summary>
        private void PaintAll(Graphics g)
        {
            InitializeDrawing();
            PrepareBackgroundImage();
            PaintImage(g, m_BackgroundImage);
        }
		private void PaintImage(Graphics g, Image image)
		{
            if (image == null)
                return;
			// With no Graphics given, draws straight onto the control, as callers outside paint
			// events need.
			if (g != null)
				g.DrawImageUnscaled(image, 0, 0);
			else
			{
				Graphics gs = this.CreateGraphics();
				gs.DrawImageUnscaled(image, 0, 0);
				gs.Dispose();
			}
		}
		private void PrepareBackgroundImage()
		{
			// A zero-size control can't back a Bitmap, so the old image is kept.
			if (this.Width <= 0 || this.Height <= 0)
				return;
			InitializeDrawing();

			if (m_BackgroundImage != null)
				m_BackgroundImage.Dispose();
			m_BackgroundImage = new Bitmap(this.Width, this.Height);
			// 使用该图片创建的Graphic援用
			Graphics g;
			g = Graphics.FromImage(m_BackgroundImage);
			// Layers are painted bottom-up: control colour, paint area, grid, rulers, then
			// subscriber content on top.
			g.FillRectangle(m_brushBackground, 0, 0, this.Width, this.Height);
			g.FillRectangle(m_brushBackgroundGrid, GetPaintRect());

			DrawPaintPanelGrid(g);// 绘制背景网格
			DrawHorizontalScaleBar(g);// 绘制横向标尺
			DrawVerticalScaleBar(g);// 绘制纵向标尺
            DrawContent(g);// -专用绘制

			g.Dispose();
		}
		/// <summary>
		/// Ticks run right from the origin, one per mm, hanging below a baseline 4 px under the
		/// origin; every fifth tick is 12 px long and labelled with its mm count, the others 6 px.
		/// With 30 columns the labels read 0, 5, … 30.
		/// </summary>
		private void DrawHorizontalScaleBar(Graphics g)
		{
			Point ptOrigin = GetOrigin();
			int nP1Y = 0; // 不同时候的Y值
			int nBaseY = ptOrigin.Y + rs_ScaleClearance; // 横向标尺的公共Y坐标
			int nX = ptOrigin.X;
			int nDX = GetMMWidth();

			for (int i=0 ; i<=GetMMCountH() ; i++)
			{
				nX = ptOrigin.X + i*nDX;
				nP1Y = nBaseY + rs_ScaleShort;

				if (i%5 == 0)
				{
					nP1Y = nBaseY + rs_ScaleLong;
					string str = i.ToString();
					SizeF sizeStr = g.MeasureString(str, this.Font);
					float fStrX = nX - sizeStr.Width/2.0f;
					float fStrY = nP1Y + 1;
					RectangleF rectStr = new RectangleF(fStrX, fStrY, sizeStr.Width, sizeStr.Height);
					g.DrawString(str, this.Font, m_brushScaleText, rectStr, m_TextFormat);
				}

				g.DrawLine(m_penScale, nX, nP1Y, nX, nBaseY);
			}

			// nX still holds the last tick, so the baseline spans exactly the ticked range.
			g.DrawLine(m_penScale, nX, nBaseY, ptOrigin.X, nBaseY);
		}
		private void DrawVerticalScaleBar(Graphics g)
		{
			Point ptOrigin = GetOrigin();
			int nBaseX = ptOrigin.X - rs_ScaleClearance; // 纵向标尺的公共X坐标
			int nY = ptOrigin.Y;
			int nP1X = 0;
			int nCountV = GetMMCountV();
			int nDY = GetMMWidth();

			for (int i=0 ; i<=nCountV ; i++)
			{
				// Client Y grows downwards, so moving up in mm subtracts.
				nY = ptOrigin.Y - i*nDY;
				nP1X = nBaseX - rs_ScaleShort;

				if (i%5 == 0)
				{
					nP1X = nBaseX - rs_ScaleLong;
					string strValue = i.ToString();
					SizeF sizeStr = g.MeasureString(strValue, this.Font);
					float fStrX = nP1X - sizeStr.Width;
					float fStrY = nY - sizeStr.Height/2.0f;
					RectangleF rectStr = new RectangleF(fStrX, fStrY, sizeStr.Width, sizeStr.Height);
					g.DrawString(strValue, this.Font, m_brushScaleText, rectStr, m_TextFormat);
				}

				g.DrawLine(m_penScale, nP1X, nY, nBaseX, nY);
			}

			g.DrawLine(m_penScale, nBaseX, ptOrigin.Y, nBaseX, nY);
		}
		/// <summary>
		/// Draws a line every half millimetre in both directions, using the darker pen where m is a
		/// multiple of 5.
		/// </summary>
		private void DrawPaintPanelGrid(Graphics g)
		{
			if (!m_bShowBkGridLines)
				return;
			Point ptOrigin = GetOrigin(); // 坐标原点
			int nDX = GetMMWidth(); // 1mm对应的宽度

			int nCountV = GetMMCountV();
			int lX = ptOrigin.X;
			int rX = ptOrigin.X + GetMMCountH()*nDX;
			int tY = ptOrigin.Y;
			int bY = ptOrigin.Y - GetMMCountV()*nDX;

			// 输出从上到下的每条线的pen的颜色从白到有，到白到有...的样式
			float m = 0f;
			// The condition lets m reach nCountV + 0.5, and the check below stops that extra line
			// outside the area. E.g. with nDX 6, nCountV 18 and origin Y 118, m 18.5 gives Y 7,
			// above the top edge at 10, so the loop ends.
			for ( ; (int)m <=nCountV ; m+=0.5f)
			{
				tY = (int)(ptOrigin.Y - m*nDX);
				if (tY < ptOrigin.Y - nDX*nCountV)
					break;

				Pen p = (m%5==0) ? m_penGridLineM : m_penGridLine;
				g.DrawLine(p, lX, tY, rX, tY);
			}
			// 输出从左到右的每条线的pen的颜色从白到有，到白到有... 的样式
			tY = ptOrigin.Y;
			m = 0;
			// nCountV is reused here for the horizontal mm count.
			nCountV = GetMMCountH();
			for ( ; (int)m <=nCountV ; m+=0.5f)
			{
				lX = (int)(ptOrigin.X + m*nDX);
				if (lX > ptOrigin.X + nCountV*nDX)
					break;

				Pen p = (m%5 == 0) ? m_penGridLineM : m_penGridLine;
				g.DrawLine(p, lX, tY, lX, bY);
			}
		}
		/// <summary>
		/// Subscribers get a PanelPaintGraphics over the background bitmap's Graphics.
		/// </summary>
		private void DrawContent(Graphics g)
		{
			if (OnDraw != null)
				OnDraw.Invoke(new PanelPaintGraphics(this, g));
		}

		/// <summary>
		/// Works on a copy so the cached background stays clean; each mouse move starts again from
		/// it, which erases the previous preview. The component first updates its points from the
		/// segment start and the mouse position, then draws them.
		/// </summary>
		private void DrawRubberStrip(PointF ptfMM)
		{
			Image image = (Image)this.m_BackgroundImage.Clone();
			Graphics g = Graphics.FromImage(image);
			DrawScale(g, ptfMM);
			if (GraphicComponent != null)
			{
				GraphicComponent.OnRubberStrip(m_ptfStart, ptfMM); // 为橡皮区组合数据
				GraphicComponent.OnDraw(new PanelPaintGraphics(this, g));
			}
			PaintImage(null, image);
			g.Dispose();
			image.Dispose();
		}
		/// <summary>
		/// Draws two dotted arrow lines from the paint area's right and top edges to the rulers,
		/// marking the mouse position.
		/// </summary>
		private void DrawScale(Graphics g, PointF ptfMM)
		{
			if (!m_bShowScaleDynamicPointer)
				return;

			Pen pen = new Pen(m_colorScaleDynamicPointer);
			pen.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
			pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

			Rectangle rectPaint = GetPaintRect(); // 作图区域
			Point ptOrigin = GetOrigin(); // 坐标原点
			// The pointer position comes in mm, so it is mapped back to client pixels.
			PointF ptf = MMToClient(ptfMM);
			if (g != null)
			{
				g.DrawLine(pen, rectPaint.Right, (float)ptf.Y, ptOrigin.X -rs_ScaleClearance, ptf.Y);
				g.DrawLine(pen, (float)ptf.X, rectPaint.Top, ptf.X, ptOrigin.Y + rs_ScaleClearance);
			}
			else
			{
				// With no Graphics, the lines go on a fresh copy of the background, which is
				// blitted whole so the previous pointer disappears.
				Image img = (Image)m_BackgroundImage.Clone();
				Graphics gImg = Graphics.FromImage(img);
				gImg.DrawLine(pen, rectPaint.Right, (float)ptf.Y, ptOrigin.X -rs_ScaleClearance, ptf.Y);
				gImg.DrawLine(pen, (float)ptf.X, rectPaint.Top, ptf.X, ptOrigin.Y + rs_ScaleClearance);
				gImg.Dispose();
				Graphics gs = this.CreateGraphics();
				gs.DrawImageUnscaled(img, 0, 0);
				gs.Dispose();
				img.Dispose();
			}
			pen.Dispose();
		}
		protected Point GetOrigin()
		{ // 原点坐标
			// Origin of the mm axes in client pixels: the bottom-left of the paint area, 36 px
			// from the left and 32 px above the bottom, leaving room for the rulers.
			return new Point(rs_ScaleVWidth, this.Height - rs_ScaleHHeight);
		}
		protected int GetMMCountH() // 获得横向毫米数
		{
			return m_nMMCountH;
		}
		protected int GetPaintWidth()
		{
			return GetMMWidth()*GetMMCountH();
		}
		/// <summary>
		/// Steps up from the origin one mm at a time until a row lies within nDY + 4 px of the top,
		/// and counts that row too; a width of 0 or less gives 0. E.g. origin Y 118 and 6 px per
		/// mm: the rows stop at Y 10, giving 18.
		/// </summary>
		protected int GetMMCountV()
		{ // 获得纵向毫米数
			Point ptOrigin = GetOrigin();
			int nDY = GetMMWidth(); // 1mm对应的高度
			if (nDY <= 0)
				return 0;
			int nY = ptOrigin.Y;
			int i = 1;
			while (nY > nDY + rs_Clearance)
			{
				nY = ptOrigin.Y - i*nDY;
				i++;
			}
			return i-1;
		}
		/// <summary>
		/// E.g. width 240, height 150 and 30 columns give 6 px per mm, so the area is 180 by 108 px
		/// at (36, 10).
		/// </summary>
		protected Rectangle GetPaintRect()
		{ // 作图区域
			int nDX = GetMMWidth(); // 1mm对应的宽度
			Rectangle rectPaint = new Rectangle();
			rectPaint.Width = GetMMCountH()*nDX;
			rectPaint.Height = GetMMCountV()*nDX;
			Point ptOrigin = GetOrigin();
			rectPaint.X = ptOrigin.X;
			rectPaint.Y = GetOrigin().Y - rectPaint.Height;

			return rectPaint;
		}
        /// <summary>
        /// Flips Y so that mm grow upwards from the origin. E.g. with origin (36,118) and 6 px per
        /// mm, client (66,88) gives (5,5).
        /// </summary>
        public PointF ClientToMM(float fX, float fY)
        { // 由Client坐标得到对应的mm值
            int nDX = GetMMWidth(); // 1mm对应的宽度
            Point ptOrigin = GetOrigin();
            return new PointF((float)(fX-ptOrigin.X)/ nDX, (float)(ptOrigin.Y-fY)/ nDX);
        }
        public PointF ClientToMM(PointF ptF)
        { // 由Client坐标得到对应的mm值
            return ClientToMM(ptF.X, ptF.Y);
        }
        /// <summary>
        /// The location is mapped like a point, with Y flipped; width and height are only scaled.
        /// </summary>
        public RectangleF ClientToMM(RectangleF rectF)
        { // 将Client中矩形数据转换为mm数据
            int nDX = GetMMWidth(); // 1mm对应的宽度
            rectF.Location = ClientToMM(rectF.Location);
            rectF.Width /= nDX;
            rectF.Height /= nDX;
            return rectF;
        }
        public PointF MMToClient(PointF ptf)
        { // 根据左下角坐标信息得到实际的客户坐标信息
            return MMToClient(ptf.X, ptf.Y);
        }
        public PointF MMToClient(float fX, float fY)
        { // 根据左下角坐标信息得到实际的客户坐标信息
            Point ptOrigin = GetOrigin();
            float fDX = GetMMWidth(); // 获得1mm所对应的客户宽度
            // Inverse of ClientToMM: with the numbers above, (5,5) mm maps back to (66,88).
            return new PointF(fX*fDX + ptOrigin.X, ptOrigin.Y - fY*fDX);
        }
        public RectangleF MMToClient(RectangleF rectF)
        {
            int nDX = GetMMWidth(); // 1mm对应的宽度
            rectF.Location = MMToClient(rectF.Location);
            rectF.Width *= nDX;
            rectF.Height *= nDX;
            return rectF;
        }
        public int GetMMWidth()
        { // 由横向毫米数得到最小单位毫米所代表的dot数
            // Integer division: (240 - 36 - 4) / 30 gives 6, not 6.67, so the paint area can end
            // short of the right edge. A control narrower than 40 px gives 0 or less, which
            // GetMMCountV treats as no rows.
            return (Width - rs_ScaleVWidth - rs_Clearance)/GetMMCountH();
        }

        private void InvokeStringMessage(String strInformation)
        {
            if (OnStringMessage != null)
                OnStringMessage.Invoke(strInformation);
        }
#endregion // Core Region
#region interface Method
        /// <summary>
		/// 刷新整个画布，用以重绘
		/// </summary>
		public new void Invalidate()
		{
			// Hides Control.Invalidate: it rebuilds the background and draws it at once instead of
			// queueing a paint; calls made through a Control reference still reach the base
			// version.
			PaintAll(null);
		}
        public bool ShowBkGridLines
        {
            set { m_bShowBkGridLines = value; }
            get { return m_bShowBkGridLines; }
        }
        public bool ShowScaleDynamicPointer
        {
            set { m_bShowScaleDynamicPointer = value; }
            get { return m_bShowScaleDynamicPointer; }
        }
        public Color ColorScale
        {
            set
            {
                m_colorScale = value;
                // Before InitializeDrawing runs there is no pen yet, and the stored colour is
                // picked up there instead; nothing is repainted here.
                if (m_penScale != null)
                {
                    m_penScale.Dispose();
                    m_penScale = new Pen(value);
                }
            }
            get { return m_colorScale; }
        }
        public Color ColorScaleText
        {
            set
            {
                m_colorScaleText = value;
                if (m_brushScaleText != null)
                {
                    m_brushScaleText.Dispose();
                    m_brushScaleText = new SolidBrush(value);
                }
            }
            get { return m_colorScaleText; }
        }
        public Color ColorScaleDynamicPointer
        {
            // Read on every pointer draw, so there is no cached pen to replace.
            set { m_colorScaleDynamicPointer = value; }
            get { return m_colorScaleDynamicPointer; }
        }
        public Color ColorGridLineM
        {
            set
            {
                m_colorGridLineM = value;
                if (m_penGridLineM != null)
                {
                    m_penGridLineM.Dispose();
                    m_penGridLineM = new Pen(value);
                }
            }
            get { return m_colorGridLineM; }
        }
        public Color ColorGridLine
        {
            set
            {
                m_colorGridLine = value;
                if (m_penGridLine != null)
                {
                    m_penGridLine.Dispose();
                    m_penGridLine = new Pen(value);
                }
            }
            get { return m_colorGridLine; }
        }
        public Color ColorBkPaintArea
        {
            set
            {
                m_colorBkPaintArea = value;
                if (m_brushBackgroundGrid != null)
                {
                    m_brushBackgroundGrid.Dispose();
                    m_brushBackgroundGrid = new SolidBrush(value);
                }
            }
            get { return m_colorBkPaintArea; }
        }
      	public int HorizontalMMCount
		{
			set
			{
				// Values of 1 or less are ignored, which keeps GetMMWidth's divisor above zero;
				// accepted values are shown at once.
				if (value > 1)
				{
					m_nMMCountH = value;
					Invalidate();
				}
			}
			get { return m_nMMCountH; } // 画布上每行包含的毫米数
		}
        public GraphicComponent GraphicComponent
        {
            set
            {
                // Switching component mid-drawing abandons the drawing and blits the clean
                // background to erase its preview; the old component's OnCancel is not called.
                if (m_bIsDrawing)
                {
                    m_bIsDrawing = false;
                    PaintImage(null, m_BackgroundImage);
                }
                m_objGraphicComponent = value;
            }
            get { return m_objGraphicComponent; }
        }
        /// <summary>
        /// Widened by 1 px because Rectangle.Contains excludes the right and bottom edges, so the
        /// outermost grid lines still count as inside.
        /// </summary>
        protected Rectangle GetMousePosVialdRectangle()
        { // 用于获得鼠标在此面板上的可用区域
            Rectangle rectPaint = GetPaintRect();
            rectPaint.Width += 1;
            rectPaint.Height += 1;
            return rectPaint;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (m_bIsDrawing)
            {
                if (e.KeyValue == (int)Keys.Enter)
                    OnOperation(DrawingOperation.eEnter);
                else if (e.KeyValue == (int)Keys.Escape)
                    OnOperation(DrawingOperation.eEsc);
            }
            base.OnKeyDown(e);
        }
        protected override void OnMouseMove(MouseEventArgs e)
        {
            Rectangle rectPaint = GetMousePosVialdRectangle();
            if (rectPaint.Contains(new Point(e.X, e.Y)))
            {
                m_bInSettingRect = false;
                if (Cursor != m_PaintCursor)
                    Cursor = m_PaintCursor;
                // Stored for OnOperation and DoCommit, which use this last in-area position rather
                // than the click point.
                m_ptfCurrent = ClientToMM(e.X, e.Y);
                if (OnCoordinateChanged != null)
                    OnCoordinateChanged.Invoke(m_ptfCurrent.X, m_ptfCurrent.Y);

                if (GraphicComponent != null)
                {
                    if (m_bIsDrawing)
                        DrawRubberStrip(m_ptfCurrent);
                    else
                        InvokeStringMessage("左键单击 =开始绘制" + GraphicComponent.Name + ";");
                }
                // While drawing, DrawRubberStrip has already drawn the pointer on its own copy.
                if (!m_bIsDrawing)
                    DrawScale(null, m_ptfCurrent);
            }
            else
            {
                Point ptOrigin = GetOrigin();
                // The settings square is 12 by 12 px, just left of the vertical ruler and below
                // the horizontal one; e.g. with origin (36,118) it starts at (20,122).
                rectPaint.X = ptOrigin.X - rs_ScaleClearance - rs_ScaleLong;
                rectPaint.Y = ptOrigin.Y + rs_ScaleClearance;
                rectPaint.Width = rs_ScaleLong;
                rectPaint.Height = rs_ScaleLong;

                if (rectPaint.Contains(new Point(e.X, e.Y)))
                {
                    // The icon and hint are sent only on entering the square, so moving within it
                    // doesn't redraw them.
                    if (!m_bInSettingRect)
                    {
                        m_bInSettingRect = true;
                        InvokeStringMessage("左键单击 =打开绘图面板选项对话框。");
                        Icon icon = new Icon(GetType(), "rSetting.ico");
                        if (icon != null)
                        {
                            Graphics g = this.CreateGraphics();
                            g.DrawIcon(icon, rectPaint);
                            g.Dispose();
                            icon.Dispose();
                        }
                    }
                }
                else
                {
                    // Every move outside both areas sends an empty hint.
                    m_bInSettingRect = false;
                    InvokeStringMessage("");
                }

                if (Cursor != DefaultCursor)
                    Cursor = DefaultCursor;
            }

            base.OnMouseMove(e);
        }
        protected override void OnMouseClick(MouseEventArgs e)
        {
            Rectangle rectPaint = GetMousePosVialdRectangle();
            if (rectPaint.Contains(new Point(e.X, e.Y))) // 在参与作图的范围内
            {
                if (GraphicComponent != null)
                {
                    if (e.Button == MouseButtons.Left)
                    {
                        // The first left click only fixes the start point; the component gets no
                        // points until the mouse moves.
                        if(!m_bIsDrawing)
                        {
                            m_ptfStart = ClientToMM(e.X, e.Y);
                            m_bIsDrawing = true;
                            InvokeDrawingMessage();
                        }
                        else
                            OnOperation(DrawingOperation.eMouseLeftClick);
                    }
                    else if (e.Button == MouseButtons.Right && m_bIsDrawing)
                        OnOperation(DrawingOperation.eMouseRightClick);
                }
                else
                    InvokeStringMessage("没有选择绘图对象。");
            }
            else // 不在参与作图的范围内
            {
                Point ptOrigin = GetOrigin();
                rectPaint.X = ptOrigin.X - rs_ScaleClearance - rs_ScaleLong;
                rectPaint.Y = ptOrigin.Y + rs_ScaleClearance;
                rectPaint.Width = rs_ScaleLong;
                rectPaint.Height = rs_ScaleLong;
                if (rectPaint.Contains(new Point(e.X, e.Y)))
                {
                    m_bInSettingRect = false;
                    // Modal; the panel is rebuilt afterwards so changed settings show.
                    SettingsForm settings = new SettingsForm(this);
                    settings.ShowDialog(this);
                    this.Invalidate();
                }
            }

            base.OnMouseClick(e);
        }

        /// <summary>
        /// A commit match wins over a cancel match. A left click found in neither mask starts the
        /// next segment at the last mouse position; other operations are ignored.
        /// </summary>
        private void OnOperation(DrawingOperation operationType)
        {
            if (GraphicComponent == null)
                return;
            if (IsOperationCommitted(operationType))
                DoCommit();
            else if (IsOperationCancel(operationType))
                DoCancel();
            else
            {
                if (operationType == DrawingOperation.eMouseLeftClick)
                {
                    m_ptfStart = m_ptfCurrent;
                    InvokeDrawingMessage();
                }
            }
        }
        private bool IsOperationCommitted(DrawingOperation operation)
        {
            // Flag test: true when any bit of the operation is set in the mask.
            return (GraphicComponent.OperationCommit & operation) != 0;
        }
        private bool IsOperationCancel(DrawingOperation operation)
        {
            return (GraphicComponent.OperationCancel & operation) != 0;
        }
        private void DoCommit()
        {
            // Held locally because an OnDrawingCommited handler may replace GraphicComponent; the
            // panel clears it only if it is still the same object.
            GraphicComponent graphicCommitted = GraphicComponent;
            graphicCommitted.OnCommitted(m_ptfStart, m_ptfCurrent);
            if (OnDrawingCommited != null)
                OnDrawingCommited.Invoke(graphicCommitted);
            if(GraphicComponent == graphicCommitted)
            {
                InvokeStringMessage("");
                // The setter sees m_bIsDrawing still true and blits the background; PaintAll then
                // rebuilds it with whatever OnDraw now paints.
                GraphicComponent = null;
            }
            m_bIsDrawing = false;
            PaintAll(null);
        }
        private void DoCancel()
        {
            // The component is kept for another attempt; clearing the flag and blitting the
            // background erases the preview.
            if (GraphicComponent != null)
                GraphicComponent.OnCancel();
            m_bIsDrawing = false;
            PaintImage(null, m_BackgroundImage);
        }
        /// <summary>
        /// Builds a hint from both masks; for ComponentLine (commit on Enter or left click, cancel
        /// on Esc) it reads "回车/左键单击 =确认; Esc =丢弃。"
        /// </summary>
        private void InvokeDrawingMessage()
        {
            if (GraphicComponent == null)
                return;
            string strMessage = "";
            bool bFlag = false;
            if (IsOperationCommitted(DrawingOperation.eEnter))
            {
                bFlag = true;
                strMessage += "回车";
            }
            if (IsOperationCommitted(DrawingOperation.eMouseLeftClick))
            {
                strMessage += (bFlag ? "/" : "") + "左键单击";
                bFlag = true;
            }
            if (IsOperationCommitted(DrawingOperation.eMouseRightClick))
            {
                strMessage += (bFlag ? "/" : "") + "右键单击";
            }
            // The confirm part is added only if some commit flag matched, while the discard suffix
            // is always appended, even with an empty cancel mask.
            if (strMessage != "")
                strMessage += " =确认; ";
            
            bFlag = false;
            if (IsOperationCancel(DrawingOperation.eEsc))
            {
                bFlag = true;
                strMessage += "Esc";
            }
            if (IsOperationCancel(DrawingOperation.eMouseLeftClick))
            {
                strMessage += (bFlag ? "/" : "") + "左键单击";
                bFlag = true;
            }
            if (IsOperationCancel(DrawingOperation.eMouseRightClick))
            {
                strMessage += (bFlag ? "/" : "") + "右键单击";
            }
            strMessage += " =丢弃。";

            InvokeStringMessage(strMessage);
        }
#endregion // end interface Method

#region 生成成分 代码

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PaintPanel
			// 
			this.BackColor = System.Drawing.Color.Gainsboro;
			this.Name = "PaintPanel";
			this.Size = new System.Drawing.Size(240, 150);
			this.ResumeLayout(false);

		}
		#endregion
#endregion
        /// <summary>
        /// 用于清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Releases the pens, brushes and cursor before the base control is disposed.
            DisposeDrawing();
            base.Dispose(disposing);
        }
	}
}
