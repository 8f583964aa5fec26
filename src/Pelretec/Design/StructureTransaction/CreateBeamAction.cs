/*
 * Creates beam sections under the parent design node from pairs of picked points, and repeats
 * until a prompt is cancelled. Start first checks that a section may be created and then runs
 * Check, which fills m_BeamSetting from the first existing section under the parent. If no profile
 * is found, Check offers the default-profile settings and stops the command. In each pass the user
 * gives a start point and an end point, and the end point is asked for again while the beam length
 * is outside the configured limits. Sections hit at either end are resolved by
 * GetPickObjectForStructSection and passed to DoIt. DoIt builds the beam in the parent's local
 * coordinates and commits it, together with its connections, as one multi-create operation.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Pelretec.CommonTransaction;
using Pelretec.Design.StructDomain;
using Pelretec.Design.StructureTransaction.BeamsColumns;
using Pelretec.FrameWork;
using Pelretec.Graphics;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Msg;

namespace Pelretec.Design.StructureTransaction
{
    internal class CreateBeamAction : StructBaseAction
    {
        /// <summary>
        /// Start point in world coordinates, set by Start before DoIt reads it.
        /// </summary>
        GePoint3d m_FirstPoint;

        /// <summary>
        /// End point in world coordinates, kept only once its distance from m_FirstPoint passes the
        /// length checks.
        /// </summary>
        GePoint3d m_SecondPoint;

        /// <summary>
        /// Lines and profile copied by Check from an existing section; DoIt dereferences
        /// BeamProfileRef, so Check must have returned true first.
        /// </summary>
        BeamColumnSetting m_BeamSetting;

        public CreateBeamAction(NodeObject parent)
            : base(parent) { }

        /// <summary>
        /// Builds one beam from m_FirstPoint to m_SecondPoint, adds a connection to each given
        /// section that is still in the active project, and commits the beam and those connections
        /// through a single CreateMultiNode call.
        /// </summary>
        void DoIt(IList<StructSection> columns)
        {
            StructSection beam = NodeObject.CreateInstance(PdmsTypeManager.SCTN) as StructSection;
            // The parent's transform is inverted so that world points become parent-relative
            // coordinates, which is how the positions are stored.
            GeTransformation3d transform = (m_Parent as DesignNodeObject).GetTransform(null).Inverted();
            beam.StartPosition = transform * m_FirstPoint;
            beam.EndPosition = transform * m_SecondPoint;
            // The direction comes from the local points; StartDrn points from start toward end and
            // EndDrn points the reverse way.
            GeDirection3d direction = (GeDirection3d)(transform * m_SecondPoint - transform * m_FirstPoint);
            beam.StartDrn = direction;
            beam.EndDrn = -direction;
            beam.Purpose = "BEAM";
            beam.Jusline = m_BeamSetting.BeamJustificationLine;
            beam.Jline = m_BeamSetting.BeamJointLine;
            beam.MemLine = m_BeamSetting.BeamMemberLine;
            beam.Spref = m_BeamSetting.BeamProfileRef.Id;
            beam.Accessor = m_Parent.Accessor;
            beam.Owner = m_Parent;
            beam.InitDesparam();

            // Ids are assigned here, before the beam is queued and before any connection to it is
            // created.
            beam.Accessor.BuildObjectsId(beam);

            MultiCreateOperate multiOper = new MultiCreateOperate();
            multiOper.IsImport = true;
            multiOper.Add(beam, beam.Owner);

            foreach(StructSection column in columns)
            {
                // Sections not found in the active project are skipped, so no connection is made
                // to them.
                if(Pelretec.FrameWork.Application.Instance().ActiveProject.IsNodeObjectExist(column))
                {
                    SectionMethod.createConnectBetweenSection(column, beam, multiOper);
                }
            }
            CommonTransInterface.CreateMultiNode(multiOper);

        }

        /// <summary>
        /// Climbs the owner chain from the picked object to the first StructSection. If the pick
        /// point is within 1.0 of that section's start or end, and that end is a SecondaryJoint
        /// whose Connect is the section, the section owning the joint's owner is returned instead;
        /// for example, picking a brace near a start that hangs on a column's node yields the
        /// column. Returns null when nothing was picked or no section is in the chain.
        /// </summary>
        StructSection GetPickObjectForStructSection(PromptPointWithPickObjectResult result)
        {
            NodeObject pick = result.PickedObject as NodeObject;
            if (pick == null)
            {
                return null;
            }
            do
            {
                if (pick is StructSection)
                {
                    StructSection sctn = pick as StructSection;
                    GePoint3d tempPt = result.Value;
                    // The start is tested first, so when both ends lie within this tolerance only
                    // the start joint is considered.
                    double dTorr = 1.0;
                    if (sctn.StartPositionWCS().DistanceTo(tempPt) < dTorr)
                    {
                        SecondaryJoint secJoint = sctn.JointStart as SecondaryJoint;
                        if (secJoint != null && sctn == secJoint.Connect)
                        {
                            NodeObject owner = secJoint.Owner.Owner;
                            if (owner is StructSection)
                            {
                                return owner as StructSection;
                            }
                        }
                    }
                    else if (sctn.EndPositionWCS().DistanceTo(tempPt) < dTorr)
                    {
                        SecondaryJoint secJoint = sctn.JointEnd as SecondaryJoint;
                        if (secJoint != null && sctn == secJoint.Connect)
                        {
                            NodeObject owner = secJoint.Owner.Owner;
                            if (owner is StructSection)
                            {
                                return owner as StructSection;
                            }
                        }
                    }
                    // Falls back to the picked section when no end matched or the joint's owner is
                    // not a section.
                    return pick as StructSection;
                }
                pick = pick.Owner;
            } while (pick != null);
            return null;
        }

        /// <summary>
        /// Runs the interactive loop. It ends only when a prompt returns Cancel; any other non-OK
        /// result just starts a new pass.
        /// </summary>
        public void Start()
        {
            if (!CanCreate(PdmsTypeManager.SCTN))
            {
                return;
            }
            if (!Check())
            {
                return;
            }
            IEditor editor = GetEditor();
            StructSection start, end;
            PromptPointWithPickObjectResult pointResult;
            do
            {
                // Reset in every pass so that sections picked for an earlier beam are not reused.
                start = null;
                end = null;
                pointResult = editor.GetPointWithPickedObject("\n请输入梁的起点位置:");
                if (pointResult.Status == PromptStatus.OK)
                {
                    m_FirstPoint = pointResult.Value;
                    start = GetPickObjectForStructSection(pointResult);
                    PromptPointOptions pointOption = new PromptPointOptions("\n请输入梁的终点位置:");
                    // The end prompt draws a dashed rubber-band line from the start point.
                    pointOption.UseBasePoint = true;
                    pointOption.UseDashedLine = true;
                    pointOption.BasePoint = m_FirstPoint;
                    pointResult = editor.GetPointWithPickedObject(pointOption);
                    // Asks again while the length is out of range. The loop stops at a valid
                    // point, or at any non-OK result, in which case no beam is built. Example:
                    // with MaxLength 6000, an end 7000 away prints the limit as 6000.00 and
                    // prompts again.
                    while (pointResult.Status == PromptStatus.OK)
                    {
                        m_SecondPoint = pointResult.Value;
                        GeVector3d vec = m_SecondPoint - m_FirstPoint;
                        if (vec.Magnitude > BeamColumnSetting.Instance.MaxLength)
                        {
                            String str = string.Format("\n系统已经设置梁的最大长度不能大于{0},请重新输入梁的终点位置:", BeamColumnSetting.Instance.MaxLength.ToString("f2"));
                            editor.WriteMessage(str);
                            pointResult = editor.GetPointWithPickedObject(pointOption);
                        }
                        else
                        {
                            // The minimum is enforced only when ActiveMinLength is set; the
                            // maximum is always enforced.
                            if (vec.Magnitude < BeamColumnSetting.Instance.MinLength && BeamColumnSetting.Instance.ActiveMinLength)
                            {
                                String str = string.Format("\n系统已经设置梁的最小长度不能小于{0},请重新输入梁的终点位置:", BeamColumnSetting.Instance.MinLength.ToString("f2"));
                                editor.WriteMessage(str);
                                pointResult = editor.GetPointWithPickedObject(pointOption);
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                    if (pointResult.Status == PromptStatus.OK)
                    {
                        end = GetPickObjectForStructSection(pointResult);
                        // Only ends that resolved to a section are added; with an empty list DoIt
                        // creates a beam with no connections.
                        IList<StructSection> pickColumn = new List<StructSection>();
                        if (start != null)
                        {
                            pickColumn.Add(start);
                        }
                        if(end != null)
                        {
                            pickColumn.Add(end);
                        }
                        DoIt(pickColumn);

                        editor.SetFocusToCad();
                    }
                }
            }
            while (pointResult.Status != PromptStatus.Cancel);

        }

        /// <summary>
        /// Starts a fresh setting and copies the lines and profile from the first SCTN child of the
        /// parent, then stops looking. If that child is a column, the user is asked whether to keep
        /// mixing beams and columns, and answering No aborts.
        /// </summary>
        bool Check()
        {
            m_BeamSetting = new BeamColumnSetting();
            foreach (NodeObject nodeObject in m_Parent.SubObjects)
            {
                if (nodeObject.Type == PdmsTypeManager.SCTN)
                {
                    StructSection sctn = nodeObject as StructSection;
                    if (sctn.Purpose == "COLUMN" && DialogResult.No == MessageBox.Show("建议不要将梁柱混建在一起，是否继续？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                    {
                        return false;
                    }
                    m_BeamSetting.BeamJustificationLine = sctn.Jusline;
                    m_BeamSetting.BeamMemberLine = sctn.MemLine;
                    m_BeamSetting.BeamJointLine = sctn.Jline;
                    m_BeamSetting.BeamProfileRef = sctn.GetSpco();
                    break;
                }
            }
            // With no profile, the user may open the default-profile settings, but Check returns
            // false either way, so the command has to be started again.
            if (m_BeamSetting.BeamProfileRef == null)
            {
                DialogResult ret = MessageBox.Show("【确定】进行设置，【取消】则取消创建操作！", "请设置系统默认的截面型材!", MessageBoxButtons.OKCancel);
                if (ret == DialogResult.OK)
                {
                    Pelretec.Msg.Message message = new Pelretec.Msg.Message("Pelretec.Steel.DefaultProfile");
                    message.Invoke();
                }
                return false;
            }
            return true;
        }
    }
}
