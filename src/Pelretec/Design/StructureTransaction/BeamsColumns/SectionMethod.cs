/*
 * Creates, locates and connects structural beam and column sections (StructSection) in a design
 * model. New sections are built from two world points or two SecondaryNode objects and stored in
 * the local frame of a storage area; pick helpers map a view-plane point to a node or to an end.
 * Connecting runs CanConnect, then createProcessor, which records a SecondaryNode and
 * SecondaryJoint on a clone of the owner section, moves the other section's end onto that node and
 * may call TrimTwoSection, which relies on BestPLineToTrim, GetTrimDirection and GetTrimPosition.
 * Geometry is compared in world coordinates and written back in the owner's local frame, and the
 * limits come from the shared BeamColumnSetting.Instance.
 */
using System;
using System.Collections.Generic;


using Pelretec.Design.StructDomain;

using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.FrameWork;
using Pelretec.CommonTransaction;


namespace Pelretec.Design.StructureTransaction.BeamsColumns
{
	/// <summary>
	/// Every member is static and the class has no fields, so callers pass in the sections,
	/// settings and the MultiCreateOperate that records additions.
	/// </summary>
	public class SectionMethod
	{
		// 通过给定的坐标创建结构的梁
		public static NodeObject NewSection(GePoint3d ptStart, GePoint3d ptEnd, sctnProfileSetting settings)
		{
			// 修改坐标到指定结构单元的局部坐标系
			if (settings.sctnStorageArea != null)
			{
				// The points arrive in world coordinates; multiplying by the inverted storage-area
				// transform expresses them in that area's frame. When sctnStorageArea is null they
				// are kept as given.
				GeTransformation3d transInverted = (settings.sctnStorageArea as DesignNodeObject).GetTransform().Inverted();
				ptStart = transInverted * ptStart;
				ptEnd = transInverted * ptEnd;
			}

			// The section is only built and returned; it is not attached to sctnStorageArea or to
			// any owner here.
			StructSection sctn = new StructSection();
			sctn.StartPosition = ptStart;
			sctn.EndPosition = ptEnd;
			// A null ProfileRef leaves Spref at whatever the StructSection constructor sets.
			if (settings.ProfileRef != null)
				sctn.Spref = settings.ProfileRef.Id;
			sctn.Jusline = settings.JustificationLine;
			sctn.MemLine = settings.MemberLine;
			sctn.Jline = settings.JointLine;
			// The two end directions point away from each other, e.g. start (0,0,0) and end
			// (5,0,0) give StartDrn +X and EndDrn −X.
			sctn.EndDrn = new GeDirection3d(ptStart - ptEnd);
			sctn.StartDrn = new GeDirection3d(ptEnd - ptStart);

			return sctn;			
		}

		// 通过给定两个SecondaryNode对象创建结构的梁
		public static NodeObject NewSection(NodeObject leftsnode, NodeObject rightsnode, sctnProfileSetting settings)
		{
			// Both nodes must be SecondaryNode objects with an owner; otherwise null is returned
			// and nothing is created.
			if (leftsnode == null || !(leftsnode is SecondaryNode) || leftsnode.Owner == null)
				return null;
			if (rightsnode == null || !(rightsnode is SecondaryNode) || rightsnode.Owner == null)
				return null;

			SecondaryNode snode = leftsnode as SecondaryNode;
			SecondaryNode rnode = rightsnode as SecondaryNode;

			// Each node's world point is its owner's world start plus ZDistance along the owner's
			// start-to-end direction, e.g. an owner from (0,0,0) along +X with ZDistance 4 gives
			// (4,0,0).
			double dist = snode.ZDistance;
			StructSection ownerSection = leftsnode.Owner as StructSection;
			GeDirection3d dir = new GeDirection3d(ownerSection.EndPositionWCS() - ownerSection.StartPositionWCS());
			GePoint3d pt1 = ownerSection.StartPositionWCS() + dir * dist;

			dist = rnode.ZDistance;
			ownerSection = rightsnode.Owner as StructSection;
			dir = new GeDirection3d(ownerSection.EndPositionWCS() - ownerSection.StartPositionWCS());
			GePoint3d pt2 = ownerSection.StartPositionWCS() + dir * dist;

			// The points are in world coordinates, so the first overload converts them into the
			// storage area's frame.
			return NewSection(pt1, pt2, settings);
		}

		// 通过一个梁对象和一个距离值找对应这个距离的SecondaryNode对象
		public static NodeObject FindSNodeByZDist(NodeObject sctn, double zdist)
		{
			// Returns the first SecondaryNode child, in SubObjects order, whose ZDistance is
			// within 1.0 of zdist; a null or non-StructSection input, or no match, yields null.
			if (!(sctn is StructSection))
				return null;

			foreach (NodeObject no in sctn.SubObjects)
			{
				if (no is SecondaryNode)
				{
					SecondaryNode sn = no as SecondaryNode;
					if (Math.Abs(sn.ZDistance - zdist) < 1.0)
						return sn;
				}
			}
			return null;
		}
        
