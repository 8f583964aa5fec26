/*
 * Builds the annotation entities for an isometric pipe drawing: part-number tags, bore labels,
 * slope indicators, branch-end link text, weld numbers and elevation labels. Each public method
 * maps model points and flow directions into the drawing with the projection transform. It then
 * either places text beside a tube, or builds a GmLeader from an anchor vertex to an offset vertex
 * carrying a text set. Counters for tube segments, welds and attachments live on the instance, so
 * the numbers they produce depend on the order of calls. Each leader built here is also appended
 * to m_leaders, and text height and tag enclosure come from the dimension spec.
 */
using System;
using System.Collections.Generic;
using Pelretec.Draft.Specification;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.Report.Tables;
using Pelretec.Draft.Isometric;
using RalriNo;

using AttachmentType = Pelretec.Graphics.Interface.DatabaseServices.AttachmentPoint;
namespace Pelretec.Draft.Transaction
{
    public class PartNumberFactory
    {
        IsoDimensionSpec m_IsoDimSpec = null;
        DraftSpec m_Spec = null;
        ProjectionInfo m_ProjectInfo = null;
        /// <summary>
        /// Collects every leader created by this instance, in creation order.
        /// </summary>
        IList<GmLeader> m_leaders = new List<GmLeader>();

        //零件编号
        int m_nTubePartNumber = 0;
        /// <summary>
        /// Pre-incremented when used, so the first weld gets 1 and later welds count up across all
        /// calls on this instance.
        /// </summary>
        int m_nWeldPartNumber = 0;
        /// <summary>
        /// Appended to the caller's prefix in CreateAttachPartNumber; the first attachment gets 1.
        /// </summary>
        int m_nHangPartNumber = 0;

        public PartNumberFactory(ProjectionInfo info, DraftSpec spec)
        {
            m_ProjectInfo = info;
            m_Spec = spec;
            // spec must be non-null here because its DimsionSpec is read immediately.
            m_IsoDimSpec = spec.DimsionSpec;
        }

        public GmEntity CreateBranchIdTag(GePoint3d pos, GeDirection3d vFlow, string strValue)
        {
            // Places the branch id on the positive side of the tube, opposite to where
            // CreateSlopeAlongTube puts its slope label.
            return CreateTagAlongTube(pos, vFlow, strValue,false);
        }

        public GmEntity CreateSlopeAlongTube(GePoint3d ptDimStart, GePoint3d ptDimEnd,
            GePoint3d pos, GeDirection3d vFlow)
        {
            // Returns null in several cases: when the fall indicator is suppressed, when the slope
            // is not below the configured limit, or when the vertical drop is 0.01 or less.
            SkewDimensionSpec skewSetting = m_Spec.DimsionSpec.SkewDimension;
            if (skewSetting.FallIndicator == FallIndicator.SuppressFallingLineIndic) return null;

            GeVector3d vDim = ptDimEnd - ptDimStart;

            double dzDelta = Math.Abs(vDim.Z);
            double dzDramaticRatioStandard = FallIndicatorConvert.ConvertToStandard(skewSetting.FallLimit,
                                                        skewSetting.FallIndicator);
            // Ratio of vertical drop to horizontal length, for example start (0,0,0) and end
            // (100,0,1) give 1/100 = 0.01. A purely vertical segment divides by zero and gives
            // infinity, and identical points give NaN; both fail the comparison below, so no tag
            // is made.
            double dzDramaticRatio = Math.Abs(vDim.Z) / Math.Sqrt(vDim.SquareMagnitude - vDim.Z * vDim.Z);

            if (dzDramaticRatio < dzDramaticRatioStandard)
            {
                double dzLimit = 0.01;
                // Filters out near-horizontal runs, whose ratio is tiny but still below the limit,
                // so flat tubes get no "i = 0" label.
                if (dzDelta > dzLimit)
                {
                    double dzDramaticRatioDisp = FallIndicatorConvert.ConvertFromStandard(dzDramaticRatio,
                                                               skewSetting.FallIndicator);
                    string strValue = FallIndicatorConvert.FormatString(dzDramaticRatioDisp, skewSetting.FallAccuracy,
                                                                        skewSetting.FallIndicator);
                    strValue = "i = " + strValue;

                    // bOpposite true puts the slope text on the other side of the tube from a
                    // branch id tag at the same position.
                    return CreateTagAlongTube(pos, vFlow, strValue, true);
 
                }
            }

            return null;
        }

