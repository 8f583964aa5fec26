/*
 * Declares callback signatures for node transaction counts, text messages and group combo box item
 * selection.
 */
namespace Pelretec.SpecTransaction.UI
{
      /// <summary>
      /// 节点事务对象发生变化的窗体委托事件
      /// </summary>
      /// <param name="nCount">返回该节点下面的节点的个数 包括孙节点在内所有的</param>
      public delegate void dNodeTransactionOccured(int nCount);
      public delegate void dTextMessage(string strMessage);
      public delegate void dOnItemSelecting(EventArgsGroupComboBoxItemSelecting e);
}