        /// <summary>
        /// Finds the SecondaryNode of a section nearest a picked point as seen in the current view,
        /// or null when curNode is not a StructSection, there is no current document, or an end of
        /// the section is nearer.
        /// </summary>
        public static NodeObject FindSNodeByViewPoint(NodeObject curNode, GePoint3d pickPoint)
        {
            StructSection sctn = curNode as StructSection;
            if (sctn == null)
                return null;
            if (Application.DocumentManager.CurrentDocument == null)
                return null;
            IEditor ed = Application.DocumentManager.CurrentDocument.Editor;
            // 求出相机视角垂直的平面
            GePlane pTrans = new GePlane(GePoint3d.Origin, ed.GetViewDirectionCurrentViewportByWCS());
            // Section ends are flattened onto a plane through the world origin whose normal is the
            // view direction, which removes depth along the line of sight. The pick point is used
            // as given here, while JudgeIsStartByViewPoint projects it too.
            GePoint3d pStart = pTrans.GetOrthogonalProjection(sctn.StartPositionWCS());
            GePoint3d pEnd = pTrans.GetOrthogonalProjection(sctn.EndPositionWCS());
            GeDirection3d dirSectionTrans = new GeDirection3d(sctn.EndPositionWCS() - sctn.StartPositionWCS());
            // 1000000 is the starting bound, so a node at or beyond that distance from the pick is
            // never chosen.
            double distMin = 1000000;
            SecondaryNode snode = null;
            foreach (NodeObject no in sctn.SubObjects)
            {
                SecondaryNode sn = no as SecondaryNode;
                if (sn == null)
                    continue;
                GePoint3d ptNode = sctn.StartPositionWCS() + dirSectionTrans * sn.ZDistance;
                // 投影到垂直于相机视角的平面
                ptNode = pTrans.GetOrthogonalProjection(ptNode);
                // Strict less-than keeps the first of equally near nodes.
                if (pickPoint.DistanceTo(ptNode) < distMin)
                {
                    distMin = pickPoint.DistanceTo(ptNode);
                    snode = sn;
                }
            }
            // The node is returned only if it is no farther than both projected ends; e.g. with
            // the pick 2 from the start, 6 from the end and the nearest node 3 away, the result is
            // null.
            if (distMin > pStart.DistanceTo(pickPoint) || distMin > pEnd.DistanceTo(pickPoint))
                return null;
            return snode;
        }
        
        /// <summary>
        /// True when the pick, after projection onto the view plane, is strictly nearer the
        /// projected start than the projected end; a tie, a non-StructSection or no current
        /// document gives false.
        /// </summary>
        public static bool JudgeIsStartByViewPoint(NodeObject curNode, GePoint3d pickPoint)
        {
            StructSection sctn = curNode as StructSection;
            if (sctn == null)
                return false;
            if (Application.DocumentManager.CurrentDocument == null)
                return false;
            IEditor ed = Application.DocumentManager.CurrentDocument.Editor;
            // 求出相机视角垂直的平面
            GePlane pTrans = new GePlane(GePoint3d.Origin, ed.GetViewDirectionCurrentViewportByWCS());
            GePoint3d pStart = pTrans.GetOrthogonalProjection(sctn.StartPositionWCS());
            GePoint3d pEnd = pTrans.GetOrthogonalProjection(sctn.EndPositionWCS());
            // 投影到垂直于相机视角的平面
            pickPoint = pTrans.GetOrthogonalProjection(pickPoint);
            if (pStart.DistanceTo(pickPoint) < pEnd.DistanceTo(pickPoint))
                return true;
            return false;
        }

		/// <summary>
		/// Returns the key of the ownerSctn p-line that best meets the reference axis, or null if
		/// ownerSctn is null or no p-line qualifies.
		/// </summary>
		public static string BestPLineToTrim(StructSection ownerSctn, GeLine3d axisRef)
		{
			if (ownerSctn == null)
				return null;

			string strSkey = null;

			IList<string> pLines = ownerSctn.GetPLines();
			// angMin is only compared against and never lowered, so any p-line within 90 degrees
			// of the reversed reference direction passes. distMin and distBetween start at 1e7 as
			// bounds.
			double angMin = Math.PI / 2.0;
			double distMin = 1e7;
			double distBetween = 1e7;
			foreach (string sKey in pLines)
			{
				GmPPoint gp = ownerSctn.GetDesignPLine(sKey);
				if (gp == null)
					continue;

				// 修建的线与被修剪的线成锐角
				#region 计算最佳的PLine用来修剪
				GeDirection3d dirPline = gp.Axis.Direction;
				double angDifValue = dirPline.AngleTo(-axisRef.Direction);
				if (angDifValue < angMin)
				{
					GePoint3d ptInter = GePoint3d.Origin;
					// The p-line is taken as a line through its location parallel to the section
					// axis rather than along its own axis; if that line is parallel to axisRef the
					// key is skipped.
					if (IntersectWith(axisRef,
									  new GeLine3d(gp.Axis.Location, new GeDirection3d(ownerSctn.EndPositionWCS() - ownerSctn.StartPositionWCS())),
									  ref ptInter))
					{
						// distValue is how far the hit lies from axisRef's location. The plane
						// through the p-line location with normal axisRef × section direction is
						// parallel to both lines, so distPlaneValue is the perpendicular gap
						// between the p-line and the reference line.
						double distValue = ptInter.DistanceTo(axisRef.Location);
						GeDirection3d dirTemp = axisRef.Direction.Crossed(new GeDirection3d(ownerSctn.EndPositionWCS() - ownerSctn.StartPositionWCS()));
						GePlane planeTemp = new GePlane(gp.Axis.Location, dirTemp);
						double distPlaneValue = planeTemp.DistanceTo(axisRef);

						// 选择最佳的PLine，距离最近的PLine
						if (distValue <= distMin && distPlaneValue <= distBetween)
						{
							// Both measures must be no worse than the best so far, so a key that
							// is nearer but more offset is rejected; <= lets a later equal key
							// replace an earlier one.
							distBetween = distPlaneValue;
							distMin = distValue;
							strSkey = sKey;
						}
					}

				}
				#endregion
			}

			return strSkey;
		}