        public GmEntity CreateTagAlongTube(GePoint3d pos, GeDirection3d vFlow, string strValue,bool bOpposite)
        {
            // A tube seen end-on has no on-screen direction to write along, so no tag is made.
            if (vFlow.IsParallelTo(m_ProjectInfo.ProjectionDir, 0.001)) return null;

            double dDistance = 3;
            vFlow = m_ProjectInfo.Transform * vFlow;
            pos = m_ProjectInfo.Transform * pos;

            // Flips the flow so text never reads right to left: (-1,0,0) becomes (1,0,0), and a
            // flow pointing exactly down the Y axis is turned upward. The 0.01 tolerance keeps
            // near-vertical flows from flipping on rounding noise.
            if (vFlow.X < -0.01 || vFlow.IsEqualTo(-GeDirection3d.DY))
            {
                vFlow = -vFlow;
            }

            // vDir lies in the target plane at right angles to the tube, so moving 3 units along
            // it lifts the text off the tube line.
            GeDirection3d vDir = m_ProjectInfo.TargerPlane.Normal.Crossed(vFlow);
            GePoint3d pt = pos;
            if (bOpposite)
            {
                pt -= new GeVector3d(vDir) * dDistance;
            }
            else
            {
                pt += new GeVector3d(vDir) * dDistance;
            }
            
            return CreateText(strValue, EnclosureShape.None, AttachmentType.BottomCenter, pt, vFlow);
        }

        /*
       * 零件编号放在管子顶部
       */
        public GmEntity CreateTubePartNumber(GePoint3d pos,
                GeDirection3d vFlow, MaterialItem item, bool bInsertBore)
        {
            double dDistance = 3;

            // Same end-on check and flow flip as CreateTagAlongTube, so both kinds of text read
            // the same way.
            if (vFlow.IsParallelTo(m_ProjectInfo.ProjectionDir, 0.001)) return null;

            vFlow = m_ProjectInfo.Transform * vFlow;
            pos = m_ProjectInfo.Transform * pos;

            if (vFlow.X < -0.01 || vFlow.IsEqualTo(-GeDirection3d.DY))
            {
                vFlow = -vFlow;
            }

            GeDirection3d vDir = m_ProjectInfo.TargerPlane.Normal.Crossed(vFlow);

            // Base point is 3 units beside the tube and 2 units back along the flow. The sequence
            // number sits at the base, the part number 1 unit forward and the DN text 4 units
            // forward, so the three read in order along the tube.
            GePoint3d position = pos + new GeVector3d(vDir) * dDistance - new GeVector3d(vFlow)*2;

            IsoDimensionSpec imiSpec = m_Spec.DimsionSpec;
            GmSet setGm = new GmSet();

            //零件编号在图框中的序号.
            if (imiSpec.TubeSegmentTag == TubeSegmentTag.EnableShow)
            {
                // The counter advances only when sequence tags are shown, so the shown numbers
                // stay consecutive.
                int nTemp = ++m_nTubePartNumber;
                setGm.Add(CreateText(nTemp.ToString(),
                    EnclosureShape.Rectangle, AttachmentType.MiddleCenter, position, vFlow));
            }

            GmEntity gmEntity = CreateText(item.PartNumber.ToString(),
                    m_IsoDimSpec.TagShape, AttachmentType.MiddleCenter, position + vFlow * 1, vFlow);

            setGm.Add(gmEntity);

            // Bore text needs both the caller's request and the spec setting.
            if (bInsertBore && imiSpec.BoreShowAtReduceAndBranchHead == BoreShowAtReduceAndBranchHead.EnableShow)
            {
                setGm.Add(CreateText("DN" + item.Bore,
                    EnclosureShape.None, AttachmentType.MiddleCenter, position + vFlow * 4, vFlow));
            }

            // A GmSet is returned even when it holds only the part-number text.
            return setGm;

        }
        /* 
         * 所有Tee上零件编号和Branch上的尺寸相同,是Branch上的尺寸
         */

