/*
 * Turns a branch of the pipe model into PCF text lines held in a shared PcfData. Each node is sent
 * by its Type string to a nested Analyse_ class. That class gets the node and the PcfData through
 * public fields and then writes its records. The branch handler writes a pipeline header once per
 * pipe, then the head, each child in order and the tail, going back through the same dispatch.
 * Component handlers write their record and register their catalogue Spco for the materials
 * section. Most then add a PIPE record for the straight gap up to the next component in the
 * branch.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Design.Pipe;
using Pelretec.Catalogue.CatalogueDomain;

namespace Pelretec.Plugin.PCFInterface
{
    /// <summary>
    /// 遍历管段树
    /// </summary>
    internal class AnalyseNode
    {
        /// <summary>
        /// Finds the handler by name through reflection: a node whose Type is ELBO resolves to the
        /// nested class AnalyseNode+Analyse_ELBO. A Type with no matching nested class throws, so
        /// every child type met during export needs a handler, even an empty one like Analyse_ATTA.
        /// The node and data fields are set before GetInfo because the handlers read them.
        /// </summary>
        public static void GetInfo(NodeObject node, PcfData data)
        {

            string strClass = "Pelretec.Plugin.PCFInterface.AnalyseNode+Analyse_" + node.Type;
            Type obj = typeof(AnalyseNode).Assembly.GetType(strClass);
            if (obj == null)
            {
                throw new Exception("不识别类型" + node.Type);
            }
            Analyse_Base ele = Activator.CreateInstance(obj) as Analyse_Base;
            ele.node = node;
            ele.data = data;
            ele.GetInfo();
        }

        /// <summary>
        /// Always uses the head/tail handler, whatever the component is. Analyse_BRAN casts its
        /// head and tail to ITubeComponent to pick this overload instead of the Type-based
        /// dispatch.
        /// </summary>
        public static void GetInfo(ITubeComponent node, PcfData data)
        {
            Analyse_Base ele = new Analyse_BRANHeadTail();
            ele.node = node as NodeObject;
            ele.data = data;
            ele.GetInfo();
        }

        /// <summary>
        /// Holds the state for one handler call: the node being written and the PcfData that every
        /// handler appends to.
        /// </summary>
        private abstract class Analyse_Base
        {
            public NodeObject node;
            public PcfData data;
            public abstract void GetInfo();
            protected string GetPosString(GePoint3d p)
            {
                // Writes six decimals per axis; for example, a point at (1, 2.5, 0) becomes
                // 1.000000 2.500000 0.000000.
                return string.Format("{0:F6} {1:F6} {2:F6}", p.X, p.Y, p.Z);
            }

            protected string GetPosString(GmPPoint p)
            {
                // Adds the bore after the three coordinates, giving the four values that an
                // END-POINT line carries.
                return string.Format("{0} {1}", GetPosString(p.Axis.Location), p.Bore);
            }
        }

        #region 元件解析
        private class Analyse_BRAN : Analyse_Base
        {
            public override void GetInfo()
            {
                Branch bran = node as Branch;
                // The header is written only for the first branch of a pipe. PCFTrans records the
                // pipe with AddPipeNode after each branch, so later branches of the same pipe skip
                // it.
                if (!data.IsPipeExist(bran.Owner as Design.Pipe.Pipe))
                {
                    data.AddPipecompInfo("PIPELINE-REFERENCE " + bran.Owner.Name);
                    data.AddPipecompInfo("    REVISION  -1");
                    data.AddPipecompInfo("    PROJECT-IDENTIFIER");
                    data.AddPipecompInfo("    AREA");
                    Design.Pipe.Pipe pipe = bran.Owner as Design.Pipe.Pipe;
                    if (pipe.Spec != null)
                    {
                        data.AddPipecompInfo("    PIPING-SPEC  " + (bran.Owner as Design.Pipe.Pipe).Spec.Name);
                    }
                    // The pipeline start is the arrive point of the branch head.
                    data.AddPipecompInfo("    START-CO-ORDS  " + GetPosString(bran.GetBranchHead().GetArrivePoint().Axis.Location));
                }
                // Order matters: head, then each child in SubObjects order, then tail, so the
                // records follow the branch from start to end.
                AnalyseNode.GetInfo((ITubeComponent)bran.GetBranchHead(), data);
                foreach (NodeObject sub in bran.SubObjects)
                {
                    AnalyseNode.GetInfo(sub, data);
                }
                AnalyseNode.GetInfo((ITubeComponent)bran.GetBranchTail(), data);
            }
        }

        /// <summary>
        /// Base for component handlers, giving them the common record body, the trailing straight
        /// pipe, the centre point and the SKEY lookup.
        /// </summary>
        private abstract class Analyse_Pipecomp : Analyse_Base
        {

            /// <summary>
            /// Writes the arrive end point, then the leave end point, then SKEY and item code. It
            /// also registers the Spco so its description appears once under MATERIALS.
            /// </summary>
            protected void GetCommonInfo()
            {

                ITubeComponent co = node as ITubeComponent;
                data.AddPipecompInfo("    END-POINT  " + GetPosString(co.GetArrivePoint()));
                data.AddPipecompInfo("    END-POINT  " + GetPosString(co.GetLeavePoint()));
                data.AddPipecompInfo("    SKEY  " + GetSKEY());
                data.AddPipecompInfo("    ITEM-CODE  " + PcfData.GetSpcoItemCode(((co as PipeComponent).GetSpco())));
                data.AddPipecompInfo("    FABRICATION-ITEM");
                data.AddSpcoInfo((node as PipeComponent).GetSpco());
            }

            /// <summary>
            /// Writes a PIPE record for the straight run from this component's leave point to the
            /// arrive point of the next component in its branch. At the end of the branch Next
            /// gives null and nothing is written.
            /// </summary>
            protected void GetTubeInfo()
            {
                // Any exception in here is caught and dropped, so a failed lookup only leaves out
                // this PIPE record, keeping whatever lines were already added.
                try
                {
                    ITubeComponent co = node as ITubeComponent;
                    ITubeComponent comp = (co.Owner as Branch).Next(co);
                    if (comp == null)
                    {
                        return;
                    }
                    GeAxis3d coAxis = co.GetLeavePoint().Axis;
                    GePoint3d coLoc = coAxis.Location;
                    GePoint3d compLoc = comp.GetArrivePoint().Axis.Location;
                    // Gaps of 2.0 or less count as touching. A leave point at x 0 and a next
                    // arrive point at x 1.5 give no PIPE; at x 100 they give one.
                    if (comp != null && coLoc.DistanceTo(compLoc) > 2.0)//增加限制,几毫米的管子挤过来也要导出就扯淡了
                    {

                        data.AddPipecompInfo("PIPE");
                        data.AddPipecompInfo("    END-POINT  " + GetPosString(co.GetLeavePoint()));
                        data.AddPipecompInfo("    END-POINT  " + GetPosString(comp.GetArrivePoint()));
                        Spco spco = null;
                        // The branch head is not a PipeComponent, so its pipe material comes from
                        // the branch's Hstube reference, looked up through the accessor's owner
                        // chain.
                        if (co is PipeComponent)
                        {
                            spco = ((co as PipeComponent).Tube.GetSpco());
                        }
                        else
                        {
                            spco = node.Accessor.Owner.Owner.Get((node.Owner as Branch).Hstube) as Spco;
                        }
                        data.AddPipecompInfo("    ITEM-CODE  " + PcfData.GetSpcoItemCode(spco));
                        data.AddPipecompInfo("    FABRICATION-ITEM");
                        // The item code line is still written when no Spco is found, as UNKNOW,
                        // but nothing is added to the materials list.
                        if (spco != null)
                        {
                            data.AddSpcoInfo(spco);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            protected void CenterPoint(PipeComponent comp)
            {
                // Uses point 0 as the centre and only the first space-separated token of Bore; for
                // example, a bore text of 80 mm writes 80.
                data.AddPipecompInfo(string.Format("    CENTRE-POINT  {0} {1}", GetPosString(comp.GetPoint(0).Axis.Location), comp.Bore.Split(' ')[0]));
            }

            protected string GetSKEY()
            {
                // Falls back to UNKNOW when there is no Spco or no detail text, or when the Skey
                // formats to an empty string, which a null Skey does.
                string strSkey = "UNKNOW";
                PipeComponent comp = node as PipeComponent;
                Spco spco = comp.GetSpco();
                if (spco != null && spco.Detailtext != null)
                {
                    string strDetSkey = string.Format("{0}", spco.Detailtext.Skey);
                    if (strDetSkey != "")
                    {
                        strSkey = strDetSkey;
                    }
                }
                return strSkey;
            }
        }
        /// <summary>
        /// 管头管尾
        /// </summary>
        private class Analyse_BRANHeadTail : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                Branch bran = node.Owner as Branch;
                BranchEndComponent co = node as BranchEndComponent;
                // A head follows Href and a tail follows Tref to find what that end of the branch
                // connects to.
                ObjectId connectId = co.Type == BranchEndComponent.BranchHead ? bran.Href : bran.Tref;
                NodeObject connectNode = bran.Accessor.Get(connectId);
                if (connectNode == null)
                {
                    data.AddPipecompInfo("END-CONNECTION-NULL");
                    data.AddPipecompInfo("    CO-ORDS  " + GetPosString((node as BranchEndComponent).GetArrivePoint().Axis.Location));
                    data.AddPipecompInfo("    TEXT  UNKNOW");
                }
                else
                {
                    // A reference to a component is lifted to its owner, so a connection to a part
                    // under a nozzle is reported as the nozzle.
                    if (connectNode is PipeComponent)
                    {
                        connectNode = connectNode.Owner;
                    }
                    // A connection that is neither missing nor a nozzle writes no end-connection
                    // record.
                    if (connectNode is Design.Primitives.DesNozzle)
                    {
                        data.AddPipecompInfo("END-CONNECTION-EQUIPMENT");
                        data.AddPipecompInfo("    CO-ORDS  " + GetPosString((node as BranchEndComponent).GetArrivePoint().Axis.Location));
                        data.AddPipecompInfo("    CONNECTION-REFERENCE  " + connectNode.GetDescName());
                    }
                }
                // Only the head adds a PIPE record, covering the gap from the branch start to the
                // first component.
                if (co.Type == BranchEndComponent.BranchHead)
                {
                    GetTubeInfo();
                }
            }
        }

        private class Analyse_ELBO : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                data.AddPipecompInfo("ELBOW");
                GetCommonInfo();
                CenterPoint(node as PipeComponent);
                GetTubeInfo();
            }
        }

        private class Analyse_REDU : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                data.AddPipecompInfo("REDUCER-CONCENTRIC");
                GetCommonInfo();
                GetTubeInfo();
            }
        }
        private class Analyse_WELD : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                data.AddPipecompInfo("WELD");
                GetCommonInfo();
                GetTubeInfo();
            }
        }
        private class Analyse_TEE : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                PipeComponent comp = node as PipeComponent;
                GmPPoint arrive = comp.GetArrivePoint();
                GmPPoint leave = comp.GetLeavePoint();
                GeAxis3d arriveAxis = arrive.Axis;
                GePoint3d arriveLoc = arriveAxis.Location;
                // If arrive and leave are more than 1 apart, the tee is written as a run-through
                // TEE with two end points. Otherwise they coincide and it becomes TEE-SET-ON,
                // without END-POINT lines.
                if (arriveLoc.DistanceTo(leave.Axis.Location) > 1)
                {
                    data.AddPipecompInfo("TEE");
                    GetCommonInfo();
                }
                else
                {
                    data.AddPipecompInfo("TEE-SET-ON");
                    data.AddPipecompInfo("    SKEY  " + GetSKEY());
                    data.AddPipecompInfo("    ITEM-CODE  " + PcfData.GetSpcoItemCode((node as PipeComponent).GetSpco()));
                    data.AddPipecompInfo("    FABRICATION-ITEM");
                    data.AddSpcoInfo((node as PipeComponent).GetSpco());
                }
                CenterPoint(node as PipeComponent);
                // Takes the tee's points as numbered 1 to 3, so 6 minus arrive and leave gives the
                // remaining one: arrive 1 and leave 2 yield branch point 3.
                GmPPoint branch1 = comp.GetPoint(6 - comp.Leave - comp.Arrive);
                data.AddPipecompInfo("    BRANCH1-POINT  " + GetPosString(branch1));
                NodeObject oq = comp.Accessor.Get(comp.Cref);
                GetTubeInfo();
            }
        }
        private class Analyse_CAP : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                data.AddPipecompInfo("CAP");
                // No PIPE record follows a cap.
                GetCommonInfo();
            }
        }
        private class Analyse_VALV : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                data.AddPipecompInfo("VALVE");
                GetCommonInfo();
                data.AddPipecompInfo("    ERECTION-ITEM");
                PipeComponent comp = node as PipeComponent;
                // Point 3 supplies the spindle direction when the component reports at least three
                // points.
                if (comp.GetPointCount() >= 3)
                {
                    GmPPoint btl = comp.GetPoint(3);
                    if (btl != null)
                    {
                        // RalriNo.DirectionParse turns the point's axis direction into the
                        // orientation text.
                        string strBtlDir = RalriNo.DirectionParse.ParseVectorToOrientationString(btl.Axis.Direction);
                        data.AddPipecompInfo("    SPINDLE-DIRECTION  " + strBtlDir);
                    }
                }
                GetTubeInfo();
            }
        }

        private class Analyse_INST : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                data.AddPipecompInfo("INSTRUMENT");
                GetCommonInfo();
                CenterPoint(node as PipeComponent);
                data.AddPipecompInfo("    ERECTION-ITEM");
                GetTubeInfo();
            }
        }
        private class Analyse_FILT : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                data.AddPipecompInfo("FILTER");
                GetCommonInfo();
                data.AddPipecompInfo("    ERECTION-ITEM");
                GetTubeInfo();
            }
        }
        /// <summary>
        /// A fixed tube is a length of pipe: it is written as PIPE between its two end points,
        /// like the straight runs GetTubeInfo writes.
        /// </summary>
        private class Analyse_FTUB : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                // Unlike the PIPE records from GetTubeInfo, this one also carries SKEY, item code
                // and its own Spco through GetCommonInfo.
                data.AddPipecompInfo("PIPE");
                GetCommonInfo();
                GetTubeInfo();
            }
        }
        /// <summary>
        /// This empty handler lets dispatch accept attachments without throwing; they add no lines.
        /// </summary>
        private class Analyse_ATTA : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
            }
        }
        private class Analyse_GASK : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                data.AddPipecompInfo("GASKET");
                GetCommonInfo();
                GetTubeInfo();
            }
        }
        private class Analyse_FLAN : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                data.AddPipecompInfo("FLANGE");
                GetCommonInfo();
                GetTubeInfo();
            }
        }
        private class Analyse_NOZZ : Analyse_Pipecomp
        {
            public override void GetInfo()
            {
                data.AddPipecompInfo("NOZZLE");
                Design.Primitives.DesNozzle noz = node as Design.Primitives.DesNozzle;
                data.AddPipecompInfo("    NAME-TAG  " + noz.Name);
                // The nozzle start is its point 1, and its owner's name is written as the
                // connection reference.
                data.AddPipecompInfo("    START-CO-ORDS  " + GetPosString(noz.GetPoint(1).Axis.Location));
                data.AddPipecompInfo("    CONNECTION-REFERENCE  " + noz.Owner.Name);
                GetTubeInfo();
            }
        }
        #endregion
    }
}