		// 两个梁可连接的情况
		public static bool CanConnect(StructSection ownerSctn, StructSection otherSctn, bool bStart, out string strErrMessage)
		{
            // 原先连接过了(bStart连接还是tend连接，检查一次都可以)
            StructJoint jointOrigin = (bStart ? otherSctn.JointStart : otherSctn.JointEnd);
            // The joint on the chosen end of otherSctn counts as an existing link when it connects
            // otherSctn and sits under a node owned by ownerSctn; the same pair is then not joined
            // twice.
            if(jointOrigin!=null && jointOrigin.Connect == otherSctn && jointOrigin.Owner.Owner ==  ownerSctn)
            {
                strErrMessage = "系统侦测到梁、柱已经连接在一起！";
                return false;
            }

			// Both sections are compared through their justification p-lines: each line passes
			// through the p-line location and runs along its section's start-to-end direction.
			GmPPoint plineOwner = ownerSctn.GetDesignPLine(ownerSctn.Jusline); // 修剪的目标
			GmPPoint plineOther = otherSctn.GetDesignPLine(otherSctn.Jusline);

			GeDirection3d dirOwner = new GeDirection3d(ownerSctn.EndPositionWCS() - ownerSctn.StartPositionWCS());
			GeDirection3d dirOther = new GeDirection3d(otherSctn.EndPositionWCS() - otherSctn.StartPositionWCS());

			GeLine3d lineOwner = new GeLine3d(plineOwner.Axis.Location, dirOwner);
			GeLine3d lineOther = new GeLine3d(plineOther.Axis.Location, dirOther);

			// 获得相交点
			GePoint3d ptTemp = GePoint3d.Origin;
			// ptTemp lies on lineOther, the first argument, at its closest approach to lineOwner.
			if (!IntersectWith(lineOther, lineOwner, ref ptTemp))
			{
				strErrMessage = "系统侦测到将要连接的柱或梁互相平行!";
				return false;
			}

			// 运算可能要伸长线或者缩减线
			GePoint3d ptOrigin = plineOther.Axis.Location;
			// ptOrigin is the p-line location at the connecting end of otherSctn; for the end, the
			// whole start-to-end vector is added.
			if (!bStart)
				ptOrigin += otherSctn.EndPositionWCS() - otherSctn.StartPositionWCS();

			// dirOffset = dirOwner × (dirOwner × dirOther) is perpendicular to the owner in the
			// plane of both directions. E.g. owner along X through the origin, other along Y
			// through x=3, z=1, connecting end at (3,2,1): dirOffset is −Y, distOverhang is 2 and
			// distOffset is 1.
			GeDirection3d dirTemp = dirOwner.Crossed(dirOther);
			GeDirection3d dirOffset = dirOwner.Crossed(dirTemp);
			GePlane planeTemp = new GePlane(lineOwner.Location, dirOffset);

			// 悬垂间距
			double distOverhang = planeTemp.DistanceTo(ptOrigin);

			// 偏移
			double distOffset = lineOwner.DistanceTo(lineOther);

			#region 检查悬垂是否超过设置值
			// Each limit applies only when its Active flag is set; the first failing check sets
			// the message and returns.
			if (BeamColumnSetting.Instance.ActiveOverHang && distOverhang > BeamColumnSetting.Instance.OverHangDist)
			{
				strErrMessage = "系统侦测到将要连接的柱或梁悬垂间距超过系统允许值!";
				return false;
			}
			#endregion
			#region 检查偏移是否超过设置值
			if (BeamColumnSetting.Instance.ActiveOffset && distOffset > BeamColumnSetting.Instance.OffsetDist)
			{
				strErrMessage = "系统侦测到将要连接的柱或梁偏移间距超过系统允许值!";
				return false;
			}
			#endregion

			#region 检查悬垂伸长线是否超过梁长
			// The hit is projected onto the owner's p-line axis; if its distance to either owner
			// endpoint exceeds the owner's length it lies off the member, e.g. length 10 and
			// distToStart 12 fails.
			double distSection = ownerSctn.StartPositionWCS().DistanceTo(ownerSctn.EndPositionWCS());
			GePoint3d ptInView = lineOwner.GetOrthogonalProjection(ptTemp);
			double distToStart = ptInView.DistanceTo(ownerSctn.StartPositionWCS());
			double distToEnd = ptInView.DistanceTo(ownerSctn.EndPositionWCS());
			// 如果不允许伸出
			if (!BeamColumnSetting.Instance.AllowOffEnds)
			{
				if (distToEnd > distSection || distToStart > distSection)
				{
					strErrMessage = "系统侦测到新的连接点在柱或梁体之外,但系统设置为不允许这样的连接产生!";
					return false;
				}
			}
			#endregion

			// On success the message is empty rather than null.
			strErrMessage = "";
			return true;
		}

