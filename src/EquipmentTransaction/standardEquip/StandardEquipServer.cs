/*
 * Builds equipment node trees from catalogue entries and design templates through one shared
 * instance. One overload runs each geometry node of a component through a design processor and
 * collects the output under a new template on a fresh equipment. The other deep-clones a template,
 * copies SPRE description data with their default values into a new description element, and for
 * each SBRE entry loads a catalogue entry by a cleaned id string and recursively builds a
 * sub-equipment carrying that entry's attribute rules. Built nodes take the parent's accessor and
 * the catalogue entry's id.
 */
using System;
using System.Collections.Generic;

using Pelretec;
using Pelretec.FrameWork;
using Pelretec.Design.Equip;
using Pelretec.Design.Template;
using Pelretec.Catalogue.CatalogueDomain;
using RalriNo;
namespace EquipmentTransaction.standardEquip
{
    public class StandardEquipServer
    {
        /// <summary>
        /// StandardEquipServer单体实例.
        /// </summary>
        private static StandardEquipServer m_Instance = new StandardEquipServer();

        

        /// <summary>
        /// StandardEquipServer属性.
        /// </summary>
        static public StandardEquipServer Instance
        {
            get
            {
                return m_Instance;
            }
        }

        /// <summary>
        /// 从模板中获取描述数据元素
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public DesDdse ExtractDesDdseFromTmpl(NodeObject node)
        {
            if (node == null) return null;
            foreach (NodeObject sub in node.SubObjects)
            {
                // Exact type comparison, so a subclass of DesDdse does not match; the first
                // matching child is returned.
                if (sub.GetType() == typeof(DesDdse))
                    return sub as DesDdse;
            }
            return null;
        }
        
        private double CaculateDataValue(DesData data)
        {
            return 0;
        }

        private NodeObject ExtractEquipmentData(DesData data)
        {
            // Works on a clone so the template's own data keeps its value; the clone's property is
            // set to the default value.
            DesData newData=data.DeepClone() as DesData;
            newData.DDProperty = data.DDDfault;
            return newData;
        }

        private Spco LoadNodeByName(string strId)
        {
            try
            {
                // Replace removes every occurrence, so for example "(ID 42)" becomes "ID 42)",
                // then "ID 42", then "42" before the lookup.
                strId = strId.Replace("(", "");
                strId = strId.Replace(")", "");
                strId = strId.Replace("ID ", "");
                strId = strId.Trim();
                // The catalogue module of the active project is opened on each call; an entry that
                // is not an Spco comes back as null.
                Module module = Application.Instance().ActiveProject.OpenModule(Module.CataModule);
                PersistAccessor accessor = module.Accessor;
                return accessor.Get(strId) as Spco;
            }
            catch (Exception e)
            {
                // The error is reported and null is returned, so the caller skips this SBRE entry.
                ErrorManager.Error(e);
            }
            return null;
        }

        public NodeObject CreateDefaultEquipment(Component scom, NodeObject spco, NodeObject parent)
        {
            Equipment scomAcitve = new Equipment();
            scomAcitve.Accessor = parent.Accessor;   //创建的模型与父亲结点访问相同数据器            
            // Spref stores the catalogue entry's id rather than the node itself.
            scomAcitve.Spref = spco.Id;
            scomAcitve.InitDesparam();
            PelretecEquipContextHandleStrategy equipContextHandle = new PelretecEquipContextHandleStrategy();
            equipContextHandle.PropEquipment = scomAcitve;
            DesTemplate tmpl = new DesTemplate();
            tmpl.Name = scom.Description;
            scomAcitve.AddSub(tmpl);
            DesignProcessor dp = new Pelretec.Design.Equip.DesignProcessor(equipContextHandle);
            NodeObject model = scom.GeometrySet;
            IList<NodeObject> newNodes;
            foreach (NodeObject node in model.SubObjects)
            {
                // One geometry node can yield several new nodes; all are added to the template in
                // order.
                newNodes = dp.Process(node);
                foreach (NodeObject snode in newNodes)
                {
                    tmpl.AddSub(snode);
                }
            }         
            return scomAcitve;
        }
        public NodeObject CreateDefaultEquipment(Pelretec.Design.Template.DesTemplate tmpl, NodeObject spco, 
            NodeObject parent,bool isSubEquip )
        {
            Equipment active = null;
            if(tmpl==null)
                return null;
            if (isSubEquip)
            {
                active = new SubEquipment();
            }
            else
            {
                active = new Equipment();
            }
            // The equipment gets a clone, while the description element below is read from the
            // original template.
            NodeObject newTmpl=tmpl.DeepClone();
            active.AddSub(newTmpl);
            active.Accessor = parent.Accessor;   //创建的模型与父亲结点访问相同数据器
            active.Spref = spco.Id;
            //改成设置模板，设置描述数据元素				
            DesDdse ddse=ExtractDesDdseFromTmpl(tmpl);
            // Filled only with SPRE data; it is attached only if at least one item was copied.
            DesDdse newDdse = new DesDdse();
            // Without a description element the equipment is initialised and returned at once.
            if (ddse == null)
            {
                active.InitDesparam();
                return active;
            }
            foreach (NodeObject node in ddse.SubObjects)
            {
                DesData data = node as DesData;
                if (data.Purpose == "SPRE")
                {
                    NodeObject newData = ExtractEquipmentData(data);
                    if (newData != null)
                        newDdse.AddSub(newData);
                }
                else if (data.Purpose == "SBRE")
                {
                    // For SBRE entries the default value holds the id text of the catalogue entry
                    // to load.
                    Spco subSpco = LoadNodeByName(data.DDDfault);
                    if (subSpco != null && subSpco.DesTemplete != null)
                    {
                        // Recursion with isSubEquip set builds a SubEquipment; SBRE entries in its
                        // template nest further levels, all sharing the same parent's accessor.
                        NodeObject subEquipment = CreateDefaultEquipment(subSpco.DesTemplete as DesTemplate, subSpco,
                            parent,true);
                        if(subEquipment==null)continue;
                        foreach (NodeObject gTmp in data.SubObjects)
                        {
                            if (gTmp is DesAttRrl)
                            {
                                DesAttRrl rrl = gTmp as DesAttRrl;
                                // Each rule is the attribute name and rule joined by one space,
                                // e.g. name "H" and rule "10" give "H 10".
                                string strRule=string.Format("{0} {1}",rrl.AttName,rrl.AttRule);
                                subEquipment.RuleArray.Add(strRule);

                            }
                            
                        }
                        
                        active.AddSub(subEquipment);
                    }
                }
            }
            
            if(newDdse.SubObjects.Count>0)
                active.AddSub(newDdse);
            active.InitDesparam();

            return active;
        }
    }
}
