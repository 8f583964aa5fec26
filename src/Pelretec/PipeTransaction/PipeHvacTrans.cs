/*
 * Fills the design parameters of a newly created HVAC component from the type definitions in
 * HvacUI.xml. CreateParam finds each SubForm entry whose Spref matches the component, writes DESC,
 * SHAP and TYPE, adds fixed defaults for SPLR and STIF, then handles the entry's DoubleTextControl
 * and JointControl children in document order. Each control's value is copied from the reference
 * node, matched from the active spec, or taken as a literal; an Auto control therefore sees only
 * sizes set by earlier controls. The shape stored in m_defaultAtt must be set before
 * SelectJointAuto reads it. When no entry matches, sizes or the whole parameter list come from the
 * reference node instead.
 */
using System;
using System.Collections.Generic;
using Pelretec.Design;
using Pelretec.Design.Pipe;
using Pelretec.FrameWork;
using Pelretec.HvacTransaction;

namespace Pelretec.PipeTransaction
{
    public class PipeHvacTrans
    {
        /// <summary>
        /// Set by JudgmentShape and read by SelectJointAuto for TRAN types only; between calls they
        /// keep the values from the last transition this instance handled.
        /// </summary>
        protected string strLEAJShape;
        protected string strARRJShape;

        public PipeHvacTrans()
        { }

        #region 创建管件的属性

        public struct DefaultAttribute
        {
            private string m_strDesc;
            private string m_strShape;
            private string m_strType;
            private ObjectId m_idSpref;
            private ObjectId m_idLstube;

            public string DESC
            {
                get { return m_strDesc; }
                set { m_strDesc = value; }
            }

            public string SHAP
            {
                get { return m_strShape; }
                set { m_strShape = value; }
            }

            public string TYPE
            {
                get { return m_strType; }
                set { m_strType = value; }
            }

            public ObjectId Spref
            {
                get { return m_idSpref; }
                set { m_idSpref = value; }
            }

            public ObjectId Lstube
            {
                get { return m_idLstube; }
                set { m_idLstube = value; }
            }

        }

        /// <summary>
        /// A struct held in a field, so assigning m_defaultAtt.SHAP updates the field itself; the
        /// value persists across CreateParam calls and holds the shape of the last matched type.
        /// </summary>
        private DefaultAttribute m_defaultAtt;

        #endregion //end 管件属性

        /// <summary>
        /// 创建多参数管件
        /// </summary>
        /// <param name="com"></param>
        /// <returns></returns>
        public PipeComponent CreateParam(PipeComponent com, NodeObject refNode)
        {
            bool IsExist = false; //这种管件类型在HvacUI.xml文件中，是否存在

            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(DefaultDate.PelretecPath + "\\Config\\HVAC\\HvacUI.xml");
            System.Xml.XmlNodeList TypeList = doc.DocumentElement.SelectNodes("SubForm/*"); //管件类型节点集

            foreach (System.Xml.XmlNode node in TypeList) //选择管件类型节点
            {
                // The component's Spref string is compared without its first character. The loop
                // does not stop at a match, so if several entries share a Spref each one is
                // applied in turn and later values overwrite earlier ones.
                if (node.Attributes["Spref"].Value == com.Spref.ToString().Substring(1))
                    //从创建的管件属性里取，判断该种类型管件是否存在于HvacUI.xml文件里
                {
                    IsExist = true;

                    //创建---添加 管件类型信息（包括名称，英文简称，支持的段数，标准段长等）

                    com.SetDesparamByDkey("DESC", node.Name.Substring(4));
                    com.SetDesparamByDkey("SHAP", node.Name.Substring(0, 4));
                    com.SetDesparamByDkey("TYPE", com.Type);

                    // These fixed values are written before the controls below, so a control tied
                    // to the same parameter replaces them.
                    if (com.Type == "SPLR")
                    {
                        com.SetDesparamByDkey("ANGL", 90);
                        com.SetDesparamByDkey("WKSF", "TRUE");
                        com.SetDesparamByDkey("ATSI", 40);
                    }
                    if (com.Type == "STIF")
                    {
                        com.SetDesparamByDkey("LENG", 500);
                        com.SetDesparamByDkey("SEGS", 4);
                    }


                    // Must be stored before the control loop, because SelectJointAuto picks the
                    // spec shape from it.
                    m_defaultAtt.SHAP = node.Name.Substring(0, 4);


                    //创建---添加该管件类型的属性
                    foreach (System.Xml.XmlNode subNode in node.ChildNodes)
                    {
                        if (subNode.Name == "DoubleTextControl" || subNode.Name == "JointControl")
                        {
                            string DefaultValue = subNode.Attributes["DefaultValue"].Value.ToString();

                            #region 输入管件默认参数值

                            // Contains is tested here, but SelectDoublePre drops the first three
                            // characters, so the Pre marker has to sit at the start, as in
                            // PreAARR.
                            if (DefaultValue.Contains("Pre"))  //默认的参数来源于前一个相邻的管件
                            {
                                SelectDoublePre(com, refNode, subNode);
                            }
                            else if (DefaultValue == "Auto")  //根据管道规格自动匹配断面尺寸
                            {
                                SelectJointAuto(com, refNode, subNode, node);
                            }
                            else
                            {
                                com.SetDesparamByDkey(subNode.Attributes["AssociatedParm"].Value, subNode.Attributes["DefaultValue"].Value);
                            }

                            #endregion

                        }
                    }


                }
            }

            // Reached only when no SubForm entry matched the component's Spref.
            if (!IsExist) SelectPresentNode(com, refNode); //选择当前选中节点为参考（默认）

            return com;
        }

