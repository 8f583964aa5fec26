/*
 * Resolves identifiers, property values and related nodes against a current context node during
 * evaluation. The context node is held in one field, and most overloads without a reference object
 * fall back to it. RunId first renames an identifier through SystemSetting.PropertyParams, then
 * asks the node for the property, and falls back to the numeric defaults in SystemSetting.Params.
 * Object queries search the node tree in three ways: by type among direct subobjects, by name
 * through the context accessor and then the project's modules, and by local name relative to the
 * context or its owner. The type checks walk the owner chain upward from the context.
 */
using System;
using Pelretec.FrameWork;
using RalriNo;

namespace Pelretec.FrameWork
{
    public class BaseContextHandleStrategy:ContextHandleStrategy
   {
       /// <summary>
       /// Node that evaluation is relative to. GetThisObject, CheckType and CheckMemType read this
       /// field directly rather than the virtual ContextObject property, so an override of the
       /// property does not change what they see.
       /// </summary>
       protected NodeObject m_ContextObject;

       public virtual NodeObject ContextObject
       {
           get { return m_ContextObject; }
           set { m_ContextObject = value; }
       }

       /// <summary>
       /// Uses the current context node as the reference object for the three-argument overload.
       /// </summary>
       public override Variant RunRproId(string strRpro, string strId)
        {
            return RunRproId(strRpro, strId, ContextObject);
        }

        public override Variant RunRproId(string strRpro, string strId, Object refObj)
        {
            return 0;
        }

       /// <summary>
       /// A non-null reference that is not a NodeObject goes to the base QueryProperty. Otherwise
       /// the lookup runs against refObj, or the context node when refObj is null, so at least one
       /// of them must be a node. Example: "DDANGLE" is renamed to "Angle"; if the node returns
       /// null for "Angle", Params supplies 90. An identifier found in neither place throws.
       /// </summary>
       public override  Variant RunId(string strId,Object refObj)
       {
           if (refObj!=null &&!(refObj is NodeObject))
           {
               return QueryProperty(strId, refObj);
           }
           if (refObj == null)
           {
               refObj = ContextObject;
           }
           string str = strId;
           // On a miss, TryGetValue sets str to null, so strId is only replaced on a hit.
           if (SystemSetting.PropertyParams.TryGetValue(strId, out str))
           {
               strId = str;
           }
           double d;
           object tmpObj = (refObj as NodeObject).QueryProperty(strId);
           if (tmpObj != null)
           {
               return Variant.Create(tmpObj);
           }
           else if (SystemSetting.Params.TryGetValue(strId,out d))
           {
               return d;
           }
           else
           {
               throw new Exception("无法找到变量" + strId + "的定义");
           }
       }

       public override Variant RunId(string strId)
       {
           return RunId(strId, ContextObject);
       }
       /// <summary>
       /// A null or non-node reference keeps this strategy; a node supplies its own context.
       /// </summary>
       public override ContextHandleStrategy GetContextBy(Object refObj)
       {
           NodeObject node= refObj as NodeObject;
           if (node == null)
           {
               return this;
           }
           else
           {
               return node.GetContext();
           }
       }

       public override Object GetThisObject()
       {
           return m_ContextObject;
       }

       public override Object QueryObjectBy(string strType)
        {
            return QueryObjectBy(strType, null);
        }

       /// <summary>
       /// A null refObj searches from the context node. A non-node refObj leaves node null, which
       /// goes straight to the throw. The message names refObj, or the context when refObj is null.
       /// </summary>
       public override Object QueryObjectBy(string strType, Object refObj)
        {
            NodeObject node = null;
            if (refObj == null)
            {
                node = ContextObject;
            }
            else
            {
                node = refObj as NodeObject;
            }
            if (node != null)
            {
                NodeObject tmp = node.QueryObjectBy(strType) as NodeObject;
                if (tmp != null)
                {
                    return tmp;
                }
            }

            throw new Exception(Convert.ToString(refObj ?? ContextObject) + "的对象下不存在" + strType + "类型的对象");
        }

       public override Object QueryObjectBy(string strType, int nNum)
       {
           return QueryObjectBy(strType, nNum, ContextObject);
       }