        /// <summary>
        /// Returns the point on theLine nearest otherLine. otherLine is shifted onto the plane that
        /// contains theLine and is normal to both directions, making the lines coplanar before they
        /// are intersected. Parallel directions or an empty result give false and leave ptResult
        /// untouched.
        /// </summary>
        public static bool IntersectWith(GeLine3d theLine, GeLine3d otherLine, ref GePoint3d ptResult)
        {
            if (theLine.Direction.IsParallelTo(otherLine.Direction))
                return false;
            GeDirection3d dirTemp = theLine.Direction.Crossed(otherLine.Direction);
            GePlane planeTemp = new GePlane(theLine.Location, dirTemp);

            // 第二根线投影到与配置的线面
            // 垂直于面
            GePoint3d ptOrg = planeTemp.GetOrthogonalProjection(otherLine.Location);
            GeLine3d lineTemp = new GeLine3d(ptOrg, otherLine.Direction);

            GePoint3d[] ptes = theLine.IntersectWith(lineTemp);
            if (ptes.Length <= 0)
                return false;
            ptResult = ptes[0];

            return true;
        }
        /// <summary>
        /// Uses each p-line's own axis, unlike callers that rebuild lines along the section;
        /// ptResult is reset to the origin first.
        /// </summary>
        public static bool IntersectWith(GmPPoint thePpoint, GmPPoint otherPpoint, ref GePoint3d ptResult)
        {
            GeLine3d theLine = new GeLine3d(thePpoint.Axis);
            GeLine3d otherLine = new GeLine3d(otherPpoint.Axis);
            ptResult = GePoint3d.Origin;
            return IntersectWith(theLine, otherLine, ref ptResult);
        }


        /// <summary>
        /// Returns the p-line axis direction unchanged after checking it. The side direction is
        /// perpendicular to the section within the plane of the section and refLine; when
        /// ActiveAngle is set the p-line may deviate from it by at most Angle degrees, otherwise an
        /// exception giving both angles in degrees to two decimals is thrown. A missing p-line also
        /// throws.
        /// </summary>
        public static GeDirection3d GetTrimDirection(StructSection ownerSctn, string strSkey, GeLine3d refLine)
        {
            GmPPoint plineToTrim = ownerSctn.GetDesignPLine(strSkey);
            if (plineToTrim == null)
                throw new Exception("系统出现错误，没有找到指定的PLine!");
            GeDirection3d dirRefSection = new GeDirection3d(ownerSctn.EndPositionWCS() - ownerSctn.StartPositionWCS());
            // 参考线与被修剪梁的平面
            GeDirection3d dirTemp = dirRefSection.Crossed(refLine.Direction);
            // 被修剪梁的面的垂直方向
            GeDirection3d dirRefSectionSide = dirTemp.Crossed(dirRefSection);
            // 被修剪梁的修剪线方向
            GeDirection3d dirRefPline = plineToTrim.Axis.Direction;
            // 修剪线与被修剪梁的面的垂直方向的夹角,不能超过用户设定值
            double angleData = dirRefPline.AngleTo(dirRefSectionSide);
            if ((BeamColumnSetting.Instance.ActiveAngle) && (angleData > (BeamColumnSetting.Instance.Angle) / 180 * Math.PI))
            {
                double angleValue = angleData / Math.PI * 180;
                string strMessage = string.Format("{0}夹角超过系统允许值{1}", angleValue.ToString("f2"), BeamColumnSetting.Instance.Angle.ToString("f2"));
                throw new Exception(strMessage);
            }
            return dirRefPline;
        }
        /// <summary>
        /// Returns where refLine meets a line through the p-line location parallel to the section;
        /// the point lies on refLine because refLine is passed first. Throws on a missing p-line or
        /// parallel lines.
        /// </summary>
        public static GePoint3d GetTrimPosition(StructSection ownerSctn, string strSkey, GeLine3d refLine)
        {
            GmPPoint plineToTrim = ownerSctn.GetDesignPLine(strSkey);
            if (plineToTrim == null)
                throw new Exception("系统出现错误，没有找到指定的PLine!");
            GeDirection3d dirRefSection = new GeDirection3d(ownerSctn.EndPositionWCS() - ownerSctn.StartPositionWCS());
            GeLine3d lineTrim = new GeLine3d(plineToTrim.Axis.Location, dirRefSection);

            GePoint3d ptTemp = GePoint3d.Origin;
            if (!IntersectWith(refLine, lineTrim, ref ptTemp))
                throw new Exception("系统侦测到两条直线平行!");
            return ptTemp;
            
        }