        /// <summary>
        /// Copies a size from the reference node into the control's associated parameter. The
        /// source name is DefaultValue without its first three characters, so PreALEA gives ALEA.
        /// For a branch reference, ALEA maps to HSizeX, BLEA to HSizeY and anything else to 0; any
        /// other reference is read as a PipeComponent.
        /// </summary>
        private void SelectDoublePre(PipeComponent com, NodeObject refNode, System.Xml.XmlNode subNode)
        {
            string OriginalParam = subNode.Attributes["DefaultValue"].Value.ToString().Substring(3);
            string AssociatedParameter = "";
            if (refNode.Type == PdmsTypeManager.BRAN) //前一个是分支BRAN节点
            {
                Branch Node = refNode as Branch;
                if (OriginalParam == "ALEA")
                {
                    AssociatedParameter = Node.HSizeX.ToString();
                }
                else if (OriginalParam == "BLEA")
                {
                    AssociatedParameter = Node.HSizeY.ToString();
                }
                else
                {
                    AssociatedParameter = "0";
                }
            }
            else
            {
                PipeComponent Node = refNode as PipeComponent;
                // An ARRJ or LEAJ source leaves the value empty, so the target parameter is set to
                // an empty string.
                if (OriginalParam == "ARRJ" || OriginalParam == "LEAJ")
                {
                    //跳过处理
                }
                else if (OriginalParam == "ALEA" && Node.Arrive == 2)
                {
                    // When the reference component's Arrive is 2, ALEA and BLEA are taken from its
                    // AARR and BARR instead of from the parameters of the same name.
                    AssociatedParameter = Node.GetDesparamByDkey("AARR").ToString();
                }
                else if (OriginalParam == "BLEA" && Node.Arrive == 2)
                {
                    AssociatedParameter = Node.GetDesparamByDkey("BARR").ToString();
                }
                else
                {
                    // Any other source copies the reference component's parameter of the same
                    // name.
                    AssociatedParameter = Node.GetDesparamByDkey(OriginalParam).ToString();
                }

            }
            com.SetDesparamByDkey(subNode.Attributes["AssociatedParm"].Value, AssociatedParameter);
            // An inherited AARR or BARR is mirrored into ALEA or BLEA; for example, AARR 400 also
            // sets ALEA to 400 until a later control overrides it.
            if (subNode.Attributes["AssociatedParm"].Value == "AARR")
            {
                com.SetDesparamByDkey("ALEA", AssociatedParameter);
            }
            else if (subNode.Attributes["AssociatedParm"].Value == "BARR")
            {
                com.SetDesparamByDkey("BLEA", AssociatedParameter);
            }
        }

