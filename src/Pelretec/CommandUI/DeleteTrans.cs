/*
 * Deletes the active module's selection along with the nodes linked to it. Each selected
 * IDeleteLinkObject supplies its linked nodes, which are recorded with it as deletions in a
 * MultiOperaRealtion and merged into a copy of the selection. The merged set goes to
 * CommonTransInterface.DeleteMultiNode, and any exception is logged and shown.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using System.Windows.Forms;

namespace Pelretec.CommandUI
{
    /// <summary>
    /// 删除事务类
    /// </summary>
    static class DeleteTrans
    {
        public static void Execute()
        {
            try
            {
                List<NodeObject> selectNodes = new List<NodeObject>();
                // Working on a clone keeps the linked nodes out of the module's live selection.
                SelectSet activeSelectSet = Pelretec.FrameWork.Application.Instance().ActiveProject.ActiveModule.SelectNodes.Clone();//记录初始选择设置
                MultiOperaRealtion trans = new MultiOperaRealtion();
                foreach (NodeObject node in activeSelectSet)
                {
                    if (node is IDeleteLinkObject)//判断是否为删除关联用对象，是则把与其关联对象记录到事务中
                    {
                        IList<NodeObject> deleteNodes = (node as IDeleteLinkObject).GetDeleteLinks(trans);
                        trans.Delete(deleteNodes);
                        trans.Delete(node);
                        selectNodes.AddRange(deleteNodes);//收集删除关联对象的记录
                    }
                }
                activeSelectSet.Add(selectNodes);
                
                //加入删除关联对象记录，如果之前的关联对象在选择设置中，需要考虑去重
                selectNodes.Clear();
                // The list now holds the original selection plus the linked nodes, read back from
                // the set rather than the raw list.
                selectNodes.AddRange(activeSelectSet);

                Pelretec.CommonTransaction.CommonTransInterface.DeleteMultiNode(selectNodes);

            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                MessageBox.Show(ex.Message);
            }
        }
    }
}
