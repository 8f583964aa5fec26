/*
 * Publishes create, delete and property-change notices for NodeObject items to listeners
 * registered through Attach. Each public overload turns a single node, a list or an array into a
 * list and hands it, with an event type, to Invoke. Invoke strips nulls and repeats, then makes
 * one call to all listeners. Exceptions thrown by listeners are caught and passed to
 * ErrorManager.Error and do not reach the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.FrameWork.NodeChangeEvent
{
    public class NodeChangedEvent
    {
        /// <summary>
        /// A private event means only this class can raise it; outside code can only add or remove
        /// handlers through Attach and Dettach.
        /// </summary>
        private event NotifyNodeChanged m_changedEvent;

        /// <summary>
        /// 增加监听者
        /// </summary>
        /// <param name="process"></param>
        public void Attach(NotifyNodeChanged process)
        {
            m_changedEvent += process;
        }

        //删除监听者
        public void Dettach(NotifyNodeChanged process)
        {
            m_changedEvent -= process;
        }

        /// <summary>
        /// 通知监听者，某个node被删除了
        /// </summary>
        /// <param name="node"></param>
        public void DeleteNode(NodeObject node)
        {
            // The node is wrapped in a new list so Invoke can remove entries without touching
            // anything the caller owns.
            IList<NodeObject> nodeList = new List<NodeObject>();
            nodeList.Add(node);
            Invoke(NodeChangedEventType.eNodeDelete, nodeList);
        }

        /// <summary>
        /// 通知监听者，一组NODE被删除了
        /// </summary>
        /// <param name="nodeList"></param>
        public void DeleteNode(IList<NodeObject> nodeList)
        {
            // The caller's own list is passed on, so Invoke may remove nulls and repeats from it
            // in place.
            Invoke(NodeChangedEventType.eNodeDelete, nodeList);
        }

        /// <summary>
        /// 通知监听者，一组NODE被删除了
        /// </summary>
        /// <param name="nodes"></param>
        public void DeleteNode(NodeObject[] nodes)
        {
            IList<NodeObject> nodeList = new List<NodeObject>();
            // A null array throws here, before the try block in Invoke, so the caller sees the
            // exception.
            foreach (NodeObject node in nodes)
            {
                nodeList.Add(node);
            }
            Invoke(NodeChangedEventType.eNodeDelete, nodeList);
        }

        /// <summary>
        /// 通知监听者，某个node被修改了
        /// </summary>
        /// <param name="node"></param>
        public void ModifyNode(NodeObject node)
        {
            IList<NodeObject> nodeList = new List<NodeObject>();
            nodeList.Add(node);
            Invoke(NodeChangedEventType.ePropertyChanged, nodeList);
        }

        /// <summary>
        /// 通知监听者，一组Node被修改了
        /// </summary>
        /// <param name="nodeList"></param>
        public void ModifyNode(IList<NodeObject> nodeList)
        {
            Invoke(NodeChangedEventType.ePropertyChanged, nodeList);
        }

        /// <summary>
        /// 通知监听者，一组模型对象被修改了
        /// </summary>
        /// <param name="nodes"></param>
        public void ModifyNode(NodeObject[] nodes)
        {
            IList<NodeObject> list = new List<NodeObject>();
            foreach (NodeObject node in nodes)
            {
                list.Add(node);
            }
            Invoke(NodeChangedEventType.ePropertyChanged, list);
        }

        /// <summary>
        /// 通知监听者，某个node具有创建事件
        /// </summary>
        /// <param name="node"></param>
        public void CreateNode(NodeObject node)
        {
            IList<NodeObject> nodeList = new List<NodeObject>();
            nodeList.Add(node);
            Invoke(NodeChangedEventType.eNodeCreate, nodeList);
        }

        /// <summary>
        /// 通知监听者，一组node被创建事件
        /// </summary>
        /// <param name="nodeList"></param>
        public void CreateNode(IList<NodeObject> nodeList)
        {
            Invoke(NodeChangedEventType.eNodeCreate, nodeList);
        }

        /// <summary>
        /// 通知监听者，一组Node被创建
        /// </summary>
        /// <param name="nodes"></param>
        public void CreateNode(NodeObject[] nodes)
        {
            IList<NodeObject> nodeList = new List<NodeObject>();
            foreach (NodeObject node in nodes)
            {
                nodeList.Add(node);
            }
            Invoke(NodeChangedEventType.eNodeCreate, nodeList);
        }

        /// <summary>
        /// 去掉空的和重复的node后通知监听者
        /// </summary>
        private void Invoke(NodeChangedEventType eventType, IList<NodeObject> nodeList)
        {
            // With no listeners nothing is filtered, so a list supplied by the caller is left as
            // it was.
            if (m_changedEvent != null)
            {
                try
                {
                    // Walking backwards lets RemoveAt run without shifting entries not yet
                    // checked. An item is kept only at its first index: for [a, null, b, a], index
                    // 3 goes because IndexOf(a) is 0 and index 1 goes because it is null, leaving
                    // [a, b].
                    for (int i = nodeList.Count - 1; i >= 0; --i)
                    {
                        if (nodeList[i] == null || nodeList.IndexOf(nodeList[i]) < i)
                        {
                            nodeList.RemoveAt(i);
                        }
                    }
                    // One call delivers the whole filtered list, even if it is now empty. An
                    // exception in one handler stops the handlers after it and is logged.
                    m_changedEvent(eventType, nodeList);
                }
                catch (Exception e)
                {
                    ErrorManager.Error(e);
                }
            }
        }
    }
}