        // 根据设定的值修改一个梁，使其与另一个梁连接
        public static bool TrimTwoSection(StructSection ownerSctn, StructSection otherSctn)
		{
            // The end of otherSctn nearer ownerSctn's axis is the one trimmed.
            bool bStart = StartHeadNearReference(ownerSctn, otherSctn);
            return TrimTwoSection(ownerSctn, otherSctn, bStart);
        }
        public static bool TrimTwoSection(StructSection ownerSctn, StructSection otherSctn, bool bStart)
        {
			// ptStart is the connected end of otherSctn and ptEnd the far end, so the reference
			// line runs from the far end toward the connection.
			GePoint3d ptStart = GePoint3d.Origin, ptEnd = GePoint3d.Origin;
			if (bStart)
			{
				ptStart = otherSctn.StartPositionWCS();
				ptEnd = otherSctn.EndPositionWCS();
			}
			else
			{
				ptStart = otherSctn.EndPositionWCS();
				ptEnd = otherSctn.StartPositionWCS();
			}

			try
			{
				string strKey = BestPLineToTrim(ownerSctn, new GeLine3d(ptEnd, new GeDirection3d(ptStart - ptEnd)));
				if(strKey == null)
					return false;

				// GetTrimDirection receives the reversed direction, while BestPLineToTrim and
				// GetTrimPosition get far end to connection.
				GeDirection3d dirTrim = GetTrimDirection(ownerSctn, strKey, new GeLine3d(ptEnd, new GeDirection3d(ptEnd - ptStart)));
				GePoint3d ptTrim = GetTrimPosition(ownerSctn, strKey, new GeLine3d(ptEnd, new GeDirection3d(ptStart - ptEnd)));

				// New values are written in the frame of otherSctn's owner; with no owner the
				// identity keeps them in world coordinates.
				GeTransformation3d transInverted = GeTransformation3d.Identity;
				if (otherSctn.Owner != null)
					transInverted = (otherSctn.Owner as DesignNodeObject).GetTransform().Inverted();

				// Only the connected end moves, and its end direction becomes the p-line axis, not
				// the section axis.
				if (bStart)
				{
					otherSctn.StartPosition = transInverted * ptTrim;
					otherSctn.StartDrn = transInverted * dirTrim;
				}
				else
				{
					otherSctn.EndPosition = transInverted * ptTrim;
					otherSctn.EndDrn = transInverted * dirTrim;
				}
			}
			catch (Exception ex)
			{
				// Every helper that throws runs before any position is written, so on false the
				// section keeps its previous ends.
				ErrorManager.Error(ex);
				return false;
			}
			return true;
		}

		// 根据ID找到Joint对象从指定的section对象
		public static SecondaryJoint GetJointFormSection(StructSection ownerSctn, string strId)
		{
			// Searches two levels, the section's children and their children, comparing Cref's
			// string form to strId; the first match wins, otherwise null.
			foreach (NodeObject no in ownerSctn.SubObjects)
			{
				foreach (NodeObject subno in no.SubObjects)
				{
					if (subno is SecondaryJoint && (subno as SecondaryJoint).Cref.ToString() == strId)
						return subno as SecondaryJoint;
				}
			}
			return null;
		}

		// 根据Z距离找到SecondaryNode对象从指定的section对象
		public static SecondaryNode GetSnodeFormSection(StructSection ownerSctn, double dDist)
		{
			foreach (NodeObject no in ownerSctn.SubObjects)
			{
				// A node matches when its ZDistance is within JointRadius of dDist; the first in
				// SubObjects order is returned.
				if (no is SecondaryNode && Math.Abs(dDist - (no as SecondaryNode).ZDistance) < BeamColumnSetting.Instance.JointRadius)
					return no as SecondaryNode;
			}
			return null;
		}

		#region 创建梁柱构件
		/// <summary>
		/// Connects otherSctn to ownerSctn at the end chosen by StartHeadNearReference. The
		/// CanConnect message is dropped, and exceptions are reported through ErrorManager; both
		/// cases give false.
		/// </summary>
		public static bool createConnectBetweenSection(StructSection ownerSctn, StructSection otherSctn, MultiCreateOperate createOper)
		{
			try
			{
				string strErrMessage = "";
				bool bStart = StartHeadNearReference(ownerSctn, otherSctn);
				if (!CanConnect(ownerSctn, otherSctn, bStart, out strErrMessage))
					return false;
				// 把两个梁连接起来的时候先克隆一次，确保连接失败的情况下，梁能够保持原状
				if (!createProcessor(ownerSctn, otherSctn, bStart, BeamColumnSetting.Instance.TrimToBest, createOper))
					return false;
				return true;
			}
			catch (Exception ex)
			{
				ErrorManager.Error(ex);
			}
			return false;
		}

