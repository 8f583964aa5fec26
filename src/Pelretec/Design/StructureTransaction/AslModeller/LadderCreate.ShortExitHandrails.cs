/*
 * Builds mirrored pairs of solid primitives about x = 0: boxes, CreateRTOR pieces at box ends, and
 * cylinders along X. They form two rail levels of length CLE at height HEI, with end pieces at the
 * far end. Each method then builds a vertical post in a second substructure, moves it to x = 488
 * and adds a deep clone at x = -488 to m_newStruct. Sizes come from m_LadderSetting (HEI, CLE) and
 * ASLDefaultDatas.Instance (HC, HD, HI, OPID). The three methods share one layout: MLADWFSI
 * lengthens every rail by HI + HD/2, and MLADWFSO drops the lower pieces and the post by OPID.
 */
using Pelretec.FrameWork;
using Pelretec.Design.Primitives;
using Pelretec.Design.StructDomain;
using Pelretec.StructureTransaction.AslModeller;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructureTransaction.AslModeller
{
	internal partial class LadderCreate
	{
		#region 创建直梯
		/// <summary>
		/// Base layout whose rails end at y = CLE; the two other methods change this one's
		/// dimensions and keep its structure.
		/// </summary>
		private void MLADDFSK()
		{
			double HEI = m_LadderSetting.HEI;
			double CLE = m_LadderSetting.CLE;
			double HC = ASLDefaultDatas.Instance.HC;
			double HD = ASLDefaultDatas.Instance.HD;
			// A non-positive CLE returns before any substructure or geometry is created, so
			// nothing is added to m_newStruct.
			if (CLE <= 0)
				return;
			CreateSUBS();
			// If the given point is the box centre, length CLE - 43 centred at CLE/2 + 21.5 spans
			// y from 43 to CLE. For CLE = 1000 that is 957 long, centred at 521.5.
			GTDesBox _oBox = CreateBOX(8, CLE - 43, 65, 0, 5, 7, 0, new GePoint3d(-384, CLE / 2 + 21.5, HEI + HC * 2), 0, GeDirection3d.DOrigin);
			CreateBOX(8, CLE - 43, 65, 0, 5, 7, 0, new GePoint3d(384, CLE / 2 + 21.5, HEI + HC * 2), 0, GeDirection3d.DOrigin);
			// GetPoint(2) of the left box at x = -384 anchors the first piece. Adding 768 (2 ×
			// 384) gives the same point on the mirrored box at x = 384, so _oBox must stay the
			// left box.
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location, GeDirection3d.DY, GeDirection3d.DX);
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location.Translated(new GeVector3d(768, 0, 0)), GeDirection3d.DY, GeDirection3d.DX);

			// _oBox is reassigned to the lower left box at x = -319. Its mirror offset below is
			// 638, which is 2 × 319.
			_oBox = CreateBOX(8, CLE + 65, 65, 0, 5, 7, 5, new GePoint3d(-319, -65, HEI + HC), 5, GeDirection3d.DOrigin);
			CreateBOX(8, CLE + 65, 65, 0, 5, 7, 5, new GePoint3d(319, -65, HEI + HC), 5, GeDirection3d.DOrigin);
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location, GeDirection3d.DY, GeDirection3d.DX);
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location.Translated(new GeVector3d(638, 0, 0)), GeDirection3d.DY, GeDirection3d.DX);

			// Each pair runs along -X from its start point. The 100 long pair starts at -388 and
			// 488, ending at -488 and 388, so the two spans mirror each other.
			CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(-388, CLE - HD / 2, HEI + 2 * HC), 2, -GeDirection3d.DX);
			CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(488, CLE - HD / 2, HEI + 2 * HC), 2, -GeDirection3d.DX);
			// Likewise, 165 along -X from 488 reaches 323, and from -323 reaches -488. The boxes
			// at ±406, 165 wide, cover about the same x range.
			CreateCYLI(HD, 165, 0, 5, 7, 1, new GePoint3d(488, CLE - HD / 2, HEI + HC), 2, -GeDirection3d.DX);
			CreateCYLI(HD, 165, 0, 5, 7, 1, new GePoint3d(-323, CLE - HD / 2, HEI + HC), 2, -GeDirection3d.DX);

			CreateBOX(6, CLE, HC, 2, 2, 4, 0, new GePoint3d(-319, CLE / 2, HEI + HC / 2), 0, GeDirection3d.DOrigin);
			CreateBOX(6, CLE, HC, 2, 2, 4, 0, new GePoint3d(319, CLE / 2, HEI + HC / 2), 0, GeDirection3d.DOrigin);
			// Height HC + HD/2 centred at HEI + 1.5·HC + HD/4 runs from HEI + HC up to HEI + 2·HC
			// + HD/2. The upper side box thus meets the lower level and covers half the cylinder
			// diameter above it.
			CreateBOX(6, CLE, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(-384, CLE / 2, HEI + HC * 1.5 + HD * 0.25), 0, GeDirection3d.DOrigin);
			CreateBOX(6, CLE, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(384, CLE / 2, HEI + HC * 1.5 + HD * 0.25), 0, GeDirection3d.DOrigin);
			CreateBOX(65, CLE, 6, 2, 2, 4, 0, new GePoint3d(-351.5, CLE / 2, HEI + HC), 0, GeDirection3d.DOrigin);
			CreateBOX(65, CLE, 6, 2, 2, 4, 0, new GePoint3d(351.5, CLE / 2, HEI + HC), 0, GeDirection3d.DOrigin);
			CreateBOX(165, HD, HC, 2, 2, 4, 0, new GePoint3d(-406, CLE - HD / 2, HEI + HC / 2), 0, GeDirection3d.DOrigin);
			CreateBOX(165, HD, HC, 2, 2, 4, 0, new GePoint3d(406, CLE - HD / 2, HEI + HC / 2), 0, GeDirection3d.DOrigin);
			CreateBOX(100, HD, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(-438.5, CLE - HD / 2, HEI + HC * 1.5 + HD / 4), 0, GeDirection3d.DOrigin);
			CreateBOX(100, HD, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(438.5, CLE - HD / 2, HEI + HC * 1.5 + HD / 4), 0, GeDirection3d.DOrigin);

			// The post is built after this second CreateSUBS, so moving and cloning _oSub below
			// carries it along.
			SubStruct _oSub = CreateSUBS();
			// Cylinder HD wide and 2·HC long placed at local z = HC, which if centred spans z 0 to
			// 2·HC before the substructure is moved.
			GTDesCylinder _oCy = CreateCYLI(HD, HC * 2, 0, 5, 7, 0, new GePoint3d(0, 0, HC), 1, GeDirection3d.DZ);
			MPOSTK(_oCy, GeDirection3d.DX, GeDirection3d.DY);
			// Moves the post to the right end at (488, CLE - HD/2, HEI), lined up with the end
			// cylinders above.
			_oSub.Pos = _oSub.Pos.Translated(new GeVector3d(488, CLE - HD / 2, HEI));
			SubStruct _oSub1 = _oSub.DeepClone() as SubStruct;
			// The clone starts at x = 488; shifting by -976 places it at -488, the mirrored
			// position.
			_oSub1.Pos = _oSub1.Pos.Translated(new GeVector3d(-488 * 2, 0, 0));
			m_newStruct.AddSub(_oSub1);
		}
		#endregion

		#region 创建无框梯
		/// <summary>
		/// Same layout as MLADDFSK, but every rail ends at CLE + HI + HD/2 instead of CLE, and the
		/// end pieces and posts sit at y = CLE + HI.
		/// </summary>
		private void MLADWFSI()
		{
			double HEI = m_LadderSetting.HEI;
			double CLE = m_LadderSetting.CLE;
			double HC = ASLDefaultDatas.Instance.HC;
			double HI = ASLDefaultDatas.Instance.HI;
			double HD = ASLDefaultDatas.Instance.HD;
			if (CLE <= 0)
				return;
			CreateSUBS();
			// With L = CLE + HI + HD/2, length L - 43 centred at L/2 + 21.5 spans y from 43 to L,
			// the same pattern as in the base layout.
			GTDesBox _oBox = CreateBOX(8, CLE + HI + HD / 2 - 43, 65, 0, 5, 7, 0, new GePoint3d(-384, (CLE + HI + HD / 2) / 2 + 21.5, HEI + HC * 2), 0, GeDirection3d.DOrigin);
			CreateBOX(8, CLE + HI + HD / 2 - 43, 65, 0, 5, 7, 0, new GePoint3d(384, (CLE + HI + HD / 2) / 2 + 21.5, HEI + HC * 2), 0, GeDirection3d.DOrigin);
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location, GeDirection3d.DY, GeDirection3d.DX);
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location.Translated(new GeVector3d(768, 0, 0)), GeDirection3d.DY, GeDirection3d.DX);

			_oBox = CreateBOX(8, CLE + HD / 2 + 65 + HI, 65, 0, 5, 7, 5, new GePoint3d(-319, -65, HEI + HC), 5, GeDirection3d.DOrigin);
			CreateBOX(8, CLE + HD / 2 + 65 + HI, 65, 0, 5, 7, 5, new GePoint3d(319, -65, HEI + HC), 5, GeDirection3d.DOrigin);
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location, GeDirection3d.DY, GeDirection3d.DX);
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location.Translated(new GeVector3d(638, 0, 0)), GeDirection3d.DY, GeDirection3d.DX);

			CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(-388, CLE + HI, HEI + 2 * HC), 2, -GeDirection3d.DX);
			CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(488, CLE + HI, HEI + 2 * HC), 2, -GeDirection3d.DX);
			CreateCYLI(HD, 165, 0, 5, 7, 1, new GePoint3d(488, CLE + HI, HEI + HC), 2, -GeDirection3d.DX);
			CreateCYLI(HD, 165, 0, 5, 7, 1, new GePoint3d(-323, CLE + HI, HEI + HC), 2, -GeDirection3d.DX);

			// (CLE + HI)/2 + HD·0.25 equals (CLE + HI + HD/2)/2, so these rails span y from 0 to
			// CLE + HI + HD/2. For CLE = 1000, HI = 100 and HD = 40, that is 1120 long, centred at
			// 560.
			CreateBOX(6, CLE + HI + HD / 2, HC, 2, 2, 4, 0, new GePoint3d(-319, (CLE + HI) / 2 + HD * 0.25, HEI + HC / 2), 0, GeDirection3d.DOrigin);
			CreateBOX(6, CLE + HI + HD / 2, HC, 2, 2, 4, 0, new GePoint3d(319, (CLE + HI) / 2 + HD * 0.25, HEI + HC / 2), 0, GeDirection3d.DOrigin);
			CreateBOX(6, CLE + HI + HD / 2, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(-384, (CLE + HI) / 2 + HD * 0.25, HEI + HC * 1.5 + HD * 0.25), 0, GeDirection3d.DOrigin);
			CreateBOX(6, CLE + HI + HD / 2, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(384, (CLE + HI) / 2 + HD * 0.25, HEI + HC * 1.5 + HD * 0.25), 0, GeDirection3d.DOrigin);
			CreateBOX(65, CLE + HI + HD / 2, 6, 2, 2, 4, 0, new GePoint3d(-351.5, (CLE + HI) / 2 + HD * 0.25, HEI + HC), 0, GeDirection3d.DOrigin);
			CreateBOX(65, CLE + HI + HD / 2, 6, 2, 2, 4, 0, new GePoint3d(351.5, (CLE + HI) / 2 + HD * 0.25, HEI + HC), 0, GeDirection3d.DOrigin);
			// End boxes use y = CLE + HI, the same y as the cylinders above and the post
			// translation below.
			CreateBOX(165, HD, HC, 2, 2, 4, 0, new GePoint3d(-406, CLE + HI, HEI + HC / 2), 0, GeDirection3d.DOrigin);
			CreateBOX(165, HD, HC, 2, 2, 4, 0, new GePoint3d(406, CLE + HI, HEI + HC / 2), 0, GeDirection3d.DOrigin);
			CreateBOX(100, HD, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(-438.5, CLE + HI, HEI + HC * 1.5 + HD / 4), 0, GeDirection3d.DOrigin);
			CreateBOX(100, HD, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(438.5, CLE + HI, HEI + HC * 1.5 + HD / 4), 0, GeDirection3d.DOrigin);

			SubStruct _oSub = CreateSUBS();
			// MPOSTW is called without the second direction that MPOSTK and MPOSTOWX take.
			GTDesCylinder _oCy = CreateCYLI(HD, HC * 2, 0, 5, 7, 0, new GePoint3d(0, 0, HC), 1, GeDirection3d.DZ);
			MPOSTW(_oCy, GeDirection3d.DX);
			_oSub.Pos = _oSub.Pos.Translated(new GeVector3d(488, CLE + HI, HEI));
			SubStruct _oSub1 = _oSub.DeepClone() as SubStruct;
			_oSub1.Pos = _oSub1.Pos.Translated(new GeVector3d(-488 * 2, 0, 0));

			m_newStruct.AddSub(_oSub1);
		}
		#endregion

		#region 创建无框梯
		/// <summary>
		/// Same layout as MLADDFSK, but the lower side boxes, the lower end boxes and the post
		/// extend down by OPID below HEI.
		/// </summary>
		private void MLADWFSO()
		{
			double HEI = m_LadderSetting.HEI;
			double CLE = m_LadderSetting.CLE;
			double HC = ASLDefaultDatas.Instance.HC;
			double HD = ASLDefaultDatas.Instance.HD;
			double OPID = ASLDefaultDatas.Instance.OPID;
			if (CLE <= 0)
				return;
			CreateSUBS();
			GTDesBox _oBox = CreateBOX(8, CLE - 43, 65, 0, 5, 7, 0, new GePoint3d(-384, CLE / 2 + 21.5, HEI + HC * 2), 0, GeDirection3d.DOrigin);
			CreateBOX(8, CLE - 43, 65, 0, 5, 7, 0, new GePoint3d(384, CLE / 2 + 21.5, HEI + HC * 2), 0, GeDirection3d.DOrigin);
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location, GeDirection3d.DY, GeDirection3d.DX);
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location.Translated(new GeVector3d(768, 0, 0)), GeDirection3d.DY, GeDirection3d.DX);

			_oBox = CreateBOX(8, CLE + 65, 65, 0, 5, 7, 5, new GePoint3d(-319, -65, HEI + HC), 5, GeDirection3d.DOrigin);
			CreateBOX(8, CLE + 65, 65, 0, 5, 7, 5, new GePoint3d(319, -65, HEI + HC), 5, GeDirection3d.DOrigin);
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location, GeDirection3d.DY, GeDirection3d.DX);
			CreateRTOR(180, .1, 32.5, 8, 0, 5, 7, 0, _oBox.GetPoint(2).Axis.Location.Translated(new GeVector3d(638, 0, 0)), GeDirection3d.DY, GeDirection3d.DX);

			CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(-388, CLE - HD / 2, HEI + 2 * HC), 2, -GeDirection3d.DX);
			CreateCYLI(HD, 100, 0, 5, 7, 1, new GePoint3d(488, CLE - HD / 2, HEI + 2 * HC), 2, -GeDirection3d.DX);
			CreateCYLI(HD, 165, 0, 5, 7, 1, new GePoint3d(488, CLE - HD / 2, HEI + HC), 2, -GeDirection3d.DX);
			CreateCYLI(HD, 165, 0, 5, 7, 1, new GePoint3d(-323, CLE - HD / 2, HEI + HC), 2, -GeDirection3d.DX);

			// Height HC + OPID centred at HEI + HC/2 - OPID/2 spans z from HEI - OPID to HEI + HC.
			// The top stays where the base layout has it, and only the bottom drops by OPID.
			CreateBOX(6, CLE, HC + OPID, 2, 2, 4, 0, new GePoint3d(-319, CLE / 2, HEI + HC / 2 - OPID / 2), 0, GeDirection3d.DOrigin);
			CreateBOX(6, CLE, HC + OPID, 2, 2, 4, 0, new GePoint3d(319, CLE / 2, HEI + HC / 2 - OPID / 2), 0, GeDirection3d.DOrigin);
			CreateBOX(6, CLE, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(-384, CLE / 2, HEI + HC * 1.5 + HD * 0.25), 0, GeDirection3d.DOrigin);
			CreateBOX(6, CLE, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(384, CLE / 2, HEI + HC * 1.5 + HD * 0.25), 0, GeDirection3d.DOrigin);
			CreateBOX(65, CLE, 6, 2, 2, 4, 0, new GePoint3d(-351.5, CLE / 2, HEI + HC), 0, GeDirection3d.DOrigin);
			CreateBOX(65, CLE, 6, 2, 2, 4, 0, new GePoint3d(351.5, CLE / 2, HEI + HC), 0, GeDirection3d.DOrigin);
			// The lower end boxes get the same OPID extension, so they match the lowered side
			// boxes.
			CreateBOX(165, HD, HC + OPID, 2, 2, 4, 0, new GePoint3d(-406, CLE - HD / 2, HEI + HC / 2 - OPID / 2), 0, GeDirection3d.DOrigin);
			CreateBOX(165, HD, HC + OPID, 2, 2, 4, 0, new GePoint3d(406, CLE - HD / 2, HEI + HC / 2 - OPID / 2), 0, GeDirection3d.DOrigin);
			CreateBOX(100, HD, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(-438.5, CLE - HD / 2, HEI + HC * 1.5 + HD / 4), 0, GeDirection3d.DOrigin);
			CreateBOX(100, HD, HC + HD / 2, 2, 2, 4, 0, new GePoint3d(438.5, CLE - HD / 2, HEI + HC * 1.5 + HD / 4), 0, GeDirection3d.DOrigin);

			SubStruct _oSub = CreateSUBS();
			// Length 2·HC + OPID at z = HC - OPID/2 spans -OPID to 2·HC if centred. The top
			// matches the base post, and the bottom reaches OPID lower.
			GTDesCylinder _oCy = CreateCYLI(HD, HC * 2 + OPID, 0, 5, 7, 0, new GePoint3d(0, 0, HC - OPID / 2), 1, GeDirection3d.DZ);
			MPOSTOWX(_oCy, GeDirection3d.DX, GeDirection3d.DY);
			_oSub.Pos = _oSub.Pos.Translated(new GeVector3d(488, CLE - HD / 2, HEI));
			SubStruct _oSub1 = _oSub.DeepClone() as SubStruct;
			_oSub1.Pos = _oSub1.Pos.Translated(new GeVector3d(-488 * 2, 0, 0));
			m_newStruct.AddSub(_oSub1);
		}
		#endregion
	}
}
