using System;

using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.Plugin.PdmsMacro;

namespace Pelretec.SpecTransaction
{
    /// <summary>
    /// 将当前工程的元件库保存为PDMS宏文件
    /// </summary>
    public class PorjectSaveAsMacService
    {
        /// <summary>
        /// Writes every top element of the active project's catalogue module except the property
        /// worlds (CATA, SPWL ...) as one macro file. False when it could not be written.
        /// </summary>
        public bool SaveCata(string strFile)
        {
            return Save(strFile, false);
        }

        /// <summary>
        /// Writes the property worlds (CMPW) of the active project's catalogue module as one macro
        /// file. False when it could not be written.
        /// </summary>
        public bool SaveProp(string strFile)
        {
            return Save(strFile, true);
        }

        private bool Save(string strFile, bool bProp)
        {
            try
            {
                Module module = Application.Instance().ActiveProject.OpenModule(Module.PropconModule);
                SelectSet nodes = new SelectSet();
                foreach (NodeObject node in module.Root.SubObjects)
                {
                    if ((node.Type == PdmsTypeManager.CMPW) == bProp)
                        nodes.Add(node);
                }
                NodeMacro macro = new NodeMacro(nodes);
                macro.WriteToFile(strFile);
                return true;
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                return false;
            }
        }
    }
}