        public GmEntity CreateTeePartNumber(GePoint3d pos, GmPPoint point1, GmPPoint point3, MaterialItem item)
        {
            // Tees show the bore for the SeparateShow setting, while crosses below show it for
            // CombinedShow.
            bool bShowBore = (m_IsoDimSpec.BoreShowForTeeOrCross == BoreShowForTeeOrCross.SeparateShow);

            return CreatePartNumberWithBore(pos, point1, point3, item, bShowBore);
        }

        public GmEntity CreateCrossPartNumber(GePoint3d pos, GmPPoint point1, GmPPoint point3, MaterialItem item)
        {
            bool bShowBore = (m_IsoDimSpec.BoreShowForTeeOrCross == BoreShowForTeeOrCross.CombinedShow);
                
            return CreatePartNumberWithBore(pos, point1, point3, item, bShowBore);
        }

        /*
         * 把tag DN 450X300 
         * 和 tag 1 加在上面
         */
        public GmEntity CreateReducePartNumber(IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints, MaterialItem item)
        {
            bool bShowBore = (m_IsoDimSpec.BoreShowAtReduceAndBranchHead == BoreShowAtReduceAndBranchHead.EnableShow);

            // Uses the first dimension point as the anchor, and the bores of real points 1 and 2
            // as the two sizes in the "DN 450X300" style text. At least three real points are
            // required.
            return CreatePartNumberWithBore(dimPoints[0], realPoints[1], realPoints[2], item, bShowBore);
        }

        /// <summary>
        /// Text set holds the part number in the spec's tag shape, optionally followed by
        /// "DN&lt;bore1&gt;X&lt;bore2&gt;". The leader runs from the transformed pos to a point 10
        /// units away, in a direction derived from the reversed axis of point1.
        /// </summary>
        GmEntity CreatePartNumberWithBore(GePoint3d pos, GmPPoint point1, GmPPoint point2, MaterialItem item, bool bShowBore)
        {
            
            GmLeader leader = new GmLeader();
            leader.TextSet.Add(CreateTextWithSquareBrackets(item.PartNumber.ToString()));

            if (bShowBore)
            {
                leader.TextSet.Add(CreateText("DN" + point1.Bore.ToString() + "X" + point2.Bore.ToString()));
            }
                       
            GePoint3d point = m_ProjectInfo.Transform * pos;
            leader.Vertexts.Add(point);
            GePoint3d desPoint = point + GetDesiredOffset((-point1.Axis.Direction));
            leader.Vertexts.Add(desPoint);

            m_leaders.Add(leader);

            return leader;
        }

        public GmEntity CreateBranchEndLinkInfo(GmPPoint point, IsoConnect connect)
        {
            // Nothing is drawn without a point or without link strings.
            if (connect == null || connect.LinkInfo == null || connect.LinkInfo.Count == 0 || point == null)
            {
                return null;
            }

            GePoint3d pos;
            GeDirection3d vFlow;
            GeAxis3d axis = point.Axis;
            pos = axis.Location;
            vFlow = point.Axis.Direction;

            List<string> values = new List<string>(); //预留Link信息
            values.AddRange(connect.LinkInfo);//预留Link信息


            GmLeader leader = new GmLeader();

            GePoint3d origin = m_ProjectInfo.Transform * pos;
            // Leader runs 20 drawing units from the end point back against the transformed flow.
            GePoint3d target = origin - new GeVector3d(m_ProjectInfo.Transform * vFlow) * 20;
            leader.Vertexts.Add(origin);
            leader.Vertexts.Add(target);

            //建立LINE-NO
            if (values.Count > 0)
            {
                // Each link string becomes its own text line, and the set attaches at MiddleLeft
                // so the lines extend away from the leader end.
                foreach (string value in values)
                {
                    leader.TextSet.Add(CreateText(value));
                }
                leader.TextSet.AttachmentType = AttachmentType.MiddleLeft;

                m_leaders.Add(leader);
            }

            return leader;
        }

