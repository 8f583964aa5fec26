/*
 * Handles the Interface.PCF command: it picks what to export, asks where to save, and has PCFTrans
 * write the file. It uses the design-module selection when there is one, otherwise the active
 * object. Any exception is logged through ErrorManager and reported in a message box.
 */
using System;
using Pelretec.Msg;
using Pelretec.FrameWork;
using System.Windows.Forms;
using Pelretec.Licence;

namespace Pelretec.Plugin.PCFInterface
{
    class MessageHandle
    {
        /// <summary>
        /// 输出管道PCF文件
        /// </summary>
        [RegisterMessage("Interface.PCF")]
        [RegisterFeature(RegisterFeature.FeatureEnum.PipingDesign)]
        public static void ExportPCF()
        {
            try
            {
                // Without an open design module there is nothing to export, so the command stops
                // after a message.
                Module module = FrameWork.Application.Instance().ActiveProject.OpenModule(Module.DesignModule);
                PCFTrans trans = null;
                if (module == null)
                {
                    System.Windows.Forms.MessageBox.Show("未选中合适的设计库节点");
                    return;
                }

                string strOutFile;
                FrameWork.BaseType.SelectSet selSet = module.SelectNodes;
                if (selSet.Count == 0)
                {
                    NodeObject node = FrameWork.Application.Instance().ActiveObject;
                    if (node == null)
                    {
                        MessageBox.Show("未选中合适的设计库节点");
                        return;
                    }
                    trans = new PCFTrans(node);
                    // The default file name is the navigation name with slashes turned into
                    // underscores; for example, /SITE1/PIPE-A gives _SITE1_PIPE-A.pcf.
                    strOutFile = node.GetNavigationName().Replace("/","_")+".pcf";
                }
                else
                {
                    //多元素处理
                    trans = new PCFTrans(selSet);
                    // With several selected nodes, the name comes from the first one only.
                    strOutFile = selSet[0].GetNavigationName().Replace("/", "_") + ".pcf";
                }
                SaveFileDialog saveFile = new SaveFileDialog();
                saveFile.Title = "保存为PCF文件";
                saveFile.FileName = strOutFile;
                // Cancelling the dialog writes nothing.
                if (saveFile.ShowDialog() == DialogResult.OK)
                {
                    trans.WriteToFile(saveFile.FileName);
                    MessageBox.Show("导出PCF完成");
                }
            }
            catch (Exception error)
            {
                ErrorManager.Error(error);
                MessageBox.Show("导出PCF失败, 请输入Openlog查看日志");
            }
        }
    }
}