        /// <summary>
        /// Looks up the active spec row for the component and writes either a standard length or
        /// end-joint data into the control's associated parameter. A size counts as 0 when the type
        /// has no DoubleTextControl for it; otherwise its current value is parsed with
        /// double.Parse, which throws if the stored value is not numeric.
        /// </summary>
        private void SelectJointAuto(PipeComponent com, NodeObject refNode, System.Xml.XmlNode subNode, System.Xml.XmlNode typeNode)
        {
            string AssociatedParameter = subNode.Attributes["AssociatedParm"].Value.ToString();

            System.Xml.XmlNode ARRNode = FindControlByName("AARR", typeNode.ChildNodes);
            System.Xml.XmlNode BRRNode = FindControlByName("BARR", typeNode.ChildNodes);
            System.Xml.XmlNode ALEANode = FindControlByName("ALEA", typeNode.ChildNodes);
            System.Xml.XmlNode BLEANode = FindControlByName("BLEA", typeNode.ChildNodes);

            double AARR = ARRNode != null ? double.Parse(com.GetDesparamByDkey("AARR").ToString()) : 0;
            double BARR = BRRNode != null ? double.Parse(com.GetDesparamByDkey("BARR").ToString()) : 0;
            double ALEA = ALEANode != null ? double.Parse(com.GetDesparamByDkey("ALEA").ToString()) : 0;
            double BLEA = BLEANode != null ? double.Parse(com.GetDesparamByDkey("BLEA").ToString()) : 0;

            HvacSpecItem specItem = null;

            // The two ends of a transition can differ in shape, so each end is looked up in its
            // own shape's list, but both use the same size, the largest of all four: AARR 600,
            // BARR 400, ALEA 300 and BLEA 300 give 600 for both ends. For a TRAN type, any
            // parameter other than ARRJ or LEAJ leaves specItem null.
            if (m_defaultAtt.SHAP == "TRAN")  //需要判断EndJoint上的图形类型
            {
                JudgmentShape(typeNode);  // 结果存入strARRJShape和strLEAJShape


                if (AssociatedParameter == "ARRJ")
                {
                    specItem = HvacSpecManagger.Instance.GetHvacSpecItem(strARRJShape, AARR, BARR, ALEA, BLEA);
                }
                else if (AssociatedParameter == "LEAJ")
                {
                    specItem = HvacSpecManagger.Instance.GetHvacSpecItem(strLEAJShape, AARR, BARR, ALEA, BLEA);
                }
            }
            else
            {
                specItem = HvacSpecManagger.Instance.GetHvacSpecItem(m_defaultAtt.SHAP, AARR, BARR, ALEA, BLEA);
            }



            // Without a matching row, the length is written as 0.
            if (AssociatedParameter == "LENG")
            {
                if (specItem != null)
                {
                    com.SetDesparamByDkey(AssociatedParameter, specItem.StdLength.ToString());
                }
                else
                {
                    com.SetDesparamByDkey(AssociatedParameter, "0");
                }
            }
            else if (AssociatedParameter == "ARRJ" || AssociatedParameter == "LEAJ" || AssociatedParameter == "BJNT" || AssociatedParameter == "FJNT")
            {
                // Each end writes its joint sizes under its own prefix (AJ, LJ or BJ), together
                // with its VAL and the joint name; FJNT writes only FVAL and FJNT. With no row,
                // only the joint parameter is cleared, and earlier sizes stay. A joint name
                // missing from HvacUI.xml writes the values of a new EndJointType.
                if (specItem != null)
                {
                    if (AssociatedParameter == "ARRJ")
                    {
                        EndJointType item = HvacSpecManagger.Instance.GetEndJointType(specItem.Joint);
                        com.SetDesparamByDkey("AJA", item.SizeA);
                        com.SetDesparamByDkey("AJB", item.SizeB);
                        com.SetDesparamByDkey("AJC", item.SizeC);
                        com.SetDesparamByDkey("AVAL", item.SizeV);
                        com.SetDesparamByDkey("ARRJ", item.Joint);
                    }
                    else if (AssociatedParameter == "LEAJ")
                    {
                        EndJointType item = HvacSpecManagger.Instance.GetEndJointType(specItem.Joint);
                        com.SetDesparamByDkey("LJA", item.SizeA);
                        com.SetDesparamByDkey("LJB", item.SizeB);
                        com.SetDesparamByDkey("LJC", item.SizeC);
                        com.SetDesparamByDkey("LVAL", item.SizeV);
                        com.SetDesparamByDkey("LEAJ", item.Joint);
                    }
                    else if (AssociatedParameter == "BJNT")
                    {
                        EndJointType item = HvacSpecManagger.Instance.GetEndJointType(specItem.Joint);
                        com.SetDesparamByDkey("BJA", item.SizeA);
                        com.SetDesparamByDkey("BJB", item.SizeB);
                        com.SetDesparamByDkey("BJC", item.SizeC);
                        com.SetDesparamByDkey("BVAL", item.SizeV);
                        com.SetDesparamByDkey("BJNT", item.Joint);
                    }
                    else if (AssociatedParameter == "FJNT")
                    {
                        EndJointType item = HvacSpecManagger.Instance.GetEndJointType(specItem.Joint);
                        com.SetDesparamByDkey("FVAL", item.SizeV);
                        com.SetDesparamByDkey("FJNT", item.Joint);
                    }
                }
                else
                {
                    com.SetDesparamByDkey(AssociatedParameter, "");
                }
            }
        }