        // 找出与另一个梁相连的梁柱集合
        public static IList<StructSection> FindLinkToSctns(StructSection linkSctn, IList<StructSection> sctnBound)
        {
            // Returns each section in sctnBound other than linkSctn that passes CanConnect, each
            // tested at the end of linkSctn nearer its own axis; input order is kept.
            List<StructSection> resultSetcion = new List<StructSection>();
            foreach (StructSection sctn in sctnBound)
            {
                if (sctn == linkSctn)
                    continue;
                bool bStart = StartHeadNearReference(sctn, linkSctn);
                string strErrorMessage = "";
                if (CanConnect(sctn, linkSctn, bStart, out strErrorMessage))
                    resultSetcion.Add(sctn);
            }
            return resultSetcion;
        }
		/// <summary>
		/// Joins otherSctn to at most one owner at each end, with owners grouped by which end of
		/// otherSctn lies nearer their axis.
		/// </summary>
		public static bool createConnectBetweenSection(IList<StructSection> ownerList, StructSection otherSctn, MultiCreateOperate createOper)
		{
            // 把梁分离，判断是连在头部还是尾部
            List<StructSection> secStart = new List<StructSection>();
            List<StructSection> secEnd = new List<StructSection>();
            foreach (StructSection section in ownerList)
            {
                if (StartHeadNearReference(section, otherSctn))
                    secStart.Add(section);
                else
                    secEnd.Add(section);
            }

            // A column is tried first. If there is none or it fails CanConnect, the loop takes the
            // first other section that passes; meeting the rejected column only clears curStart,
            // so if nothing passes curStart ends null.
            StructSection curStart = GetColumnFromList(secStart);
            bool bResult1 = false;
            // 头部的创建过程
            {
                #region 完成连接前的检查
                string strErrMessage = "";
                // 有几个梁可以连上，优先选择柱子
                if ((curStart == null) || !CanConnect(curStart, otherSctn, true, out strErrMessage))
                {
                    foreach (StructSection sectionSel in secStart)
                    {
                        if ((curStart != null) && (sectionSel == curStart))
                            curStart = null;
                        else if (CanConnect(sectionSel, otherSctn, true, out strErrMessage))
                        {
                            curStart = sectionSel;
                            break;
                        }
                    }
                }
                #endregion

                if (curStart != null)
                    bResult1 = createProcessor(curStart, otherSctn, true, BeamColumnSetting.Instance.TrimToBest, createOper);
            }
            // 尾部的创建过程
            StructSection curEnd = GetColumnFromList(secEnd);
            bool bResult2 = false;
            {
                #region 完成连接前的检查
                string strErrMessage = "";
                // The end group repeats the same choice with bStart false.
                if ((curEnd == null) || !CanConnect(curEnd, otherSctn, false, out strErrMessage))
                {
                    foreach (StructSection sectionSel in secEnd)
                    {
                        if ((curEnd != null) && (sectionSel == curEnd))
                            curEnd = null;
                        else if (CanConnect(sectionSel, otherSctn, false, out strErrMessage))
                        {
                            curEnd = sectionSel;
                            break;
                        }
                    }
                }
                #endregion

                if (curEnd != null)
                    bResult2 = createProcessor(curEnd, otherSctn, false, BeamColumnSetting.Instance.TrimToBest, createOper);
                #region 检查结果
                // False when neither end found an owner or neither createProcessor call succeeded;
                // one success at either end gives true.
                if (curStart == null && curEnd == null)
                    return false;
                #endregion

                #region 检查结果
                if (!(bResult1 || bResult2))
                    return false;
                #endregion
            }

            return true;
		}
        /// <summary>
        /// Entry for callers that already hold a clone of ownerSctn; trimming follows TrimToBest.
        /// </summary>
        public static bool CreateProecssor(StructSection ownerSctn, StructSection ownerSctnClone, StructSection otherSctn,bool bStart ,MultiCreateOperate operCreate)
        {
            return createProcessor(ownerSctn, ownerSctnClone, otherSctn, bStart, BeamColumnSetting.Instance.TrimToBest, operCreate);
        }

        /// <summary>
        /// Makes the clone itself and then runs the full processor with it.
        /// </summary>
        private static bool createProcessor(StructSection ownerSctn, StructSection otherSctn, bool bStart, bool bTrim, MultiCreateOperate operCreate)
		{
			StructSection ownerSctnClone = ownerSctn.Clone() as StructSection;
            return createProcessor(ownerSctn, ownerSctnClone, otherSctn, bStart, bTrim, operCreate);
		}

