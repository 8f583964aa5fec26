/*
 * Declares the node-change notice: an event kind, a NotifyNodeChanged delegate that carries that
 * kind and the affected NodeObject list, and an interface for forms that attach and detach
 * themselves and take notices in OnPropertyChanged, whose signature matches the delegate.
 */
namespace Pelretec.FrameWork.NodeChangeEvent
{
    #region 需实现观察者模式

        #region 节点属性改变、删除、创建事件类型,属性改变为0,删除为1,创建为2

        /// <summary>
        /// 节点属性改变、删除、创建事件类型,属性改变为0,删除为1,创建为2
        /// </summary>
        public enum NodeChangedEventType
        {
            /// <summary>
            /// There are only three values, 0, 1 and 2, and every later name is an alias of one of
            /// them, so a switch can have only one case per value, and ToString on a value may
            /// return any of the names that share it.
            /// </summary>
            ePropertyChanged = 0,
            eNodeDelete,
            eNodeCreate,
            // The names the forms use for the same three events.
            Modify = ePropertyChanged,
            Reference = ePropertyChanged,
            Delete = eNodeDelete,
            Deleted = eNodeDelete,
            Remove = eNodeDelete,
            DELETE_NODE = eNodeDelete,
            Create = eNodeCreate
        }

        #endregion

        #region 节点改变事件

        /// <summary>
        /// 节点改变事件
        /// </summary>
        public delegate void NotifyNodeChanged(NodeChangedEventType eventType, System.Collections.Generic.IList<NodeObject> list);

        #endregion

        #region 需要实时刷新的窗体类,改变的类型为事件类型,节点类新增或删除或改变都会引起对应节点或相关节点的数据初始化或重新得到对应的值.
        /// <summary>
        /// 需要实时刷新的窗体类,改变的类型为事件类型,节点类新增或删除或改变都会引起对应节点或相关节点的数据初始化或重新得到对应的值.
        /// </summary>
        public interface IScoutNodeChangedForm
        {
            // 执行对应的过程
            void AttachNodeChangedEvent();  // 注册侦探工具
            void DettachNodeChangedEvent(); // 注销侦探工具

            // 被侦测到节点改变时触发如下事件

            // 刷新列表事件
            void OnPropertyChanged(NodeChangedEventType eventType, System.Collections.Generic.IList<NodeObject> list);
        }
        #endregion
    #endregion
}
