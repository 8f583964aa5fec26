/*
 * Selection filter that accepts a NodeObject when its own Type, or the Type of any owner up the
 * Owner chain, is in a list of type codes. Each requested code is first expanded through
 * ClassRelationManager's replaced types.
 */
using System;
using System.Collections.Generic;

using Pelretec.Graphics.EditorInput;
using Pelretec.FrameWork.ClassRelation;

namespace Pelretec.FrameWork.BaseType
{

   public class EqualTypeSelectionFilter : SelectionFilter 
   {
       protected IList<string> m_strList = new List<string>();
       public EqualTypeSelectionFilter(string strType)
       {
           AddType(strType);
       }

       /// <summary>
       /// A code with replacements contributes those, skipping ones already listed, instead of
       /// itself. A code without replacements is added as is, even if already present.
       /// </summary>
       private void AddType(string strType)
       {
           IList<string> strLst = null;
           if (ClassRelationManager.Instance.TryGetReplacedTypes(strType, out strLst))
           {
               foreach (string str in strLst)
               {
                   if (m_strList.IndexOf(str) == -1)
                       m_strList.Add(str);
               }
           }
           else
           {
               m_strList.Add(strType);
           }
       }

       public EqualTypeSelectionFilter(IList<string> strList)
       {
           foreach (string str in strList)
           {
               AddType(str);
           }
       }
       #region SelectionFilter 成员

       public virtual  bool CanSelect(object obj)
       {
           NodeObject node = obj as NodeObject;
           // An object that is not a NodeObject becomes null, so the loop never runs and the
           // result is false.
           for (NodeObject child = node; child!=null ;child = child.Owner )
		    {
			    if (m_strList.IndexOf(child.Type ) != -1)
			    {
				    return true;
			    }
		    }
		
		
		    return false;
       }

       /// <summary>
       /// Returns the nearest match: the node itself if its Type is listed, otherwise the closest
       /// matching owner, or null if none matches.
       /// </summary>
       public virtual object GetSelctedBy(object obj)
       {
           NodeObject node = obj as NodeObject;
           for (NodeObject child = node; child != null; child = child.Owner)
           {
               if (m_strList.IndexOf(child.Type) != -1)
               {
                   return child;
               }
           }

       	
	        return null;
       }

       #endregion
   }


}
