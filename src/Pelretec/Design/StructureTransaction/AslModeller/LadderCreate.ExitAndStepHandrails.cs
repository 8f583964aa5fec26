/*
 * Builds a fixed ladder's side rails and handrails out of boxes, tori and cylinders, placed from
 * the setting values HEI and CLE and the shared defaults in ASLDefaultDatas. MLADWFSK lays out
 * mirrored pairs of rail parts along y up to CLE, then builds one sub-structure around a post,
 * moves it, and adds a copy mirrored across x to m_newStruct. ExecuteHandrail picks one of six
 * handrail builders from the PT default. MSTEPI, one of those builders, bends pipes from two given
 * cylinders down to new vertical pipes and places a cloned sub-structure with a post and plates.
 */
using System;
using Pelretec.CommonTransaction;
using Pelretec.Design.StructDomain;
using Pelretec.FrameWork;
using Pelretec.Design.Primitives;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.StructureTransaction.AslModeller;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
	#region 固定楼梯图形创建
	/// <summary>
	/// 创建AsL编制的固定楼梯
	/// </summary>
	internal partial class LadderCreate
	{
		#region 跑道创建
		/// <summary>
		/// 跑道创建
		/// </summary>
		private void MLADWFSK()
		{
			// The sizes are read once, and every position below is derived from them.
			double HEI = m_LadderSetting.HEI;
			double CLE = m_LadderSetting.CLE;
			double HC = ASLDefaultDatas.Instance.HC;
			double HD = ASLDefaultDatas.Instance.HD;
			//如果长度小于等于0则返回
			if(CLE <= 0.0) return;
			//创建梯级节组节
			this.CreateSUBS();
			//创建长扶手
			GTDesBox boxC = this.CreateBOX(8.0, CLE-43.0, 65.0, 0, 5, 7, 0,
				new GePoint3d(-384.0,CLE/2.0+21.5, HEI+HC*2.0), 0, GeDirection3d.DOrigin);
			// Each part is built as a pair at mirrored x values, here -384 and 384. The centre y,
			// CLE/2+21.5, is the midpoint of the span from 43 to CLE, which matches the length
			// CLE-43 given as the second size.
			this.CreateBOX(8.0, CLE-43.0, 65.0, 0, 5, 7, 0,
				new GePoint3d(384.0,CLE/2.0+21.5, HEI+HC*2.0), 0, GeDirection3d.DOrigin);

			// The torus is anchored at point 2 of the left long box. The copy for the right box is
			// shifted by 768, which is 384 minus -384, so it lands on the mirrored box without a
			// reference to that box.
			this.CreateRTOR(180.0,0.1, 32.5,8.0, 0, 5, 7, 0,boxC.GetPoint(2).Axis.Location,GeDirection3d.DY,GeDirection3d.DX);
			this.CreateRTOR(180.0,0.1, 32.5,8.0, 0, 5, 7, 0,boxC.GetPoint(2).Axis.Location.Translated(new GeVector3d(768.0,0,0)),GeDirection3d.DY,GeDirection3d.DX);
			//创建短扶手
			GTDesBox boxD = this.CreateBOX(8.0, CLE+65.0, 65.0, 0, 5, 7, 5,
				new GePoint3d(-319.0,-65.0,HEI+HC), 5, GeDirection3d.DOrigin);
			this.CreateBOX(8.0, CLE+65.0, 65.0, 0, 5, 7, 5,
				new GePoint3d(319.0,-65.0,HEI+HC), 5, GeDirection3d.DOrigin);
			// The short boxes follow the same scheme: 638 is the distance from x -319 to x 319.
			this.CreateRTOR(180.0,0.1, 32.5,8.0, 0, 5, 7, 0,boxD.GetPoint(2).Axis.Location,GeDirection3d.DY,GeDirection3d.DX);
			this.CreateRTOR(180.0,0.1, 32.5,8.0, 0, 5, 7, 0,boxD.GetPoint(2).Axis.Location.Translated(new GeVector3d(638.0,0,0)),GeDirection3d.DY,GeDirection3d.DX);
			//创建管件
			this.CreateCYLI(HD, 100.0, 0, 5, 7, 1,
				new GePoint3d(-388.0,CLE-HD/2.0,HEI+2.0*HC), 2, -GeDirection3d.DX);
			// These pipes sit at y CLE-HD/2, half of HD in from CLE. With CLE 3000 and HD 60 that
			// is 2970. The flanges and small base plates below use the same y.
			this.CreateCYLI(HD, 100.0, 0, 5, 7, 1,
				new GePoint3d(488.0,CLE-HD/2.0,HEI+2.0*HC), 2, -GeDirection3d.DX);
			this.CreateCYLI(HD, 165.0, 0, 5, 7, 1,
				new GePoint3d(488.0,CLE-HD/2.0,HEI+HC), 2, -GeDirection3d.DX);
			this.CreateCYLI(HD, 165.0, 0, 5, 7, 1,
				new GePoint3d(-323.0,CLE-HD/2.0,HEI+HC), 2, -GeDirection3d.DX);
			//创建侧板
			this.CreateBOX(6.0,CLE,HC,2, 2, 4, 0,new GePoint3d(-319.0,CLE/2.0,HEI+HC/2.0), 0, GeDirection3d.DOrigin);
			this.CreateBOX(6.0,CLE,HC,2, 2, 4, 0,new GePoint3d(319.0,CLE/2.0,HEI+HC/2.0), 0, GeDirection3d.DOrigin);
			//创建小盖
			this.CreateBOX(6.0,CLE,HC+HD/2.0,2, 2, 4, 0,new GePoint3d(-384.0,CLE/2.0,HEI+HC*1.5+HD/8.0*2), 0, GeDirection3d.DOrigin);
			this.CreateBOX(6.0,CLE,HC+HD/2.0,2, 2, 4, 0,new GePoint3d(384.0,CLE/2.0,HEI+HC*1.5+HD/8.0*2), 0, GeDirection3d.DOrigin);
			//创建大盖
			this.CreateBOX(65.0,CLE,6.0, 2, 2, 4, 0,new GePoint3d(-351.5,CLE/2.0,HEI+HC), 0, GeDirection3d.DOrigin);
			this.CreateBOX(65.0,CLE,6.0, 2, 2, 4, 0,new GePoint3d(351.5,CLE/2.0,HEI+HC), 0, GeDirection3d.DOrigin);
			//创建法兰
			this.CreateBOX(165.0, HD,HC, 2, 2, 4, 0,new GePoint3d(-406.0,CLE-HD/2.0,HEI+HC/2.0), 0, GeDirection3d.DOrigin);
			this.CreateBOX(165.0, HD,HC, 2, 2, 4, 0,new GePoint3d(406.0,CLE-HD/2.0,HEI+HC/2.0), 0, GeDirection3d.DOrigin);
			//创建小底板
			this.CreateBOX(100.0, HD,HC+HD/2.0, 2, 2, 4, 0, new GePoint3d(-438.5,CLE-HD/2.0,HEI+HC*1.5+HD/4.0), 0, GeDirection3d.DOrigin);
			this.CreateBOX(100.0, HD,HC+HD/2.0, 2, 2, 4, 0, new GePoint3d(438.5,CLE-HD/2.0,HEI+HC*1.5+HD/4.0), 0, GeDirection3d.DOrigin);
			//创建主结构节组节
			SubStruct subs =  this.CreateSUBS();
			//创建步长方向的圆管
			GTDesCylinder cyli = this.CreateCYLI(HD,HC*2.0, 0, 5, 7, 0,new GePoint3d(0.0,0.0,HC), 1, GeDirection3d.DZ);
			// The post cylinder must exist before MPOSTKW is called, because it is passed in
			// together with the DX and DY directions.
			MPOSTKW(cyli,GeDirection3d.DX,GeDirection3d.DY);
			//调整节组节的原点位置到下踏足的那个管子的位置
			subs.Pos = subs.Pos.Translated(new GeVector3d(488.0, CLE-HD/2.0, HEI));
			// Moving subs.Pos by 488 in x lines it up with the pipes at x 488 and y CLE-HD/2. The
			// deep clone is then moved by -976, so an offset of 488 becomes -488 on the mirrored
			// side. Only the clone is passed to AddSub here.
			SubStruct newSubs = subs.DeepClone() as SubStruct;
			//将新建的节组节平移设置在另外一边
			newSubs.Pos = newSubs.Pos.Translated(new GeVector3d(-976.0,0.0,0.0));
			m_newStruct.AddSub(newSubs);
		}
		/// <summary>
		/// 只创建指定的扶手
		/// </summary>
		/// <param name="box"></param>
		/// <param name="cyli1"></param>
		/// <param name="cyli2"></param>
		private void ExecuteHandrail(GTDesBox box, GTDesCylinder cyli1,GTDesCylinder cyli2)
		{
			// PT is upper-cased before each test, so "jf" and "JF" choose the same builder. The
			// five codes are checked in order, and each match returns at once.
			if(ASLDefaultDatas.Instance.PT.ToUpper() == "JF") 
			{
				this.MSTEPI(box,cyli1,cyli2);
				return ;
			}

			if(ASLDefaultDatas.Instance.PT.ToUpper() == "JE") 
			{
				this.MSTEPO(box,cyli1,cyli2);
				return ;
			}

			if(ASLDefaultDatas.Instance.PT.ToUpper() == "JK") 
			{
				this.MSTEPK(box,cyli1,cyli2);
				return ;
			}

			if(ASLDefaultDatas.Instance.PT.ToUpper() == "WF") 
			{
				this.MSTEPIW(box,cyli1,cyli2);
				return ;
			}

			if(ASLDefaultDatas.Instance.PT.ToUpper() == "WE") 
			{
				this.MSTEPOW(box,cyli1,cyli2);
				return ;
			}

			else
			{
				// Any PT value that matches none of the five codes falls through to MSTEPKW.
				this.MSTEPKW(box,cyli1,cyli2);
				return ;
			}
		}
		/// <summary>
		/// 直段扶手1：形状1
		/// 无色盘式
		/// </summary>
		/// <param name="box"></param>
		/// <param name="cyli1"></param>
		/// <param name="cyli2"></param>
		private void MSTEPI(GTDesBox box, GTDesCylinder cyli1,GTDesCylinder cyli2)
		{
			//得到默认值数据
			double HD	= ASLDefaultDatas.Instance.HD;	//管子的外径
			double HI	= ASLDefaultDatas.Instance.HI;	//伸船的长度
			double HER	= ASLDefaultDatas.Instance.HER;	//管子的中心距离法兰的位置
			double HC	= ASLDefaultDatas.Instance.HC;	//栏杆的高度
			//创建管子圆顶的托板
			GTDesBox boxD = this.CreateBOX(100.0+HER+HD/2, HD,HC*2.0+HD/2.0, 2, 2, 4, 0,
				GePoint3d.MaxValue, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
			//创建相贯的圆弧形
			GTDesCircularTorus circ = this.CreateCTOR(90.0, HER-HD/2,HER+HD/2, 0, 5, 7, 1, -GeDirection3d.DX,
				2, -GeDirection3d.DZ, 2, box.Pos);
			//平移该扶手到指定的位置
			circ.Pos = circ.Pos.Translated(new GeVector3d(-305.0-HD/2.0-HER, 75.0+HI, HC*2.0-HER+5.0));
			
			//计算扶手两边到位置
			double totalX = -circ.Pos.X;
			// totalX is the negated x of the first torus, so shifting by 2*totalX mirrors it
			// across x 0. A torus at x -420 gives totalX 420, and the second torus lands at x 420,
			// bent through DX instead of -DX.
			GTDesCircularTorus circ2 = this.CreateCTOR(90.0, HER-HD/2,HER+HD/2, 0, 5, 7, 1, GeDirection3d.DX,
				2, -GeDirection3d.DZ, 0, circ.Pos.Translated(new GeVector3d(2.0*totalX,0.0,0.0)));
			// The straight pipes start at point 1 of each torus. cyli11 and cyli22 later fix where
			// the two sub-structure copies are placed.
			GTDesCylinder cyli11 = this.CreateCYLI(HD,100.0, 0, 5, 7, 1,circ.GetPoint(1).Axis.Location, 1, GeDirection3d.DX);
			GTDesCylinder cyli22 = this.CreateCYLI(HD,100.0, 0, 5, 7, 2,circ2.GetPoint(1).Axis.Location, 1, GeDirection3d.DX);
			//创建圆弧下方的竖管
			GTDesCylinder cylU11 = this.CreateCYLI(HD,HC/2.0-HER, 0, 5, 7, 1,circ.GetPoint(2).Axis.Location, 1, GeDirection3d.DOrigin);
			GTDesCylinder cylU22 = this.CreateCYLI(HD,HC/2.0-HER, 0, 5, 7, 1,circ2.GetPoint(2).Axis.Location, 1, GeDirection3d.DOrigin);
			//计算第一个管子与柱子的相贯线
			GePoint3d pt1 = cyli1.GetPoint(1).Axis.Location;
			// The bend from the top of the vertical pipe cylU22 aims at the end of cyli1. The
			// given cylinders are therefore paired crosswise: cyli1 with the circ2 side and cyli2
			// with the circ side.
			GeDirection3d dirSK1 = new GeDirection3d( pt1 -cylU22.GetPoint(2).Axis.Location);
			GeVector3d srcV1 = cylU22.GetPoint(2).Axis.Location - cylU22.GetPoint(0).Axis.Location;
			GeVector3d tarV1 = pt1 - cylU22.GetPoint(2).Axis.Location;
			// The sweep angle is the angle between the pipe axis and the direction to the target
			// point, converted from radians to degrees; PI/2 gives 90.
			double disSK = srcV1.AngleTo(tarV1) / Math.PI * 180.0;
			GTDesCircularTorus circ11 = this.CreateCTOR(disSK, HER-HD/2,HER+HD/2, 0, 5, 7, 1, GeDirection3d.DZ,
				2, dirSK1, 1, cylU22.GetPoint(2).Axis.Location);
			//计算第一段直管子与圆弧的相贯线
			GePoint3d endPt1 = circ11.GetPoint(2).Axis.Location;
			// srcV1 is reused. It is first the axis of cyli1 toward its end, used to measure the
			// second bend, and then reversed to give the start direction passed to CreateCTOR.
			srcV1 = pt1 - cyli1.GetPoint(0).Axis.Location;
			tarV1 = endPt1 - pt1;
			disSK = srcV1.AngleTo(tarV1) / Math.PI * 180.0;
			srcV1 = cyli1.GetPoint(0).Axis.Location - cyli1.GetPoint(1).Axis.Location;
			GTDesCircularTorus circ111 = this.CreateCTOR(disSK, HER-HD/2,HER+HD/2, 0, 5, 7, 1, new GeDirection3d(srcV1),
				2, new GeDirection3d(tarV1), 1, cyli1.GetPoint(1).Axis.Location);
			GePoint3d startPt1 = circ111.GetPoint(2).Axis.Location;
			// The straight pipe between the two bends starts at the end of circ111, runs along SV,
			// and is as long as the distance between the ends of circ111 and circ11.
			GeVector3d SV = startPt1 - endPt1;
			this.CreateCYLI(HD,endPt1.DistanceTo(startPt1), 0, 5, 7, 1, startPt1, 1, 
				new GeDirection3d(SV));
			//计算第二根直管的连接的管子
			GePoint3d pt2 = cyli2.GetPoint(1).Axis.Location;
			// The same three steps repeat for the other side, pairing the vertical pipe under circ
			// with cyli2.
			GeDirection3d dirSK2 = new GeDirection3d( pt2 -cylU11.GetPoint(2).Axis.Location);
			srcV1 = cylU11.GetPoint(2).Axis.Location - cylU11.GetPoint(0).Axis.Location;
			tarV1 = pt2 - cylU11.GetPoint(2).Axis.Location;
			disSK = srcV1.AngleTo(tarV1) / Math.PI * 180.0;
			GTDesCircularTorus circ22 = this.CreateCTOR(disSK, HER-HD/2,HER+HD/2, 0, 5, 7, 1, GeDirection3d.DZ,
				2, dirSK2, 1, cylU11.GetPoint(2).Axis.Location);
			//计算连接的弧形与管子的焊接
			GePoint3d endPt2 = circ22.GetPoint(2).Axis.Location;
			GeVector3d srcV = pt2 - cyli2.GetPoint(0).Axis.Location;
			GeVector3d tarV = endPt2 - pt2;
			disSK = srcV.AngleTo(tarV) / Math.PI * 180.0;
			srcV = cyli2.GetPoint(0).Axis.Location - cyli2.GetPoint(1).Axis.Location;
			GTDesCircularTorus circ222 = this.CreateCTOR(disSK, HER-HD/2,HER+HD/2, 0, 5, 7, 1, new GeDirection3d(srcV),
				2, new GeDirection3d(tarV), 1, cyli2.GetPoint(1).Axis.Location);
			GePoint3d startPt2 = circ222.GetPoint(2).Axis.Location;
			SV = startPt2 - endPt2;
			this.CreateCYLI(HD,startPt2.DistanceTo(endPt2), 0, 5, 7, 1,startPt2, 1, 
				new GeDirection3d(SV));
			//创建下踏足节组节
			SubStruct subs =  this.CreateSUBS();
			GTDesCylinder cyli = this.CreateCYLI(HD,HC*2.0, 0, 5, 7, 0,new GePoint3d(0.0,0.0,-HC), 0, GeDirection3d.DOrigin);
			MPOST(cyli,GeDirection3d.DX);
            // boxD was created at GePoint3d.MaxValue and is only placed here, once the post
            // cylinder exists and MPOST has run.
            boxD.Pos = cyli.Pos;
            //将下踏足调整为顺管跑用的格式
            GeTransformation3d m = GeTransformation3d.Displacement(
                new GeGeneralCoordinateSystem3d(boxD.GetPoint(4).Axis.Location, boxD.GetPoint(4).Axis.Direction),
                new GeGeneralCoordinateSystem3d(boxD.GetPoint(0).Axis.Location, boxD.GetPoint(4).Axis.Direction));
            // The displacement maps the coordinate system at point 4 onto one at point 0 with the
            // same direction, so it moves the box by the offset between those two points.
            boxD.TransformBy(m);
			//进一步平移坐标系
			boxD.Pos = boxD.Pos.Translated(new GeVector3d(0.0,0.0,HD/4.0));
			//找到其大约的高度
			double vecLen = -boxD.Pos.Z;
			//创建连接到顶部管子的托板
			GTDesBox box11D = this.CreateBOX(100.0+HER+HD/2, HD,HC*2.0+HD/2.0, 2, 2, 4, 0,
				boxD.Pos, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
			// vecLen is the depth of boxD below z 0. The second plate is moved along x by twice
			// that depth, so a depth of 150 puts it 300 to the side.
			box11D.Pos = boxD.Pos.Translated(new GeVector3d(2*vecLen,0.0,0.0));
			//创建连接弧形吊着的梯级板子
			GTDesBox ladderBox1 = this.CreateBOX(61.0*10.0,60.0*10.0, HC*2.0+20.0*10.0, 2, 2, 4, 0,
				box11D.Pos, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
			// Sizes are written as multiples of ten: 61*10 is 610 and 60*10 is 600. Moving back by
			// vecLen puts this plate halfway in x between boxD and box11D.
			ladderBox1.Pos = ladderBox1.Pos.Translated(new GeVector3d(-vecLen,HD/2.0-30.0*10,HD/4.0-10.0*10));
			GTDesBox ladderBox = this.CreateBOX(61.0*10.0,60.0*10.0, 210.0*10.0, 1, 4, 5, 6,
				ladderBox1.GetPoint(6).Axis.Location, GeDirection3d.DOrigin, GeDirection3d.DOrigin);
			// The upper plate starts at point 6 of the lower plate and is raised another 200.
			ladderBox.Pos = ladderBox.Pos.Translated(new GeVector3d(0.0,0.0,20.0*10.0));

			// The sub-structure is placed at point 2 of cyli11, and its clone at point 1 of
			// cyli22. Only the clone is added to m_newStruct.
			subs.Pos  = cyli11.GetPoint(2).Axis.Location;
			SubStruct newSubs =  subs.DeepClone() as SubStruct;
			newSubs.Pos = cyli22.GetPoint(1).Axis.Location;
			m_newStruct.AddSub(newSubs);
		}
		#endregion
	}
		#endregion
}
