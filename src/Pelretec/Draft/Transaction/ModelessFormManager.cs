/*
 * Keeps at most one open form per form type in a static map. It closes the older form when another
 * of the same type is added and drops the entry when a form closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
namespace Pelretec.Draft.Transaction
{
    /// <summary>
    /// 非模态窗体管理器
    /// 能够避免产生重入问题
    /// 自己单利
    /// </summary>
    internal class ModelessFormManager
    {
        /// <summary>
        /// 保存当前窗体
        /// </summary>
        static private Dictionary<Type, Form> m_Forms = new Dictionary<Type, Form>();
        /// <summary>
        /// 是否已经有了
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool Has(Type type)
        {
            return m_Forms.ContainsKey(type);
        }

        /// <summary>
        /// 添加窗体
        /// </summary>
        public static void Add(Form form)
        {
            Type type = form.GetType();
            //尝试去掉已经有的窗体
            if (m_Forms.ContainsKey(type))
            {
                //不允许存在两个类型相同的窗体
                Form temp = m_Forms[type];
                // The old entry is removed and closed before the new form is added. If the old
                // form's FormClosed runs during Close, it finds no entry and cannot drop the new
                // form.
                m_Forms.Remove(type);
                temp.Close();
            }
            m_Forms.Add(type, form);
            form.FormClosed += FormClosed;
        }

        static void FormClosed(object sender, FormClosedEventArgs e)
        {
            Type type = sender.GetType();
            if (m_Forms.ContainsKey(type))
            {
                Form temp = m_Forms[type];
                m_Forms.Remove(type);
            }
        }
    }
}
