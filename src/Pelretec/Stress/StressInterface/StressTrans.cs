/*
 * Runs an export in two steps on one instance. GetComponentCollect builds a component collection
 * from the active object. WriteFile then passes that collection's cells to a file creator chosen
 * by the parameter type. WriteFile returns false until a collection exists, and both methods
 * report the failures they catch in message boxes and return false.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using System.IO;
using System.Windows.Forms;
using Pelretec.Msg;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Stress.StressInterface;

namespace Pelretec.Stress.StressInterface
{
	/// <summary>
	/// This class is the transforming function from component format to caesar format
	/// For instance: Caesar Interface through this class can accept the data 
	/// from the selected pipe
	/// </summary>
	internal class StressTrans
	{
        /// <summary>
        /// Null until GetComponentCollect first succeeds; WriteFile does nothing while it is null.
        /// </summary>
        private ComponentCollection m_comCollect = null;

        /// <summary>
        /// Navigation name of the enclosing pipe, used as the base of the output file name.
        /// </summary>
        private string m_strFileName;

        public bool GetComponentCollect()
        {
            DesignNodeObject designNode = GetSelectNode();
            if (designNode != null)
            {
                // Only a pipe, branch or pipe component is accepted; anything else, or no
                // selection, falls through to the prompt below.
                if (designNode is Pipe || designNode is Branch || designNode is PipeComponent)
                {
                    NodeObject nodeUpper = designNode;
                    // The selection must sit under a PIPE node, since this loop climbs Owner links
                    // until it reaches one.
                    while (nodeUpper.Type != "PIPE")
                    {
                        nodeUpper = nodeUpper.Owner;
                    }
                    // Sends a load-child-XML request for the pipe before the collection is built
                    // from the selection.
                    Pelretec.Msg.Message loadXml = new Pelretec.Msg.Message((PelretecEnum)PelretecConstant.ITEM_APP, (PelretecEnum)LoadXmlMsgCode.LOAD_CHILD_XML);
                    loadXml.Params.Insert(0, nodeUpper);
                    loadXml.Invoke();

                    m_strFileName = nodeUpper.GetNavigationName();

                    // m_comCollect is replaced only after this call, so ChangeColor(false)
                    // unhighlights the collection from an earlier call, if any, and
                    // ChangeColor(true) then highlights the new one.
                    ChangeColor(false);
                    try
                    {
                        m_comCollect = new ComponentCollection(designNode);
                    }
                    catch (Exception e)
                    {
                        // On failure the new branches are not highlighted and the method returns
                        // false.
                        ErrorManager.Error(e, ErrorManager.eAssert);
                        MessageBox.Show(e.Message);
                        return false;
                    }
                    ChangeColor(true);
                    
                    return true;
                }
            }

            MessageBox.Show("请选择PIPE或者PIPE下的节点.");
            return false;
        }
        private DesignNodeObject GetSelectNode()
        {
            return Pelretec.FrameWork.Application.Instance().ActiveObject as DesignNodeObject;
        }

        public bool WriteFile(StressParam param)
        {
            if (m_comCollect == null)
            {
                return false;
            }
            //临时文件也需要设置参数
            if (param == null )
            {
                // Without parameters a default is created with a fixed path and the cii type, so
                // the export still has a target.
                param = new StressParam();
                param.Path = @"d:";
                param.strType = "cii";
            }
            // Slashes, backslashes and asterisks become spaces and ".cii" is appended whatever the
            // type; for example "/PIPE-1" becomes " PIPE-1.cii".
            param.strFileName = m_strFileName.Replace('/',' ').Replace('\\', ' ').Replace('*', ' ') + ".cii";
            IntermediateFileCreater creater = null;
            // "cii" selects CaesarIIVer4 and "glif" selects GlifV31; any other type is reported
            // and nothing is written.
            if (param.strType == "cii")
            {
                creater = new CaesarIIVer4();
            }
            else if (param.strType == "glif")
            {
                creater = new GlifV31();
            }
            else
            {
                MessageBox.Show("不识别的接口类型" + param.strType);
                return false;
            }

            if (creater != null)
            {
                try
                {
                    // A creator closes its file on failure and rethrows; the exception is logged
                    // and its message shown here.
                    creater.CreateFile(m_comCollect.CellCollect, param);
                    MessageBox.Show(string.Format("数据成功导出到{0}\\{1}", param.Path, param.strFileName));
                    return true;
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex, ErrorManager.eAssert);
                    MessageBox.Show(ex.Message);
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// For each branch in the collection, fetches the owner's tree and sends an update. It then
        /// sends a highlight with Color(0, 0, 255) when bFlag is true, or an unhighlight otherwise.
        /// It does nothing before a collection exists.
        /// </summary>
        private void ChangeColor(bool bFlag)
        {
            if (m_comCollect == null)
            {
                return;
            }
            foreach (Branch branch in m_comCollect.ElementList)
            {
                branch.Owner.Accessor.GetTree( branch.Owner.Id);
                Pelretec.Msg.Message update0 = new Pelretec.Msg.Message((PelretecEnum)PelretecConstant.ITEM_ALHPHORDERLIST, (PelretecEnum)DesignMsgCode.UPDATE);
                update0.Params.Insert(0, branch);
                update0.Invoke();

                Pelretec.Msg.Message msg;
                if (bFlag)
                {
                    msg = new Pelretec.Msg.Message((PelretecEnum)PelretecConstant.ITEM_ALHPHORDERLIST, (PelretecEnum)DesignMsgCode.HIGHLIGHT);
                    msg.Params.Add(new Pelretec.Graphics.GeometricModel.Color(0, 0, 255));
                }
                else
                {
                    msg = new Pelretec.Msg.Message((PelretecEnum)PelretecConstant.ITEM_ALHPHORDERLIST, (PelretecEnum)DesignMsgCode.UNHIGHLIGHT);
                }
                msg.Params.Insert(0, branch);
                msg.Invoke();
            }
        }
    }//StressTrans
}//Pelretec.Stress