       /// <summary>
       /// The "MEM" prefix check is case-sensitive and comes before any upper-casing. With "MEM",
       /// nNum is a 1-based position among all subobjects regardless of type, so nNum 2 gives
       /// SubObjects[1]. Otherwise a subobject matches when its Type is a prefix of the upper-cased
       /// strType, and nNum counts matches only. For example, "bran" becomes "BRAN" and matches
       /// subtypes such as "BRAN" or "BR".
       /// </summary>
       public override Object QueryObjectBy(string strType, int nNum, Object refObj)
        {
            NodeObject node = refObj as NodeObject;
            if (strType.StartsWith("MEM"))
            {
                if (nNum > 0 && node.SubObjects.Count >= nNum)
                {
                    return node.SubObjects[nNum - 1];
                }
                else
                {
                    return new Exception(refObj.ToString() + "的对象下的子节点个数小于" + nNum.ToString() + "个对象");
                }
            }
            int i = 0;
            foreach (NodeObject sub in node.SubObjects)
            {
                if (strType.ToUpper().StartsWith(sub.Type))
                {
                    i++;
                    if (i == nNum)
                        return sub;
                }
            }
            return new Exception(refObj.ToString() + "的对象下不存在" + strType + "类型的第" + nNum.ToString() + "个对象");
        }
       
       
       /// <summary>
       /// Assumes the name resolves to a node; the result is cast and its Id is read directly.
       /// </summary>
       public override Object QueryObjectIdByName(string strName)
        {
            return (QueryObjectByName(strName) as NodeObject).Id;
        }
       /// <summary>
       /// Searches the context node's accessor first. On a miss it tries the owning project's
       /// catalogue, design, propcon and lexicon modules in that fixed order, and the first hit
       /// wins. Returns null if no module holds the name.
       /// </summary>
       public override Object QueryObjectByName(string strName)
       {
                NodeObject node = ContextObject.Accessor.Get(strName);
                if (node == null)
                {
                    //在当前工程的各个模块中查找
                    Project prj = ContextObject.GetModule().Owner;
                    string[] moduleNames = new string[]
                            {
                                Module.CataModule,
                                Module.DesignModule, 
                                Module.PropconModule,
                                Module.LexiconModule
                            };
                    foreach (string stModName in moduleNames)
                    {
                        node = prj.OpenModule(stModName).Accessor.Get(strName);
                        if (node != null)
                        {
                            break;
                        }
                    }
                }
                return node;
            
       }

       public override Object QueryObjectByLocalName(string strName)
        {
            return QueryObjectByLocalName(strName, ContextObject);
        }

       /// <summary>
       /// When refObj is the context node itself, the search starts from its owner, so local names
       /// resolve in the context's enclosing scope. The one-argument overload always takes this
       /// path. Any other reference node is searched directly.
       /// </summary>
       public override Object QueryObjectByLocalName(string strName, Object refObj)
        {
            NodeObject node = null;
            if (refObj != ContextObject)
            {
                node = refObj as NodeObject;
            }
            else
            {
                node = (refObj as NodeObject).Owner;
            }
            NodeObject findNode= node.QueryObjectByLocalName(strName);
            if (findNode != null)
            {
                return findNode;
            }
            else
            {
                return new Exception(node.ToString() + "的对象下不存在本地名为" + strName + "的对象");
            }

        }

       /// <summary>
       /// Unlike QueryObjectByLocalName(strName), this searches the context node itself rather than
       /// its owner.
       /// </summary>
       public override Object QueryObjectByMLocalName(string strLocalName)
        {
            NodeObject refNode = ContextObject.QueryObjectByLocalName(strLocalName);
            if (refNode != null)
            {
                return refNode;
            }
            else
            {
                return new Exception(ContextObject.ToString() + "的对象下不存在本地名为" + strLocalName + "的对象");
            }
        }

       /// <summary>
       /// True when the context node or any owner above it has a Type that is a prefix of strType.
       /// For example, "BRANCH" matches an ancestor of type "BRAN". A null or empty strType, or a
       /// null context, gives false.
       /// </summary>
       public override bool CheckType(string strType)
        {
            if (string.IsNullOrEmpty(strType))
            {
                return false;
            }
            NodeObject node = m_ContextObject;
            while (node!=null)
            {
                if (strType.StartsWith(node.Type))
                {
                    return true;
                }
                node = node.Owner;
            }
            return false;
        }

       /// <summary>
       /// Same prefix test as CheckType, but it skips the context node and starts at its owner.
       /// </summary>
       public override bool CheckMemType(string strType)
        {
            if (string.IsNullOrEmpty(strType))
            {
                return false;
            }
            NodeObject node = m_ContextObject.Owner;
            while (node!=null)
            {
                if (strType.StartsWith(node.Type))
                {
                    return true;
                }
                node = node.Owner;
            }
            return false;
        }
    }
}