		/// <summary>
		/// Records the link and moves otherSctn's connecting end onto it. A node within JointRadius
		/// on the clone is reused, otherwise one is made; either way a new SecondaryJoint
		/// referencing otherSctn is added, its Id is stored in JoiStart or JoiEnd per bStart, and
		/// the addition is logged in operCreate.
		/// </summary>
		private static bool createProcessor(StructSection ownerSctn, StructSection ownerSctnClone, StructSection otherSctn, bool bStart, bool bTrim, MultiCreateOperate operCreate)
		{
			// 把梁连上交叉的梁
			GePoint3d ptTemp = GePoint3d.Origin;
			if (!IntersectWith(new GeLine3d(ownerSctn.StartPositionWCS(), ownerSctn.EndPositionWCS()), 
								new GeLine3d(otherSctn.StartPositionWCS(), otherSctn.EndPositionWCS()), ref ptTemp))
				return false;
			// dist is a plain distance from the owner's world start to the crossing point on the
			// owner's axis, so it is never negative; it serves both as lookup key and as the new
			// node's ZDistance.
			double dist = ptTemp.DistanceTo(ownerSctn.StartPositionWCS());

			// 去克隆出来的梁中寻找对应的SecondaryNode
			SecondaryNode sn = GetSnodeFormSection(ownerSctnClone, dist);
			// 新建立一个连接点和SecondaryJoint
			if (sn == null)
			{
				// 创建SecondaryNode到克隆梁
				sn = new SecondaryNode();
				// The node becomes a child of the clone, but its Owner is the original section,
				// and operCreate records it under ownerSctn.
				ownerSctnClone.AddSub(sn);
				sn.Owner = ownerSctn;
				sn.ZDistance = dist;

				// 创建SecondaryJoint
				SecondaryJoint joint = new SecondaryJoint();
				joint.Cref = otherSctn.Id;
				sn.AddSub(joint);
				// BuildObjectsId runs after the joint is placed under the node and before joint.Id
				// is read into JoiStart or JoiEnd.
				ownerSctn.Accessor.BuildObjectsId(sn);
				// 设置被引用的梁的JoiStart
				if (bStart)
					otherSctn.JoiStart = joint.Id;
				else
					otherSctn.JoiEnd = joint.Id;
				// 交叉的梁被添加的时候要记录
				operCreate.Add(sn, ownerSctn);
			}
			// 新建立一个SecondaryJoint加入连接点
			else
			{
				// 创建SecondaryJoint
				SecondaryJoint joint = new SecondaryJoint();
				// Here the joint is linked by setting Owner rather than AddSub, and it is logged
				// under the existing node.
				joint.Owner = sn;
				joint.Cref = otherSctn.Id;
				sn.Accessor.BuildObjectsId(joint);
				// 交叉的梁被添加的时候要记录
				operCreate.Add(joint, sn);
				// 设置被引用的梁的JoiStart
				if (bStart)
					otherSctn.JoiStart = joint.Id;
				else
					otherSctn.JoiEnd = joint.Id;
			}
			GePoint3d ptSectionStart = GePoint3d.Origin;
			// The node's world position is the translation part of its transform; it is mapped
			// into the frame of otherSctn's owner, so otherSctn needs a DesignNodeObject owner at
			// this point, unlike in TrimTwoSection.
			GeTransformation3d transfSn = sn.GetTransform(null);
			ptSectionStart = new GePoint3d(transfSn.TranslationPart);

			// 修剪梁
			GeTransformation3d transInverted = (otherSctn.Owner as DesignNodeObject).GetTransform().Inverted();
			ptSectionStart = transInverted * ptSectionStart;
			if (bStart)
				otherSctn.StartPosition = ptSectionStart;
			else
				otherSctn.EndPosition = ptSectionStart;

			// The direction is rebuilt from the section's world endpoints and brought into the
			// owner frame; StartDrn and EndDrn are opposite, and both keep their old values when
			// the ends coincide.
			GeVector3d vectorTemp = (otherSctn.EndPositionWCS() - otherSctn.StartPositionWCS());
			vectorTemp = transInverted * vectorTemp;
			// angleTo参数不能为零向量
			if (vectorTemp.Magnitude != 0)
			{
				GeDirection3d dirOtherSectionStart = (GeDirection3d)vectorTemp;
				otherSctn.StartDrn = dirOtherSectionStart;
				otherSctn.EndDrn = -dirOtherSectionStart;
			}

			#region 是否修剪
			// TrimTwoSection's result is ignored; true is returned once the link exists.
			if (bTrim)
				TrimTwoSection(ownerSctn, otherSctn, bStart);
			#endregion

            return true;
		}

        // 列表中的最佳节点
        public static StructSection GetColumnFromList(IList<StructSection> sctnList)
        {
            // Returns the first section whose Purpose is exactly "COLUMN"; null for an empty list
            // or when none is a column.
            foreach (StructSection section in sctnList)
            {
				if (section.Purpose != null && (section.Purpose == "COLUMN"))
                    return section;
            }
            return null;
        }
		#endregion