        public GmEntity CreateWeldPartNumber(GePoint3d pos, GeDirection3d vFlow)
        {
            GePoint3d point = m_ProjectInfo.Transform * pos;
            GmLeader leader = new GmLeader();
            leader.Vertexts.Add(point);
            // The offset is derived from the reversed flow, and the number gets a circle
            // enclosure.
            GePoint3d desPoint = point + GetDesiredOffset((-vFlow));
            leader.Vertexts.Add(desPoint);
            leader.TextSet.Add(CreateText((++m_nWeldPartNumber).ToString(), EnclosureShape.Circle));
            m_leaders.Add(leader);

            return leader;
        }

        bool CanShowTag(string strType)
        {
            IsoDimensionSpec isoDim = m_Spec.DimsionSpec;
            // The spec decides per component type string whether the tag is included.
            return isoDim.CanShowTagBy(strType);
        }

        string GetFlanOrGasketTag(string strTag)
        {
            IsoDimensionSpec isoDim = m_Spec.DimsionSpec;
            // When letter prefixes are disabled this returns empty, so combined tags carry only
            // numbers.
            if (!isoDim.CanShowFNameForTag)
            {
                return ""; //"" Gasket or Flange
            }

            return strTag;
        }

        public GmEntity CreateFlangePartNumber(IList<GmPPoint> realPoints, 
            IList<GePoint3d> dimPoints, IsoPipeComponentWithTube pipeComp, MaterialItem item, MaterialList list)
        {
            //计算零件编号带垫片和螺栓
            IsoBranch branch = pipeComp.Owner as IsoBranch;
            // The walk dereferences the Prev and Next neighbours without checks, so the flange is
            // assumed to have neighbours on both sides.
            IsoPipeComponentWithTube prevComp = branch.Prev(pipeComp);
            string strFinalTag = "";

            // A gasket just before the flange contributes " G<n>", and the walk then steps one
            // further back to look for a mating flange.
            if (prevComp.Type == "GASK" && CanShowTag("GASK"))
            {
                IsoPipeComponentWithTube gaskComp = prevComp;
                MaterialItem gasketItem;
                // Material is looked up by shop flag, type and spec sign id. A gasket with no
                // matching item is skipped without error.
                if (list.TryGetMaterial(gaskComp.Shop, gaskComp.Type, gaskComp.Spco.GetSignId(gaskComp.Spco.GetContext())
                    , out gasketItem))
                {
                    strFinalTag = strFinalTag + " " + GetFlanOrGasketTag("G") + gasketItem.PartNumber.ToString();   //G PartNumber
                } 
                prevComp = branch.Prev(prevComp);
            }

            if (prevComp.Type == "FLAN")
            {
                // For a flange pair sharing a spec where the earlier flange's tube is not valid,
                // this flange returns null so only one tag is drawn for the joint.
                if ((prevComp.Spco == pipeComp.Spco) && (!prevComp.Tube.IsValide()))
                { //只要2个Flan中有一个为有效Flan
                    return null;
                }
                // When a mating flange exists, the gasket number collected from that side is
                // dropped.
                strFinalTag = "";
            }

            IsoPipeComponentWithTube nextComp = branch.Next(pipeComp);
            if (nextComp.Type == "GASK" && CanShowTag("GASK"))
            {
                IsoPipeComponentWithTube gaskComp = nextComp;
                MaterialItem m;
                if (list.TryGetMaterial(gaskComp.Shop, gaskComp.Type, gaskComp.Spco.GetSignId(gaskComp.Spco.GetContext())
                    , out m))
                {
                    strFinalTag = strFinalTag + " " + GetFlanOrGasketTag("G") + m.PartNumber.ToString();   //G PartNumber
                }
            } 

            // Bolts are looked up against this flange only.
            strFinalTag += GetBoltFromFlange(pipeComp, list);

            if (strFinalTag == "")
            {
                // With no gasket or bolt, the tag is the bare part number. Otherwise, with
                // prefixes enabled, flange 5, next gasket 7 and bolt 9 give "F5 G7 B9".
                strFinalTag = (item.PartNumber).ToString();            
            }
            else
            {
                strFinalTag = GetFlanOrGasketTag("F") + item.PartNumber.ToString() + strFinalTag;  //F
            }

            GmLeader leader = new GmLeader();

            leader.TextSet.Add(CreateTextWithSquareBrackets(strFinalTag));

            GePoint3d point = m_ProjectInfo.Transform * dimPoints[0];
            leader.Vertexts.Add(point);
            // The leader offset follows the direction of real point 2.
            GePoint3d desPoint = point + GetDesiredOffset(realPoints[2].Axis.Direction);
            leader.Vertexts.Add(desPoint);

            m_leaders.Add(leader);

            return leader;
        }

