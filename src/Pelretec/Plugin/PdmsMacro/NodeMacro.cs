/*
 * Converts a tree of PDMS design nodes into a macro text file and reads such a file back. Export
 * builds one NodeMacro per node, recursing over the children, and CreateMacro reads each mapped
 * property by reflection. Plain values go to an attribute list, and values naming other nodes go
 * to a reference list. WriteToFile writes every node's NEW block with its attributes and children,
 * then a second pass of reference blocks. Import builds the NEW blocks as new nodes under the
 * active object, then applies each reference block to the node its name line names, all in one
 * transaction. ImportPdmsRules reads only rule lines into the RuleArray of existing nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;
using Pelretec.PdmsDars;
using NHibernate;
using Pelretec.Graphics.GeometricProcessor;
using System.Reflection;
using Pelretec.Design;
using RalriNo;

namespace Pelretec.Plugin.PdmsMacro
{
    class NodeMacro
    {
        /// <summary>
        /// When true, each named node's NEW line follows an Old line and sits between handle
        /// (2,109) and EndHandle.
        /// </summary>
        private static bool SKIP_NAME_IS_ESIST = true;

        /// <summary>
        /// The node this macro describes. It is null for a root built from a selection or a file,
        /// and the write methods then only recurse into m_subs.
        /// </summary>
        private NodeObject m_nodeObject;
        /// <summary>
        /// Attribute lines "name value" written inside the node's NEW block, together with any
        /// handle lines AddPropMacro adds.
        /// </summary>
        private IList<string> m_arrProps = new List<string>();
        /// <summary>
        /// Reference lines, written in the second pass under the node's PDMS name. This way every
        /// node the file creates exists before any reference is set on import.
        /// </summary>
        private IList<string> m_arrRefs = new List<string>();
        /// <summary>
        /// Child macros in SubObjects order; writing and name gathering follow this order.
        /// </summary>
        private IList<NodeMacro> m_subs = new List<NodeMacro>();
        #region 构造函数
        /// <param name="node">要输出为Pdms的对象</param>
        public NodeMacro(NodeObject node)
        {
            if (node == null) throw new Exception("对象为空");
            this.m_nodeObject = node;

            if (!(node is World))
            {
                NodeObject backup = node.Accessor.GetTree(node.Id);
                CreateMacro();
            }
            // Children are converted recursively. Under STRU or SUBS, a child whose type starts
            // with N is left out together with its subtree.
            foreach (NodeObject subNode in node.SubObjects)
            {
                if ((node.Type == PdmsTypeManager.STRU
                    || node.Type == PdmsTypeManager.SUBS)
                    && subNode.Type.StartsWith("N"))
                    continue;
                m_subs.Add(new NodeMacro(subNode));
            }
        }

        public NodeMacro(SelectSet nodes)
        {
            this.m_nodeObject = null;
            // Every selected node's owner must have the same type as the first node's owner. An
            // empty selection makes a root with no children.
            foreach (NodeObject node in nodes)
            {
                if (node.Owner.Type != nodes[0].Owner.Type)
                    throw new Exception("选择的节点不全在同一层次下");
            }
            foreach (NodeObject node in nodes)
            {
                m_subs.Add(new NodeMacro(node));
            }
        }
        /// <summary>
        /// 从文件读入宏: each NEW block is made under the active node and saved, then each line of
        /// the reference block is set on the imported node its name line names, all in one
        /// transaction. m_nodeObject stays null, as for a multi-selection.
        /// </summary>
        public NodeMacro(string strFilePathName)
        {
            // Read as gb2312, the encoding WriteToFile writes.
            StreamReader inputFile = new StreamReader(strFilePathName, Encoding.GetEncoding("gb2312"));
            NodeObject owner = Application.Instance().ActiveObject;
            PersistAccessor accesser = owner.Accessor;
            ITransaction trans = accesser.BeginTransaction();
            try
            {
                // the nodes read by their PDMS names, gathered again after each NEW block
                Dictionary<string, NodeMacro> macros = null;
                NodeMacro refMacro = null;
                while (!inputFile.EndOfStream)
                {
                    string strLine = inputFile.ReadLine();
                    String temp = strLine.ToUpper();
                    // A top-level NEW line starts a block that the private constructor reads up to
                    // its END. That constructor makes the node under the active object, and the
                    // node is saved at once.
                    if (temp.StartsWith("NEW "))
                    {
                        NodeMacro sub = new NodeMacro(owner, strLine, inputFile);
                        m_subs.Add(sub);
                        accesser.Save(sub.GetDomainObject());
                        // Names are gathered again at the next non-NEW line, so every block read
                        // so far, including the one just saved, can be found by name.
                        macros = null;
                        continue;
                    }
                    if (macros == null)
                    {
                        macros = new Dictionary<string, NodeMacro>();
                        GetPdmsNames(macros);
                    }
                    // Example: an exported "Old name" line sets refMacro to null, and the handle
                    // (2,109) line after it is neither a known name nor an OLD line, so it is
                    // dropped. A reference block's name line selects its node, and each following
                    // line is set on that node until the next name, OLD or / line.
                    if (macros.ContainsKey(strLine.Trim()))
                    {
                        // the name line of a node's reference block, as GetPdmsName wrote it
                        refMacro = macros[strLine.Trim()];
                    }
                    else if (temp.StartsWith("OLD")
                        || temp.StartsWith("/")) refMacro = null;
                    else if (refMacro != null)
                    {
                        refMacro.ReadPropMacro(strLine);
                    }
                }
                inputFile.Close();
                // Every node and reference commits together. On any exception it is logged, the
                // transaction rolls back, and the exception is thrown on.
                trans.Commit();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                trans.Rollback();
                throw ex;
            }
            // the tree and the views are told of the nodes made
            List<NodeObject> made = new List<NodeObject>();
            foreach (NodeMacro sub in m_subs)
            {
                made.Add(sub.GetDomainObject());
            }
            accesser.Owner.Owner.ChangedEvent.CreateNode(made);
        }
        /// <summary>
        /// Reads the block of one NEW line: the node of its type and name is made under owner, the
        /// attribute lines after it are set on it, and each NEW line inside makes a child, up to
        /// the block's END.
        /// </summary>
        private NodeMacro(NodeObject owner, string strNewLine, StreamReader file)
        {
            // Example: "NEW ABC XYZ" makes a node of type ABC named XYZ, and "NEW ABC" leaves the
            // name unset. An unknown type throws, which the file constructor turns into a
            // rollback.
            string[] words = strNewLine.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            this.m_nodeObject = NodeObject.CreateInstance(words[1].ToUpper());
            if (m_nodeObject == null) throw new Exception("未知类型" + words[1]);
            if (words.Length > 2)
                m_nodeObject.Name = words[2];
            // The node is attached before its attributes are read, so nested NEW lines have an
            // owner to attach to.
            owner.AddSub(m_nodeObject);
            while (!file.EndOfStream)
            {
                string strLine = file.ReadLine();
                String temp = strLine.Trim().ToUpper();
                // END closes only this block, because a nested NEW recurses and consumes its own
                // END. Every other line goes to ReadPropMacro; EndHandle has no space and is
                // passed over there.
                if (temp == "END") break;
                if (temp.StartsWith("NEW "))
                    m_subs.Add(new NodeMacro(m_nodeObject, strLine, file));
                else
                    ReadPropMacro(strLine);
            }
        }
        #endregion

        /// <summary>
        /// 导入pdms规则
        /// </summary>
        public static void ImportPdmsRules(string strFilePathName)
        {
            StreamReader inputFile = new StreamReader(strFilePathName, Encoding.GetEncoding("gb2312"));
            PersistAccessor accesser = Application.Instance().ActiveObject.Accessor;
            ITransaction trans = accesser.BeginTransaction();
            try
            {
                // owner holds the name from the last OLD line. ruleList holds that node's
                // RuleArray once its first RULE SET line has been seen.
                string owner = null;
                StdArrayList ruleList = null;
                while (!inputFile.EndOfStream)
                {
                    string strLine = inputFile.ReadLine();
                    String temp = strLine.ToUpper();
                    //new改old
                    if (temp.StartsWith("NEW "))
                    {
                        temp = strLine.Replace("NEW ", "OLD ");
                    }
                    if (temp.StartsWith("OLD "))
                    {
                        // Owner is the name after the command word; it is the key passed to
                        // accesser.Get.
                        owner = strLine.Substring(4).Trim();
                        ruleList = null;
                        continue;
                    }
                    else if (!temp.StartsWith("RULE SET ")
                        && !temp.StartsWith("RTEX")
                        && !temp.StartsWith("STEX") && !temp.StartsWith("CSPC")
                        && !temp.StartsWith("SCOD")) continue;
                    // A trailing $ joins the next line: "RULE SET A Static Rule (X $" followed by
                    // "+ Y)" becomes "RULE SET A Static Rule (X + Y)".
                    while (temp.EndsWith("$"))
                    {
                        strLine = strLine.TrimEnd('$') + inputFile.ReadLine();
                        temp = strLine.ToUpper();
                    }
                    if (temp.StartsWith("RULE SET "))
                    {
                        // On the first rule line after an OLD, the node is looked up by name and
                        // its RuleArray is created if missing, then cleared, so the file's rules
                        // replace the old ones. If no node has that name, the line is skipped and
                        // ruleList stays null.
                        if (ruleList == null)
                        {
                            NodeObject node = accesser.Get(owner);
                            if (node == null) continue;

                            PropertyInfo prop = node.GetType().GetProperty("RuleArray");
                            ruleList = prop.GetValue(node, null) as StdArrayList;
                            if (ruleList == null)
                            {
                                ruleList = new StdArrayList();
                                prop.SetValue(node, ruleList, null);
                            }
                            ruleList.Clear();
                        }
                        // Removes the words CreateMacro adds, turning the joined line above into
                        // "A (X + Y)", the form kept in RuleArray.
                        ruleList.Add(strLine.Replace("RULE SET ", "").Replace(" Static Rule", ""));
                    }
                    else if (temp.StartsWith("OBST"))
                    {
                        NodeObject node = accesser.Get(owner);
                        if (node != null)
                        {
                            PropertyInfo prop = node.GetType().GetProperty("Rtext");
                            int value = 2;
                            int.TryParse(strLine.Remove(0, strLine.IndexOf(" ") + 1), out value);
                            prop.SetValue(node, value, null);
                        }
                    }
                }
                inputFile.Close();
                // All rule changes commit together; any exception is logged, rolls them back and
                // is thrown on.
                trans.Commit();
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
                trans.Rollback();
                throw ex;
            }
        }
        #region 根据Pdms对象的属性确定其宏指令

        /// <summary>
        /// Turns each readable and writable property that the type directory maps for this node's
        /// type into macro lines. Null values are skipped. A property that throws is logged with
        /// the node id and attribute name, and the remaining properties are still processed.
        /// </summary>
        private void CreateMacro()
        {
            foreach (PropertyInfo p in m_nodeObject.GetType().GetProperties())
            {
                if (!p.CanRead || !p.CanWrite) continue;
                TypeDirectory.PdmsTypeInfo info = TypeDirectory.GetTypeInfoToMacro(m_nodeObject.Type, p.Name);
                if (info == null)
                    continue;
                string strPdmsCmdName = info.strPdmsProp;
                object propValue = p.GetValue(m_nodeObject, null);
                if (propValue == null) continue;
                try
                {
                    #region log:未实现的属性
                    // These attributes are never written.
                    if (strPdmsCmdName == "Owner") continue;
                    if (strPdmsCmdName == "Id") continue;
                    if (strPdmsCmdName == "Lock") continue;
                    if (strPdmsCmdName == "Type") continue;
                    #endregion
                    // Standard attributes are written according to the value's type. Blength,
                    // Stext, Orientation and every non-standard attribute go to SpecialProp.
                    if (info.IsStandard && strPdmsCmdName != "Blength" && strPdmsCmdName != "Stext" && strPdmsCmdName != "Orientation")
                    {
                        // Laxes writes no line.
                        if (strPdmsCmdName == "Laxes")
                        { }
                        else if (TypeDirectory.IsString(info))
                        {
                            //设置字符串属性
                            AddPropMacro(m_arrProps, strPdmsCmdName, "'" + (propValue as String).Replace("'", "''") + "'");
                            continue;
                        }
                        else if (propValue is GePoint3d)
                        {
                            //设置三位点属性
                            GeTransformation3d trans;
                            // Points are moved by GetTrans into the frame of the first ancestor
                            // that is not IHasNotCoordinateForPdms.
                            if(strPdmsCmdName == "Position")
                            { 
                                trans = GetTrans(m_nodeObject as DesignNodeObject);
                            }
                            else
                            {
                                trans = GetTrans(m_nodeObject as DesignNodeObject);
                            }
                            GePoint3d transformed = ((GePoint3d)propValue).Transformed(trans);
                            AddPropMacro(m_arrProps, strPdmsCmdName, GetPos(transformed));
                            continue;
                        }
                        else if (propValue is GeDirection3d)
                        {
                            GeTransformation3d trans = GetTrans(m_nodeObject as DesignNodeObject);
                            GeDirection3d transformed = ((GeDirection3d)propValue).Transformed(trans);
                            string strOrien = DirectionParse.ParseVectorToOrientationString(transformed);
                            // Any 非数字 text in the orientation string is written as 0.
                            strOrien = strOrien.Replace("非数字", "0");
                            AddPropMacro(m_arrProps, strPdmsCmdName, strOrien);
                            continue;
                        }
                        else if (propValue is ObjectId)
                        {
                            // A reference is written to m_arrRefs as the PDMS name of the
                            // referenced node, or as Nulref.
                            AddPropMacro(m_arrRefs, strPdmsCmdName, GetRefObjName(propValue as ObjectId));
                            continue;
                        }
                        else if(strPdmsCmdName == "RuleArray")
                        {
                            // Each stored rule such as "A (X + Y)" is split at its first space
                            // into "RULE SET A Static Rule (X + Y)", which ImportPdmsRules reads
                            // back.
                            foreach (string str in (propValue as StdArrayList) as ArrayList)
                            {
                                int index = str.IndexOf(' ');
                                string rule = string.Format("RULE SET {0} Static Rule", str.Substring(0, index));
                                AddPropMacro(m_arrRefs, rule, str.Substring(index + 1));
                            }
                            continue;
                        }
                        else if (propValue is StdArrayList)
                        {
                            StdArrayList listValue = propValue as StdArrayList;
                            string arrValue = ListToString(listValue);
                            // A list counts as references when its first item is an ObjectId. An
                            // empty list gives an empty string, which AddPropMacro drops.
                            bool toRef = listValue.Count > 0 && (listValue as ArrayList)[0] is ObjectId;
                            AddPropMacro(toRef ? m_arrRefs : m_arrProps, strPdmsCmdName, arrValue);
                        }
                        else if (propValue is double)
                        {
                            //PDMS中不存在科学技术法表示的数值
                            AddPropMacro(m_arrProps, strPdmsCmdName, propValue.ToString().Replace("E", "EX"));
                        }
                        else
                        {
                            AddPropMacro(m_arrProps, strPdmsCmdName, propValue.ToString());
                        }
                    }
                    
                    else
                    {
                        //非标准属性
                        SpecialProp(info, propValue);
                    }
                }
                catch (Exception ex)
                {
                    ErrorManager.Error((this.m_nodeObject.Id).ToString() + strPdmsCmdName + ex.ToString());
                }
                
            }
        }
        /// <summary>
        /// Adds "name value" to the list unless the value is null, empty or '', so blank values
        /// leave no line. An attribute starting with : is followed by a handle (99,532) block. Each
        /// reference line, except rule lines, is followed by a handle (2, 109) block whose $p line
        /// repeats the value.
        /// </summary>
        private void AddPropMacro(IList<String> list, String strProp, String strValue)
        {
            if(strValue == null || strValue.Length == 0 || strValue =="''")
            {
                return;
            }
            else
            {
                list.Add(string.Format("{0} {1}", strProp, strValue));
                //忽略元件库对象不存在的错误设置
                if (strProp.StartsWith(":"))
                {
                    list.Add("Handle (99,532)");
                    list.Add("EndHandle");
                }
                if (list == m_arrRefs && !strProp.StartsWith("RULE SET"))
                {
                    //忽略引用对象不存在的报警
                    list.Add("Handle (2, 109)");
                    list.Add("    $p " + strValue + " does not exist");
                    list.Add("EndHandle");
                }
            }
        }
        /// <summary>
        /// Looks in the node's own module, then the catalogue module, then the propcon module. An
        /// ObjectId of 0, or a node found in none of them, gives Nulref.
        /// </summary>
        private string GetRefObjName(ObjectId refId)
        {
            if (refId.ObjId == 0)
                return "Nulref";
            NodeObject node = this.m_nodeObject.Accessor.Get(refId);
            if (node == null)
            {
                Pelretec.FrameWork.Module module = this.m_nodeObject.Accessor.Owner.Owner.OpenModule(Pelretec.FrameWork.Module.CataModule);
                node = module.Accessor.Get(refId);
            }
            if(node == null)
            {
                Pelretec.FrameWork.Module module = this.m_nodeObject.Accessor.Owner.Owner.OpenModule(Pelretec.FrameWork.Module.PropconModule);
                node = module.Accessor.Get(refId);
            }
            if (node == null)
            {
                return "Nulref";
            }
            return node.GetPdmsName();
        }
        private string GetPos(GePoint3d pos)
        {
            // G8 keeps eight significant digits. Every E, including the leading one, then becomes
            // EX: (1500, 0.00001, 3) gives "E 1500 N 1E-05 U 3", then "EX 1500 N 1EX-05 U 3". The
            // string overload of GetPos undoes both.
            return "E " + string.Format("{0:G8} N {1:G8} U {2:G8}", pos.X, pos.Y,pos.Z)
                .Replace("E", "EX").Replace("e","EX");
        }
        /// <summary>
        /// Returns identity unless the node's owner is IHasNotCoordinateForPdms. Otherwise step
        /// climbs from the owner to the first ancestor that is not. The transform toward that
        /// ancestor's type is then taken from the node itself if it is IReferToItself, otherwise
        /// from its owner.
        /// </summary>
        private GeTransformation3d GetTrans(DesignNodeObject designNode)
        {
            if (designNode == null || !(designNode.Owner is IHasNotCoordinateForPdms))
                return GeTransformation3d.Identity;
            DesignNodeObject step = designNode.Owner as DesignNodeObject;
            if(!(designNode is IReferToItself))
            {
                designNode = designNode.Owner as DesignNodeObject;
            }
            while (step is IHasNotCoordinateForPdms)
            {
                step = step.Owner as DesignNodeObject;
            }
            return designNode.GetTransform(step.GetType());
        }
        /// <summary>
        /// 将strDir转化为PDMS的方向
        /// </summary>
        private string GetDir(string strDir)
        {
            // Six numbers give a Y and a Z direction in the "Y is ... and Z is ..." form. Three or
            // four words give one direction from the last three, so "X 1 0 0" uses 1 0 0. Any
            // other count throws.
            string temp = strDir;
            string[] dirs = temp.Split(' ');
            if(dirs.Length == 6)
            {
                GeDirection3d v1 = new GeDirection3d();
                v1.XYZ = new GeXYZ(double.Parse(dirs[0]), double.Parse(dirs[1]), double.Parse(dirs[2]));
                GeDirection3d v2 = new GeDirection3d();
                v2.XYZ = new GeXYZ(double.Parse(dirs[3]), double.Parse(dirs[4]), double.Parse(dirs[5]));
                return string.Format("Y is {0} and Z is {1}", 
                        DirectionParse.ParseVectorToOrientationString(v1),
                        DirectionParse.ParseVectorToOrientationString(v2));
            }
            else if(dirs.Length == 4 || dirs.Length == 3)
            {
                GeDirection3d v = new GeDirection3d();
                v.XYZ = new GeXYZ(double.Parse(dirs[dirs.Length - 3]), double.Parse(dirs[dirs.Length - 2]), double.Parse(dirs[dirs.Length - 1]));
                return DirectionParse.ParseVectorToOrientationString(v);
            }
            else
            {
                throw new Exception("未知情形" + strDir);
            }
        }
        private string ListToString(StdArrayList list)
        {
            if (list == null)
                return null;
            StringBuilder ans = new StringBuilder();
            // A $ and a line break come before every 20th item, so 45 items span three lines. Each
            // item is followed by a space; references become PDMS names and doubles use EX.
            for (int i = 0; i < list.Count; i++)
            {
                if (i > 0 && i % 20 == 0)//超长指令换行
                    ans.Append("$\n");
                if (list[i] is ObjectId)
                {
                    ans.AppendFormat("{0} ", GetRefObjName(list[i] as ObjectId));
                }
                else if (list[i] is double)
                {
                    ans.AppendFormat("{0} ", list[i].ToString().Replace("E", "EX"));
                }
                else ans.AppendFormat("{0} ", list[i].ToString());
            }
            return ans.ToString();
        }
        
        /// <summary>
        /// Example: an :XYsize list of 100 200 50 60 becomes ":HXYsize 100 200" and ":TXYsize 50
        /// 60".
        /// </summary>
        private void SpecialProp(TypeDirectory.PdmsTypeInfo info, object propValue)
        {
            switch (info.strPdmsProp)
            {
                case ":XYsize":
                    
                    StdArrayList value = propValue as StdArrayList;
                    if (value != null)
                    {
                        AddPropMacro(m_arrProps, ":HXYsize", string.Format("{0} {1}", (value as ArrayList)[0], (value as ArrayList)[1]));
                        AddPropMacro(m_arrProps, ":TXYsize", String.Format("{0} {1}", (value as ArrayList)[2], (value as ArrayList)[3]));
                    }
                    break;
                default:
                    // The delegate comparison is true when the type directory's process is the
                    // same static method; it chooses how the value is written. Pts values are
                    // written under SETP.
                    if (info.process == new TypeDirectory.GetAttribAnyType(PdmsOperator.GetAttribAxis))
                    {
                        AddPropMacro(m_arrProps, info.strPdmsProp, propValue.ToString());
                    }
                    else if (info.process == new TypeDirectory.GetAttribAnyType(PdmsOperator.GetAttribPts))
                    {
                        AddPropMacro(m_arrProps, "SETP", propValue as string);
                    }
                    else if (info.strPdmsProp == "Blength")
                    {
                        // The list is written without its $ marks, inside parentheses.
                        AddPropMacro(m_arrProps, info.strPdmsProp, "(" + (ListToString(propValue as StdArrayList).Replace("$", "")) + ")");
                    }
                    else if (info.strPdmsProp == "Stext")
                    {
                        string temp = (propValue as string);
                        // Text starting with ( is written as it is; any other text is quoted.
                        if (!temp.StartsWith("(")) temp = string.Format("'{0}'", temp);
                        AddPropMacro(m_arrProps, info.strPdmsProp, temp);
                    }
                    else if (info.strPdmsProp == "Orientation")
                    {
                        // Only the DirZ form writes a line. It reads DirY and DirZ by reflection,
                        // moves both by GetTrans and joins them, and ReadPropMacro splits them
                        // again.
                        if (info.process == new TypeDirectory.GetAttribAnyType(PdmsOperator.GetAttribDirZ))
                        {
                            GeDirection3d dirY = (GeDirection3d)m_nodeObject.GetType().GetProperty("DirY").GetValue(m_nodeObject, null);
                            GeDirection3d dirZ = (GeDirection3d)m_nodeObject.GetType().GetProperty("DirZ").GetValue(m_nodeObject, null);
                            GeTransformation3d trans = GetTrans(m_nodeObject as DesignNodeObject);
                            dirY = dirY.Transformed(trans);
                            dirZ = dirZ.Transformed(trans);
                            String temp = string.Format("Y is {0} and Z is {1}",
                                                            DirectionParse.ParseVectorToOrientationString(dirY),
                                                            DirectionParse.ParseVectorToOrientationString(dirZ));
                            AddPropMacro(m_arrProps, info.strPdmsProp, temp);
                        }
                    }
                    else
                    {
                        // An attribute that reaches here in none of these forms throws, and
                        // CreateMacro logs it.
                        throw new Exception("未知属性" + info.strPdmsProp);
                    }
                    break;
            }
        }
        #endregion


        public NodeObject GetDomainObject()
        {
            return this.m_nodeObject;
        }

        #region 根据宏指令设置Pdms对象的属性
        /// <summary>
        /// Adds this macro and those below it under the PDMS names (GetPdmsName) of their nodes.
        /// </summary>
        private void GetPdmsNames(IDictionary<string, NodeMacro> macros)
        {
            // A name met twice keeps the later macro in tree order, so that node takes the name's
            // reference lines.
            if (m_nodeObject != null)
                macros[m_nodeObject.GetPdmsName()] = this;
            foreach (NodeMacro node in m_subs)
            {
                node.GetPdmsNames(macros);
            }
        }

        /// <summary>
        /// The inverse of CreateMacro for one line "attribute value": the attribute names the
        /// node's property through the type directory, and its value is read as CreateMacro wrote
        /// it. Lines of no property the type directory maps (handles, END) are passed over; a line
        /// that fails is logged without stopping the others.
        /// </summary>
        private void ReadPropMacro(string strLine)
        {
            strLine = strLine.Trim();
            // The attribute name is the text before the first space, and a line with no space is
            // passed over.
            int index = strLine.IndexOf(' ');
            if (index < 0) return;
            PropertyInfo p = m_nodeObject.GetProperty(strLine.Substring(0, index));
            if (p == null || !p.CanWrite) return;
            TypeDirectory.PdmsTypeInfo info = TypeDirectory.GetTypeInfoToMacro(m_nodeObject.Type, p.Name);
            if (info == null) return;
            try
            {
                string strValue = strLine.Substring(index + 1).Trim();
                if (info.process == new TypeDirectory.GetAttribAnyType(PdmsOperator.GetAttribDirZ))
                {
                    //"Y is {0} and Z is {1}"
                    int nAnd = strValue.IndexOf(" and Z is ");
                    m_nodeObject.GetType().GetProperty("DirY").SetValue(m_nodeObject, DirectionParse.ParseStringToVector(strValue.Substring(5, nAnd - 5)), null);
                    p.SetValue(m_nodeObject, DirectionParse.ParseStringToVector(strValue.Substring(nAnd + 10)), null);
                }
                else if (TypeDirectory.IsString(info))
                {
                    // Strips the outer quotes and turns each '' back into '.
                    p.SetValue(m_nodeObject, strValue.Substring(1, strValue.Length - 2).Replace("''", "'"), null);
                }
                else if (p.PropertyType == typeof(GePoint3d))
                {
                    p.SetValue(m_nodeObject, GetPos(strValue), null);
                }
                else if (p.PropertyType == typeof(GeDirection3d))
                {
                    p.SetValue(m_nodeObject, DirectionParse.ParseStringToVector(strValue), null);
                }
                else if (p.PropertyType == typeof(ObjectId))
                {
                    NodeObject refNode = GetRefObj(strValue);
                    // An unresolved reference leaves the property unchanged.
                    if (refNode != null)
                        p.SetValue(m_nodeObject, refNode.Id, null);
                }
                else if (p.PropertyType.IsPrimitive)
                {
                    // EX is turned back into E before conversion, e.g. 1EX-05 into 1E-05.
                    p.SetValue(m_nodeObject, Convert.ChangeType(strValue.Replace("EX", "E"), p.PropertyType), null);
                }
            }
            catch (Exception ex)
            {
                ErrorManager.Error(m_nodeObject.GetPdmsName() + " " + strLine + ex.ToString());
            }
        }
        /// <summary>
        /// The inverse of GetRefObjName for a named node ("TYPE /NAME"), looked up as it does: in
        /// the node's own module, then the catalogue module, then the propcon module. Null for
        /// Nulref or a name not found, so the reference is left unset.
        /// </summary>
        private NodeObject GetRefObj(string strPdmsName)
        {
            // Only "TYPE /NAME" with one space is looked up, by its slashed name; Nulref and other
            // forms give null.
            string[] words = strPdmsName.Split(' ');
            if (words.Length != 2 || !words[1].StartsWith("/"))
                return null;
            NodeObject node = this.m_nodeObject.Accessor.Get(words[1]);
            if (node == null)
            {
                Pelretec.FrameWork.Module module = this.m_nodeObject.Accessor.Owner.Owner.OpenModule(Pelretec.FrameWork.Module.CataModule);
                node = module.Accessor.Get(words[1]);
            }
            if (node == null)
            {
                Pelretec.FrameWork.Module module = this.m_nodeObject.Accessor.Owner.Owner.OpenModule(Pelretec.FrameWork.Module.PropconModule);
                node = module.Accessor.Get(words[1]);
            }
            return node;
        }
        /// <summary>
        /// The inverse of GetPos: "E x N y U z", EX for an exponent.
        /// </summary>
        private GePoint3d GetPos(string strPos)
        {
            string[] xyz = strPos.Replace("EX", "E").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // After EX becomes E, "EX 1500 N 1EX-05 U 3" splits into six words, and indices 1, 3
            // and 5 hold the numbers.
            return new GePoint3d(double.Parse(xyz[1]), double.Parse(xyz[3]), double.Parse(xyz[5]));
        }
        #endregion
        public void WriteToFile(string strFilePathName)
        {
            System.IO.StreamWriter outputFile =
                new System.IO.StreamWriter(strFilePathName, false, System.Text.Encoding.GetEncoding("gb2312"));
            // All property blocks come before all reference blocks, so every node the file creates
            // exists before any reference is set.
            this.WritePropToFile(outputFile);
            this.WriteRefToFile(outputFile);
            outputFile.Close();
        }
        /// <summary>
        /// 写入属性宏
        /// </summary>
        private void WritePropToFile(System.IO.StreamWriter outputFile)
        {
            if (this.m_nodeObject == null)
            {
                foreach (NodeMacro node in m_subs)
                {
                    node.WritePropToFile(outputFile);
                }
                return;//树根,不写入属性
            }
            if (this.m_nodeObject is World)
            {
                outputFile.WriteLine("OLD /*");
            }
            else if (m_nodeObject is IUnkonwnObjectForPdms)
            {
                // Such a node is left out together with its whole subtree.
                return;//忽略不需要存储的对象
            }
            else if (String.IsNullOrEmpty(this.m_nodeObject.Name))
            {
                // Without a name only the type is written, so import makes an unnamed node.
                outputFile.WriteLine("");
                outputFile.WriteLine(string.Format("NEW {0}",//随机生成该名称,不写名称
                    this.m_nodeObject.Type));
            }
            else
            {
                outputFile.WriteLine("");
                // The Old line and the handle around NEW are written only for named nodes.
                if (SKIP_NAME_IS_ESIST)
                {
                    #region 跳过名称存在时的处理
                    outputFile.WriteLine("Old " + m_nodeObject.Name);//写入名称
                    outputFile.WriteLine("handle (2,109)");
                    #endregion
                }
                outputFile.WriteLine(string.Format("NEW {0} {1}",//写入名称
                    this.m_nodeObject.Type, this.m_nodeObject.Name));
                if (!String.IsNullOrEmpty(this.m_nodeObject.Name) && SKIP_NAME_IS_ESIST)
                {
                    #region 结尾
                    outputFile.WriteLine("EndHandle");
                    #endregion
                }
            }

            foreach (string strProp in this.m_arrProps)
            {
                outputFile.WriteLine(strProp);
            }
            // Children are written inside this block, before its END, so import nests them under
            // this node.
            foreach (NodeMacro node in m_subs)
            {
                node.WritePropToFile(outputFile);
            }
            if (this.m_nodeObject is World)
            {
                outputFile.WriteLine("OLD /*");
            }
            else
            {
                outputFile.WriteLine("END");
            }
        }

        private void WriteRefToFile(System.IO.StreamWriter outputFile)
        {
            if (this.m_nodeObject == null)
            {
                foreach (NodeMacro node in m_subs)
                {
                    node.WriteRefToFile(outputFile);
                }
                return;//树根,不写入属性
            }
            // A node with references is introduced by its PDMS name line, which the file
            // constructor matches against the nodes it made.
            if (m_arrRefs.Count > 0)
            {
                outputFile.WriteLine(this.m_nodeObject.GetPdmsName());
            }
            foreach (string strProp in this.m_arrRefs)
            {
                outputFile.WriteLine(strProp);
            }
            foreach (NodeMacro node in m_subs)
            {
                node.WriteRefToFile(outputFile);
            }
        }
    }
        
}