        /// <summary>
        /// 判断链接的梁的始端是否靠近基准梁
        /// </summary>
        /// <param name="ownerSctn"></param>
        /// <param name="otherSctn"></param>
        /// <returns></returns>
        public static bool StartHeadNearReference(StructSection ownerSctn, StructSection otherSctn)
        {
            // Compares the perpendicular distances of otherSctn's two ends from ownerSctn's
            // infinite axis, e.g. start 0.5 away and end 8 away gives true; equal distances give
            // false.
            GeLine3d lineRef = new GeLine3d(ownerSctn.StartPositionWCS(), ownerSctn.EndPositionWCS());
            GePoint3d ptTemp = otherSctn.StartPositionWCS();
            GePoint3d ptOnRef = lineRef.GetOrthogonalProjection(ptTemp);
            double distStart = ptOnRef.DistanceTo(ptTemp);
            ptTemp = otherSctn.EndPositionWCS();
            ptOnRef = lineRef.GetOrthogonalProjection(ptTemp);
            double distEnd = ptOnRef.DistanceTo(ptTemp);
            return (distEnd > distStart);
        }

        public static StructSection GetConnectSctnReferenceOther(SecondaryNode sNode, StructSection sctnSecond)
        {
            // The list holds the sections joined at sNode whose other end sits on sctnSecond; one
            // is returned as is, several are narrowed below, and none falls back to a direction
            // test.
            IList<StructSection> sectList = FindAllSctnBetweenJoints(sNode, sctnSecond);
            if (sectList.Count > 1)
            {
                StructSection sctn = sNode.Owner as StructSection;
                double angData = 1000;
                StructSection sctnChose = null;
                GeDirection3d dirRef = new GeDirection3d(sctn.StartPositionWCS() - sctn.EndPositionWCS());
                foreach (StructSection sect in sectList)
                {
                    GeDirection3d dirTemp = new GeDirection3d(sect.EndPositionWCS() - sect.StartPositionWCS());
                    // Picks the member closest to perpendicular to the node's owner. The kept
                    // angle and the compared one are both degrees from 90.
                    double ang = Math.Abs(dirTemp.AngleTo(dirRef) / Math.PI * 180 - 90);
                    if (ang < angData)
                    {
                        angData = ang;
                        sctnChose = sect;
                    }                        
                }
                return sctnChose;
            }

            #region 如果没有得到,角度条件曾宽
            if (sectList.Count <= 0)
            {
                // The node's world point is dropped onto sctnSecond's infinite line, and among all
                // sections jointed at the node the one pointing most nearly from node to foot
                // wins. A section whose end joint is this one is reversed so each direction points
                // away from the node. With no joints the result is null.
                StructSection sctn = sNode.Owner as StructSection;
                GeDirection3d dirRef = new GeDirection3d(sctn.EndPositionWCS() - sctn.StartPositionWCS());
                GeLine3d lineClosed = new GeLine3d(sctnSecond.StartPositionWCS(), sctnSecond.EndPositionWCS());

                GePoint3d ptNode = sctn.StartPositionWCS() + dirRef*sNode.ZDistance;
                GePoint3d ptProj = lineClosed.GetOrthogonalProjection(ptNode);
                StructSection sectChosed = null;
                double angData = 1000;
                GeDirection3d dirTemp = new GeDirection3d(ptProj - ptNode);
                foreach (SecondaryJoint joint in sNode.SubObjects)
                {
                    StructSection sect = sNode.Accessor.Get(joint.Cref) as StructSection;
                    GeDirection3d dirDirection = new GeDirection3d(sect.EndPositionWCS() - sect.StartPositionWCS());
                    if (sect.JoiEnd == joint.Id)
                        dirDirection = -dirDirection;
                    double angTemp = dirDirection.AngleTo(dirTemp) / Math.PI * 180;
                    if (angTemp < angData)
                    {
                        angData = angTemp;
                        sectChosed = sect;
                    }
                }
                return sectChosed;
            }
            #endregion

            return sectList[0];
        }
        /// <summary>
        /// Collects sections referenced by joints under sNode that have both end joints set and
        /// whose opposite end joint lies on a node owned by sctnSecond. Sections whose Cref does
        /// not resolve to a StructSection are skipped.
        /// </summary>
        private static IList<StructSection> FindAllSctnBetweenJoints(SecondaryNode sNode, StructSection sctnSecond)
        {
            List<StructSection> sectList = new List<StructSection>();
            foreach (SecondaryJoint joint in sNode.SubObjects)
            {
                StructSection sect = sNode.Accessor.Get(joint.Cref) as StructSection;
                if (sect == null)
                    continue;

                if (sect.JoiEnd == null || sect.JoiStart == null)
                    continue;

                NodeObject connectJointStart = joint.Accessor.Get(sect.JoiStart);
                NodeObject connectJointEnd = joint.Accessor.Get(sect.JoiEnd);
                // Owner.Owner climbs from the far joint to its node and then to that node's
                // section.
                if (joint.Id == sect.JoiStart && connectJointEnd.Owner.Owner.Id == sctnSecond.Id)
                {
                    sectList.Add(sect);
                }
                else if (joint.Id == sect.JoiEnd && connectJointStart.Owner.Owner.Id == sctnSecond.Id)
                {
                    sectList.Add(sect);
                }
            }
            return sectList;
        }
	}
}