        /// <summary>
        /// Fallback for types not found in HvacUI.xml. A branch reference supplies AARR and BARR
        /// from HSizeX and HSizeY, and a component reference replaces the whole parameter list with
        /// its own entries in order. Any other reference changes nothing.
        /// </summary>
        private void SelectPresentNode(PipeComponent com, NodeObject refNode)
        {
            if (refNode.Type == PdmsTypeManager.BRAN) //分支
            {
                Branch Node = refNode as Branch;

                com.SetDesparamByDkey("AARR", Node.HSizeX);
                com.SetDesparamByDkey("BARR", Node.HSizeY);
            }
            else  if (refNode is PipeComponent)
            {
                PipeComponent Node = refNode as PipeComponent;
                com.Desparam.Clear();
                com.Desparam.AddRange(Node.Desparam);
            }

        }

        /// <summary>
        /// Maps the full type name to each end's shape; for example, TRANSQFO gives RECT for ARRJ
        /// and OVAL for LEAJ, and any name not listed falls through to CIRC for ARRJ and RECT for
        /// LEAJ.
        /// </summary>
        private void JudgmentShape(System.Xml.XmlNode typeNode) //判断通过EndJoint图形类型
        {
            string SHAP = typeNode.Name;
            if (SHAP == "TRANSQRD")
            {
                strARRJShape = "RECT";
                strLEAJShape = "CIRC";
            }
            else if (SHAP == "TRANSQFO")
            {
                strARRJShape = "RECT";
                strLEAJShape = "OVAL";
            }
            else if (SHAP == "TRANFORD")
            {
                strARRJShape = "OVAL";
                strLEAJShape = "CIRC";
            }
            else if (SHAP == "TRANFOFO")
            {
                strARRJShape = "OVAL";
                strLEAJShape = "OVAL";
            }
            else if (SHAP == "TRANFPLT")
            {
                strARRJShape = "OVAL";
                strLEAJShape = "RECT";
            }
            else
            {
                strARRJShape = "CIRC";
                strLEAJShape = "RECT";
            }

        }

        /// <summary>
        /// 查找通道属性（根据通道名称）
        /// </summary>
        /// <param name="controlName"></param>
        /// <returns></returns>
        public System.Xml.XmlNode FindControlByName(string controlName, System.Xml.XmlNodeList Node)
        {

            // Returns the first DoubleTextControl whose AssociatedParm equals controlName, or
            // null. JointControl entries are skipped, and a DoubleTextControl without an
            // AssociatedParm attribute throws.
            foreach (System.Xml.XmlNode subNode in Node)
            {
                if (subNode.Name == "DoubleTextControl" && subNode.Attributes["AssociatedParm"].Value.ToString() == controlName)
                {
                    return subNode;

                }
            }
            return null;
        }



    }

    // DefaultDate (PelretecPath, RECT/CIRC/OVAL/TRAN): one copy, 033 HvacUIFactory.cs (Pelretec.HvacTransaction), the fuller

}