        public string GetBoltFromFlange(IsoPipeComponentWithTube pipeComp, MaterialList list)
        {
            MaterialItem item;

            // Bolt items are keyed by the component's IdName. A miss returns an empty string, so
            // concatenation stays harmless.
            if (list.CompToBoltDictory.TryGetValue(pipeComp.IdName, out item))
            {
                return " " + GetFlanOrGasketTag("B") + item.PartNumber.ToString();  //B PartNumber
            }
            else return "";
        }

        public GmEntity CreateGaketPartNumber(IList<GmPPoint> realPoints,
            IList<GePoint3d> dimPoints, IsoPipeComponentWithTube pipeComp, MaterialItem item)
        {
            IsoBranch branch = pipeComp.Owner as IsoBranch;
            IsoPipeComponentWithTube temp = branch.Prev(pipeComp);
            // A gasket next to a flange on either side gets no tag of its own, because
            // CreateFlangePartNumber folds its number into the flange tag.
            if (temp.Type == "FLAN")
            {
                return null;
            }

            temp = branch.Next(pipeComp);
            if (temp.Type == "FLAN")
            {
                return null;
            }

            GmLeader leader = new GmLeader();

            leader.TextSet.Add(CreateTextWithSquareBrackets(GetFlanOrGasketTag("G") + item.PartNumber.ToString()));

            GePoint3d point = m_ProjectInfo.Transform * dimPoints[0];
            leader.Vertexts.Add(point);
            GePoint3d desPoint = point + GetDesiredOffset(realPoints[2].Axis.Direction);
            leader.Vertexts.Add(desPoint);

            m_leaders.Add(leader);

            return leader;
        }

        public GmEntity CreateDefaultPartNumber(IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints, MaterialItem item)
        {
            GmLeader leader = new GmLeader();

            leader.TextSet.Add(CreateTextWithSquareBrackets(item.PartNumber.ToString()));

            GePoint3d point = m_ProjectInfo.Transform * dimPoints[0];
            leader.Vertexts.Add(point);

            GePoint3d desPoint;

            double dLimit = 0.01;

            // When the end directions are parallel the leader uses the plain offset. Otherwise it
            // mirrors the midpoint of the two ends through the anchor, so the leader points away
            // from the inside of the bend.
            if (realPoints[1].Axis.Direction.IsParallelTo(realPoints[2].Axis.Direction, dLimit))
            {
                desPoint = point + GetDesiredOffset(realPoints[2].Axis.Direction);
            }
            else
            {
                GePoint3d point1 = m_ProjectInfo.Transform * realPoints[1].Axis.Location;
                GePoint3d point2 = m_ProjectInfo.Transform * realPoints[2].Axis.Location;
                // Example: anchor (0,0), ends (-10,0) and (0,-10) give midpoint (-5,-5) and
                // desPoint (5,5).
                desPoint = point * 2 - (point1.ToVector() + point2.ToVector()) / 2;
            }


            leader.Vertexts.Add(desPoint);

            m_leaders.Add(leader);

            return leader;
        }

        public GmEntity CreateAttachPartNumber(IList<GmPPoint> realPoints, IList<GePoint3d> dimPoints, string strValue)
        {
            GmLeader leader = new GmLeader();

            // The label is the caller's prefix plus the running count, such as "A1", then "A2" on
            // the next call.
            string strValueIndex = string.Format("{0}{1}", strValue, ++m_nHangPartNumber);
            leader.TextSet.Add(CreateText(strValueIndex));

            GePoint3d point = m_ProjectInfo.Transform * dimPoints[0];
            leader.Vertexts.Add(point);

            GePoint3d desPoint;

            double dLimit = 0.01;

            if (realPoints[1].Axis.Direction.IsParallelTo(realPoints[2].Axis.Direction, dLimit))
            {
                desPoint = point + GetDesiredOffset(realPoints[2].Axis.Direction);
            }
            else
            {
                // Unlike CreateDefaultPartNumber, the mirrored midpoint here comes from dimension
                // points 1 and 2 rather than from the real point locations.
                GePoint3d point1 = m_ProjectInfo.Transform * dimPoints[1];
                GePoint3d point2 = m_ProjectInfo.Transform * dimPoints[2];
                desPoint = point * 2 - (point1.ToVector() + point2.ToVector()) / 2;
            }

            leader.Vertexts.Add(desPoint);

            m_leaders.Add(leader);

            return leader;
        }

