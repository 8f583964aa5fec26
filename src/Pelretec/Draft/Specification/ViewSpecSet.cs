/*
 * Keeps view specs in the order they were added, finds one by name, and writes them all as child
 * XML.
 */
using System.Collections.Generic;

namespace Pelretec.Draft.Specification
{
    public class ViewSpecSet : BaseNode
    {
        public List<ViewSpec> ViewSpecList
        {
            get { return m_viewList; }
        }
        /// <summary>
        /// 根据视图名称查找视图区域。
        /// </summary>
        /// <param name="strViewName">视图名称。</param>
        /// <returns>返回视图区域具体内容。</returns>
        public ViewSpec Find(string strViewName)
        {
            // A linear scan with exact, case-sensitive matching. With duplicate names the first
            // one added wins; if nothing matches, the result is null.
            foreach (ViewSpec view in m_viewList)
            {
                if (view.Name == strViewName)
                {
                    return view;
                }
            }
            return null;
        }

        List<ViewSpec> m_viewList = new List<ViewSpec>();
        public override void AddSub(BaseNode child)
        {
            // Children that are not ViewSpec are ignored.
            if (child is ViewSpec)
                m_viewList.Add(child as ViewSpec);
        }


        /// <summary>
        /// Joins each view's XML in list order; an empty list gives an empty string.
        /// </summary>
        protected override string CreateChildXml()
        {
            string strProperty = "";
            foreach (ViewSpec view in m_viewList)
            {
                strProperty += view.ToXml();
            }
            return strProperty;
        }


    }
}