        GeVector3d GetDesiredOffset(GeDirection3d vFlow)
        {
            // The direction comes from the spec's borderline rule for this flow and projection,
            // and the offset length is 10 drawing units.
            GeDirection3d CalDimBorderlineDir = m_IsoDimSpec.CalDimBorderlineDir(vFlow, m_ProjectInfo, false);
            return new GeVector3d(CalDimBorderlineDir) * 10;
        }


        public GmLeader CreateElbowPartNumber(IList<GePoint3d> dimPoints, IList<GmPPoint> realPoints, MaterialItem item)
        {

            GePoint3d point1 = m_ProjectInfo.Transform * dimPoints[0];
            GePoint3d point2 = m_ProjectInfo.Transform * dimPoints[1];
            GePoint3d point3 = m_ProjectInfo.Transform * dimPoints[2];

            GmLeader leader = new GmLeader();

            leader.TextSet.Add(CreateTextWithSquareBrackets(item.PartNumber.ToString()));                   

            double dLimit = 0.01;

            // Elevation text is added only for a turning elbow, whose end directions differ.
            if (!realPoints[1].Axis.Direction.IsParallelTo(realPoints[2].Axis.Direction, dLimit))
            {
                // The height is the untransformed model Z of real point 0.
                double dHeight = realPoints[0].Axis.Location.Z;
                // Positive heights get an explicit plus sign: 12.34 gives "EL +12.3", while 0
                // gives "EL 0" and -3 gives "EL -3".
                string strEL = dHeight > 0 ? string.Format("EL +{0, 0:0.#}", dHeight) : string.Format("EL {0, 0:0.#}", dHeight);
                leader.TextSet.Add(CreateText(strEL));
            }

            //建立Leader指引线
            leader.Vertexts.Add(point1);
            // Always mirrors the midpoint of the two end points through the anchor, so the leader
            // leaves the elbow on its outer side.
            GePoint3d point = point1 * 2 - (point2.ToVector() + point3.ToVector()) / 2;
            leader.Vertexts.Add(point);

            m_leaders.Add(leader);

            return leader;
        }

        /// <summary>
        /// Text without location or direction; the leader places it.
        /// </summary>
        GmText CreateText(string textContent)
        {
            GmText text = new GmText();
            text.Context = textContent;
            text.Height = m_IsoDimSpec.TextHeight;

            return text;
        }

        GmText CreateText(string textContent, EnclosureShape enclosureType)
        {
            GmText text = new GmText();
            text.Context = textContent;
            text.Height = m_IsoDimSpec.TextHeight;
            text.EnclosureShape = enclosureType;

            return text;
        }

        GmText CreateText(string textContent, EnclosureShape enclosureType, AttachmentType attachType
            , GePoint3d textLocation, GeDirection3d textDirection)
        {
            GmText text = new GmText();
            text.AttachmentType = attachType;
            text.Height = m_IsoDimSpec.TextHeight;
            text.Location = textLocation;
            text.Direction = textDirection;
            text.Context = textContent;
            text.EnclosureShape = enclosureType;

            return text;
        }

        /// <summary>
        /// The enclosure is the spec's TagShape, the same shape CreateTubePartNumber uses for its
        /// part number.
        /// </summary>
        GmText CreateTextWithSquareBrackets(string textContent)
        {
            GmText text = new GmText();
            text.Context = textContent;
            text.Height = m_IsoDimSpec.TextHeight;
            text.EnclosureShape = m_IsoDimSpec.TagShape;

            return text;
        }

    }
}
