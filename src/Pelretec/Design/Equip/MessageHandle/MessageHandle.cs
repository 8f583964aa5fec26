/*
 * Routes equipment-design commands to forms or transactions. Each public handler carries
 * RegisterMessage attributes naming a command string and/or a pair of type codes. It reads the
 * selected node from the first message parameter, checks its type, and either opens a non-modal
 * form or runs a transaction directly. Primitive-creation handlers pack a new child object and the
 * raw parent into an ItemClass keyed "Child" and "Parent" and hand it to the form through Tag.
 * Several negative variants reuse the positive form with IsNegative set. No state is kept between
 * calls; GetCadHandle and GetEditor fetch the host window and current editor fresh each time.
 */
using System;
using System.Windows.Forms;
using Pelretec.CommandUI;
using Pelretec.CommonTransaction;
using Pelretec.Design;
using Pelretec.Design.Equip.UI;
using Pelretec.Design.Primitives;
using Pelretec.Design.Primitives.Transaction;
using Pelretec.DesignTransaction.EquipTrans;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Licence;
using Pelretec.Msg;
using Message = Pelretec.Msg.Message;
using Point3d = Pelretec.Graphics.GeometricProcessor.GePoint3d;

namespace Pelretec.Design.Equip.MessageHandle
{
    /// <summary>
    /// Holds no fields, so every handler depends only on its message and on objects fetched at call
    /// time.
    /// </summary>
    class MessageHandle
    {
        /// <summary>
        /// 获取AUTOCAD窗体句柄
        /// </summary>
        /// <returns></returns>
        static IWin32Window GetCadHandle()
        {
            // Sends a named request and reads its first return value; `as` turns any result that
            // is not an IWin32Window into null instead of throwing.
            Message message = new Message("GetAutoCADMainWindow").Invoke();
            IWin32Window mainwindow = message.Returns[0] as IWin32Window;

            return mainwindow;

        }

        /// <summary>
        /// 创建基本体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewPRIM")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPTEAM)]
        [RegisterFeature(RegisterFeature.FeatureEnum.FEATURE_EQUIP)]
        public void NewPrimitive(Message msg)
        {
            // The message parameters are ignored; the primitive picker opens with no owner and no
            // selected node.
            NewPrimitives form = new NewPrimitives();
            form.Show();
        }

        /// <summary>
        /// 创建设备
        /// </summary>
        /// <param name="msg"></param>
        [RegisterFeature(RegisterFeature.FeatureEnum.FEATURE_EQUIP)]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPSYSTEM)]
        [RegisterMessage("NewEqui")]
        public void NewDesEquipment(Message msg)
        {

            // A parameter that is not a NodeObject becomes null here, and that null goes straight
            // to CheckRelation, which decides whether an EQUI node may sit under it.
            NodeObject br = msg.Params[0] as NodeObject;
            // A false result ends the command with no message from this method.
            if (!PelretecCreateNodeForm.CheckRelation(PdmsTypeManager.EQUI, br))
            {
                return;
            }
            // A new window opens only when IsWindowExist reports none of type NewEquipment, so
            // repeating the command while one is open does nothing.
            if (!PelretecBaseForm.IsWindowExist(typeof(NewEquipment)))
            {
                Form form = new NewEquipment(PdmsTypeManager.EQUI, br);
                form.Text = "创建设备";
                // Owning the form by the CAD main window keeps it in front of that window, unlike
                // the other handlers here that call Show() with no owner.
                form.Show(GetCadHandle());
            }
        }

        /// <summary>
        /// 在STANDARDEQUZIPMENT类型节点下创建设备
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewStandEqui")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.STANDARDEQUIPMENT)]
        [RegisterFeature(RegisterFeature.FeatureEnum.FEATURE_EQUIP)]
        public void NewStandardEquipment(Message msg)
        {
            // Only a node whose exact runtime type is Zone is accepted; GetType() comparison
            // rejects subclasses of Zone as well as null and other types.
            NodeObject node = msg.Params[0] as NodeObject;
            if (node == null || node.GetType() != typeof(Zone))
            {
                // On null the type name stays empty, so the warning reads with a blank where the
                // type would be.
                string typeName = "";
                if (node != null)
                {
                    typeName = node.Type;
                }
                System.Windows.Forms.MessageBox.Show(String.Format("不能在{0}类型下创建设备，请选择ZONE类", typeName));
                return;
            }

            EquipmentTransaction.standardEquip.NewStandardEuipment form = new EquipmentTransaction.standardEquip.NewStandardEuipment();
            // The Zone itself, not an ItemClass, travels to the form through Tag.
            form.Tag = node;
            form.Show();
        }

        /// <summary>
        /// 创建子设备
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewSube")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.SUBEQUIPMENT)]
        public void NewSubEquipment(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count <= 0)
            {
                return;
            }
            NodeObject node = msg.Params[0] as NodeObject;
            // The ItemClass is built before the type check, so on rejection it is simply
            // discarded.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new DesNozzle());
            itc.Add("Parent", node);
            // Accepts a node whose exact type is Equipment or DesNozzle, or any DesPrimitive
            // including subclasses; every other node shows a warning and stops.
            if (node.GetType() != typeof(Equipment) && !(node is DesPrimitive) && node.GetType() != typeof(DesNozzle))
            {
                System.Windows.Forms.MessageBox.Show("你不能在当前选择的节点下创建~");
                return;
            }
            Pelretec.Design.Equip.UI.NewSubEquipment form = new Pelretec.Design.Equip.UI.NewSubEquipment();
            form.Tag = itc;
            form.Show();

        }
        /// <summary>
        /// Has no command string, only the NOZZLE type code, and runs its work as a transaction
        /// without a form.
        /// </summary>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NOZZLE)]
        public void ModifyNozzleSpco(Message msg)
        {
            if (msg.Params.Count <= 0)
            {
                return;
            }
            // The `as` cast gives null for non-nozzles, and the exact GetType() test then also
            // rejects subclasses of DesNozzle.
            DesNozzle br = msg.Params[0] as DesNozzle;
            if (br == null || br.GetType() != typeof(DesNozzle))
            {
                MessageBox.Show("请选择管嘴节点进行修改~");
                return;
            }
            // The transaction is built around the selected nozzle and executed immediately.
            ModifyNozzleSpco trans = new ModifyNozzleSpco(br);
            trans.Execute();
        }
        /// <summary>
        /// 创建管嘴
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNozz")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NOZZLEFLANGE)]
        public void NewDesNozzle(Message msg)
        {
            // Unlike the sub-equipment handler, this one checks neither the parameter count nor
            // the parent's type; the form receives whatever Params[0] holds.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new DesNozzle());
            // An empty parameter list makes this indexer throw before any form opens.
            itc.Add("Parent", msg.Params[0]);
            NewNozzle form = new NewNozzle();
            form.Text = "创建管嘴";
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建盒子体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewBox")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPBOX)]
        public void NewGTDesBox(Message msg)
        {
            // Same pattern as the other primitive handlers: a fresh GTDesBox as the "Child" entry,
            // the raw first parameter as "Parent", and the pair passed through Tag.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTDesBox());
            itc.Add("Parent", msg.Params[0]);
            NewBox form = new NewBox();
            form.Text = "创建盒子体";
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建同心圆台
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewCone")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPCONE)]
        public void NewGTDesCone(Message msg)
        {
            // A new concentric cone object is paired with the selected parent for the NewCone
            // form.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTDesCone());
            itc.Add("Parent", msg.Params[0]);
            NewCone form = new NewCone();
            form.Text = "创建同心圆台";
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建圆盘
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewDish")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPDISH)]
        public void NewGTDesDish(Message msg)
        {
            // The dish form gets a fresh GTDesDish plus the selected parent.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTDesDish());
            itc.Add("Parent", msg.Params[0]);
            NewDish form = new NewDish();
            form.Text = "创建圆盘";
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建圆柱体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewCYLI")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPCYLIND)]
        public void NewGTDesCylinder(Message msg)
        {
            // The cylinder form gets a fresh GTDesCylinder plus the selected parent.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTDesCylinder());
            itc.Add("Parent", msg.Params[0]);
            NewCylinder form = new NewCylinder();
            form.Text = "创建圆柱体";
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建斜面圆柱(Sloped Cylinder)
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewSLCY")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPSLCYLI)]
        public void NewGTDesSLCylinder(Message msg)
        {
            // The sloped-cylinder form gets a fresh GTDesSLCylinder; Tag is set before Text, but
            // both are set before Show.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTDesSLCylinder());
            itc.Add("Parent", msg.Params[0]);
            NewSLCylinder form = new NewSLCylinder();
            form.Tag = itc;
            form.Text = @"创建斜面圆柱(Sloped Cylinder)";
            form.Show();
        }

        /// <summary>
        /// 创建金字塔体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewPYRA")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPPYRAMI)]
        public void NewGTDesPyramid(Message msg)
        {
            // The pyramid form gets a fresh GTDesPyramid plus the selected parent.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTDesPyramid());
            itc.Add("Parent", msg.Params[0]);
            NewPyramid form = new NewPyramid();
            form.Text = "创建金字塔体";
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建偏心圆台
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewSNOU")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPSNOUT)]
        public void NewGTDesSnout(Message msg)
        {
            // The eccentric snout form gets a fresh GTDesSnout plus the selected parent.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTDesSnout());
            itc.Add("Parent", msg.Params[0]);
            NewSnout form = new NewSnout();
            form.Text = "创建偏心圆台";
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建圆环体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewCTOR")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPCTORUS)]
        public void NewGTDesCircularTorus(Message msg)
        {
            // The circular torus form gets a fresh GTDesCircularTorus plus the selected parent.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTDesCircularTorus());
            itc.Add("Parent", msg.Params[0]);
            NewCircularTorus form = new NewCircularTorus();
            form.Text = "创建圆环体";
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建方形环体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewRTOR")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPRTORUS)]
        public void NewGTDesRectangularTorus(Message msg)
        {
            // The rectangular torus form gets a fresh GTDesRectangularTorus plus the selected
            // parent.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTDesRectangularTorus());
            itc.Add("Parent", msg.Params[0]);
            NewRectanglarTorus form = new NewRectanglarTorus();
            form.Tag = itc;
            form.Text = "创建方形环体";
            form.Show();
        }


        /// <summary>
        /// 创建拉伸体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewEXTR")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPEXTRUSI)]
        public void NewDesExtrusion(Message msg)
        {
            // The extrusion form gets a fresh DesExtrusion rather than a GT-prefixed type.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new DesExtrusion());
            itc.Add("Parent", msg.Params[0]);
            NewExtrusion form = new NewExtrusion();
            form.Text = "创建拉伸体";
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建旋转体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewREVO")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPREVOLUTI)]
        public void NewDesRevolution(Message msg)
        {
            // The revolution form gets a fresh DesRevolution plus the selected parent.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new DesRevolution());
            itc.Add("Parent", msg.Params[0]);
            NewRevolution form = new NewRevolution();
            form.Text = "创建旋转体";
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建负盒子体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNBox")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NEGETIVEEQUIPBOX)]
        public void NewGTNDesBox(Message msg)
        {
            // The negative box reuses the NewBox form; it differs from the positive box only by
            // the GTNDesBox child and IsNegative.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTNDesBox());
            itc.Add("Parent", msg.Params[0]);
            NewBox form = new NewBox();
            form.Text = "创建负盒子体";
            form.Tag = itc;
            // IsNegative is set before Show, so it is already in place when the form is displayed.
            form.IsNegative = true;
            form.Show();
        }

        /// <summary>
        /// 创建负同心圆台
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNCON")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NEGETIVEEQUIPCONE)]
        public void NewGTNDesCone(Message msg)
        {
            // Negative cone: same NewCone form, GTNDesCone child, IsNegative true.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTNDesCone());
            itc.Add("Parent", msg.Params[0]);
            NewCone form = new NewCone();
            form.Text = "创建负同心圆台";
            form.Tag = itc;
            form.IsNegative = true;
            form.Show();
        }

        /// <summary>
        /// 创建负圆盘
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNDIS")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NEGETIVEEQUIPDISH)]
        public void NewGTNDesDish(Message msg)
        {
            // Negative dish: same NewDish form, GTNDesDish child; here IsNegative is set before
            // Tag, with both done before Show.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTNDesDish());
            itc.Add("Parent", msg.Params[0]);
            NewDish form = new NewDish();
            form.Text = "创建负圆盘";
            form.IsNegative = true;
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建负圆柱体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNCYL")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NEGETIVEEQUIPCYLIND)]
        public void NewGTNDesCylinder(Message msg)
        {
            // Negative cylinder: same NewCylinder form, GTNDesCylinder child, IsNegative true.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTNDesCylinder());
            itc.Add("Parent", msg.Params[0]);
            NewCylinder form = new NewCylinder();
            form.Text = "创建负圆柱体";
            form.Tag = itc;
            form.IsNegative = true;
            form.Show();
        }

        /// <summary>
        /// 创建负偏心圆台
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNSNO")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NEGETIVEEQUIPSN)]
        public void NewGTNDesSnout(Message msg)
        {
            // Negative snout: same NewSnout form, GTNDesSnout child, IsNegative true.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTNDesSnout());
            itc.Add("Parent", msg.Params[0]);
            NewSnout form = new NewSnout();
            form.Text = "创建负偏心圆台";
            form.Tag = itc;
            form.IsNegative = true;
            form.Show();
        }

        /// <summary>
        /// 创建负斜面圆柱(Sloped Cylinder)
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNSLC")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NEGETIVEEQUIPSLC)]
        public void NewGTNDesSLCylinder(Message msg)
        {
            // Negative sloped cylinder: same NewSLCylinder form, GTNDesSLCylinder child,
            // IsNegative true.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTNDesSLCylinder());
            itc.Add("Parent", msg.Params[0]);
            NewSLCylinder form = new NewSLCylinder();
            form.Tag = itc;
            form.IsNegative = true;
            form.Text = @"创建负斜面圆柱(Sloped Cylinder)";
            form.Show();
        }

        /// <summary>
        /// 创建负金字塔体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNPYR")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NEGETIVEEQUIPPYR)]
        public void NewGTNDesPyramid(Message msg)
        {
            // Negative pyramid: same NewPyramid form, GTNDesPyramid child, IsNegative true.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTNDesPyramid());
            itc.Add("Parent", msg.Params[0]);
            NewPyramid form = new NewPyramid();
            form.Text = "创建负金字塔体";
            form.Tag = itc;
            form.IsNegative = true;
            form.Show();
        }

        /// <summary>
        /// 创建负圆环体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNCTO")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NEGETIVEEQUIPCTOR)]
        public void NewGTNDesCircularTorus(Message msg)
        {
            // Negative circular torus: same NewCircularTorus form, GTNDesCircularTorus child,
            // IsNegative true.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTNDesCircularTorus());
            itc.Add("Parent", msg.Params[0]);
            NewCircularTorus form = new NewCircularTorus();
            form.Text = "创建负圆环体";
            form.Tag = itc;
            form.IsNegative = true;
            form.Show();
        }

        /// <summary>
        /// 创建负方形环体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNRTO")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NEGETIVEEQUIPRTOR)]
        public void NewGTNDesRectangularTorus(Message msg)
        {
            // Negative rectangular torus: same NewRectanglarTorus form, GTNDesRectangularTorus
            // child, IsNegative true.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new GTNDesRectangularTorus());
            itc.Add("Parent", msg.Params[0]);
            NewRectanglarTorus form = new NewRectanglarTorus();
            form.Tag = itc;
            form.Text = "创建负方形环体";
            form.IsNegative = true;
            form.Show();
        }


        /// <summary>
        /// 创建负拉伸体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNXTR")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NEGETIVEEQUIPEXTR)]
        public void NewNDesExtrusion(Message msg)
        {
            // Negative extrusion sets no IsNegative; in this method the only sign of negativity is
            // the NDesExtrusion child.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new NDesExtrusion());
            itc.Add("Parent", msg.Params[0]);
            NewExtrusion form = new NewExtrusion();
            form.Text = "创建负拉伸体";
            form.Tag = itc;
            form.Show();
        }

        /// <summary>
        /// 创建负旋转体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage("NewNREV")]
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.NEGETIVEEQUIPREVO)]
        public void NewNDesRevolution(Message msg)
        {
            // Negative revolution likewise sets no IsNegative and differs from the positive
            // handler only by the NDesRevolution child.
            ItemClass itc = new ItemClass();
            itc.Add("Child", new NDesRevolution());
            itc.Add("Parent", msg.Params[0]);
            NewRevolution form = new NewRevolution();
            form.Text = "创建负旋转体";
            form.Tag = itc;
            form.Show();
        }
        /// <summary>
        /// 显式参考方向修改
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.POINTORIENT)]
        public void PointOrientModify(Message msg)
        {
            // With no parameters the handler does nothing at all, not even a warning.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // Any DesPrimitive, including subclasses, or a node of exact type DesNozzle
                // passes; other nodes get a warning.
                if (!(node is DesPrimitive) && node.GetType() != typeof(DesNozzle))
                {
                    MessageBox.Show("你选择的节点不是设备基本体!请重试");
                    return;
                }
                // The form receives the node cast to DesignNodeObject, so it sees null for a node
                // that passed the check but is not one.
                PointOrient form = new PointOrient(node as DesignNodeObject);
                form.Show();
            }
        }
        /// <summary>
        /// 显式连接
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.ELEVATIONCONNE)]
        public void ExplicitConnect(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // Null is rejected first; otherwise a DesPrimitive or an exact DesNozzle is
                // accepted.
                if (node == null || (!(node is DesPrimitive) && node.GetType() != typeof(DesNozzle)))
                {
                    // The warning includes the node's PDMS name only when there is a node; for
                    // null the name part is simply left out.
                    string str = "当前选择节点";
                    if (node != null)
                    {
                        str += node.GetPdmsName();
                    }
                    str += "不是设备基本体,请选择设备基本体";
                    System.Windows.Forms.MessageBox.Show(str);
                    return;
                }
                // The NodeObject is passed uncast to the explicit connection form.
                ExplicitPtConnect form = new ExplicitPtConnect(node);
                form.Show();
            }
        }
        /// <summary>
        /// IP连接
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.POINTIPCON)]
        public void IPPointConnect(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // This check accepts DesignComponentWithCata nodes as well as DesPrimitive ones,
                // which is wider than the explicit connection check above.
                if (node == null || (!(node is DesPrimitive) && !(node is DesignComponentWithCata)))
                {
                    string str = "当前选择节点";
                    if (node != null)
                    {
                        str += node.GetPdmsName();
                    }
                    str += "不是设备基本体或管件节点！";
                    System.Windows.Forms.MessageBox.Show(str);
                    return;
                }
                // The IP connection runs as a transaction built on the node and executed at once,
                // with no form.
                IPPointConnectTransaction transc = new IPPointConnectTransaction(node);
                transc.Execute();
            }
        }

        /// <summary>
        /// 设备显式移动
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPMENTEXPLICI)]
        public void EquipExplicitMove(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // The name is read before CheckNode because CheckNode takes node by ref and may
                // replace it; the warning then names what the user actually selected.
                string pdmsName = node.GetPdmsName();
                if (!EquipExplicitPosition.CheckNode(ref node))
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("系统不能执行此操作，你选择{0}不是设备", pdmsName));
                    return;
                }

                // The form gets node as CheckNode left it, which may differ from the original
                // selection.
                EquipExplicitPosition form = new EquipExplicitPosition(node);
                form.Show();
            }
        }
        /// <summary>
        /// 设备一般位置调整
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPMENGENERALP)]
        public void EquipGeneralPosition(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // As in the explicit move, the name is read before CheckNode can swap node through
                // its ref parameter.
                string pdmsName = node.GetPdmsName();
                if (!Pelretec.Design.Equip.UI.EquipGeneralMove.CheckNode(ref node))
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("系统不能执行此操作，你选择{0}不是设备", pdmsName));
                    return;
                }

                // The form is built from the possibly replaced node.
                EquipGeneralMove form = new EquipGeneralMove(node);
                form.Show();
            }
        }
        /// <summary>
        /// 设备方向调整
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPMENTRECTI)]
        public void EquipThrough(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // The name is read null-safely so a null selection still yields a readable warning
                // with an empty name.
                string pdmsName = node == null ? "" : node.GetPdmsName();
                // The null test short-circuits, so CheckNode is never called with a null node.
                if (node == null || !EquipMoveThrough.CheckNode(ref node))
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("系统不能执行此操作，你选择{0}不是设备", pdmsName));
                    return;
                }

                // The node left by CheckNode is cast to DesignNodeObject for the form.
                EquipMoveThrough form = new EquipMoveThrough(node as DesignNodeObject);
                form.Show();
            }
        }
        /// <summary>
        /// 设备间距调整
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPMENTCLEAR)]
        public void EquipClearance(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // The same null-safe name capture and short-circuit check as the direction
                // handler, with EquipMoveClearance doing the check.
                string pdmsName = node == null ? "" : node.GetPdmsName();
                if (node == null || !EquipMoveClearance.CheckNode(ref node))
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("系统不能执行此操作，你选择{0}不是设备", pdmsName));
                    return;
                }

                // The clearance form receives the checked node cast to DesignNodeObject.
                EquipMoveClearance form = new EquipMoveClearance(node as DesignNodeObject);
                form.Show();
            }
        }
        /// <summary>
        /// 设备朝向调整
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.EQUIPMENTTOWARD)]
        public void EquipTowards(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // The same null-safe name capture and short-circuit check as the other move
                // handlers, with EquipMoveTowards doing the check.
                string pdmsName = node == null ? "" : node.GetPdmsName();
                if (node == null || !EquipMoveTowards.CheckNode(ref node))
                {
                    System.Windows.Forms.MessageBox.Show(String.Format("系统不能执行此操作，你选择{0}不是设备", pdmsName));
                    return;
                }


                // The towards form receives the checked node cast to DesignNodeObject.
                EquipMoveTowards form = new EquipMoveTowards(node as DesignNodeObject);
                form.Show();
            }
        }
        /// <summary>
        /// IDPoint设备原点控制
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.IDEQUIPORIG)]
        public void IDEquipOrigin(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // Exact type tests: only Equipment or SubEquipment themselves pass, not their
                // subclasses.
                if (node == null || (node.GetType() != typeof(Equipment) && node.GetType() != typeof(SubEquipment)))
                {
                    string str = "";
                    if (node != null)
                    {
                        str = node.GetPdmsName();
                    }
                    str += "节点不能执行此操作，请选择设备或子设备节点！";
                    System.Windows.Forms.MessageBox.Show(str);
                    return;
                }

                // bparent is true for Equipment and false for SubEquipment, and IDPointEquipOrigin
                // gets it as its first argument.
                bool bparent = true;
                if (node.GetType() == typeof(SubEquipment))
                {
                    bparent = false;
                }

                IDPointEquipOrigin origin = new IDPointEquipOrigin(bparent, node);
                // Execute runs only when IdPointValue returns true; on false nothing more happens
                // in this method.
                if (origin.IdPointValue())
                {
                    origin.Execute();
                }
            }
        }
        /// <summary>
        /// 显式设备原点控制
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.ECEQUIPORIG)]
        public void ExplicitEquipOrigin(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // Uses the same Equipment-or-SubEquipment exact-type gate and warning text as the
                // ID-point version.
                if (node == null || (node.GetType() != typeof(Equipment) && node.GetType() != typeof(SubEquipment)))
                {
                    string str = "";
                    if (node != null)
                    {
                        str = node.GetPdmsName();
                    }
                    str += "节点不能执行此操作，请选择设备或子设备节点！";
                    System.Windows.Forms.MessageBox.Show(str);
                    return;
                }
                // 让CAD获得焦点
                IEditor aEd = GetEditor();
                // Focus moves to the CAD window before the point prompt so the user can pick in
                // the drawing right away.
                aEd.SetFocusToCad();

                // The `as Equipment` cast gives null for any accepted node that is not an
                // Equipment.
                Equipment eq = node as Equipment;
                // The current origin serves both as the prompt's base point and as the start of
                // the shift vector.
                Point3d org = eq.GetPos();


                // The prompt draws a dashed line from the current origin to the cursor while the
                // new point is picked.
                PromptPointOptions optPoint = new PromptPointOptions("\n请输入设备新原点的位置:");
                optPoint.BasePoint = org;
                optPoint.UseBasePoint = true;
                optPoint.UseDashedLine = true;

                PromptPointResult result = aEd.GetPoint(optPoint);
                // Any status other than OK, such as a cancelled prompt, leaves the model
                // unchanged.
                if (result.Status == PromptStatus.OK)
                {
                    Point3d location = result.Value;
                    // The shift is org minus location, opposite to the origin's move. With org
                    // (100,0,0) and a pick at (150,0,0) the vector is (-50,0,0), so a child offset
                    // of (10,0,0) becomes (-40,0,0) while the origin becomes 150, keeping their
                    // sum at 110.
                    GeTransformation3d gat = GeTransformation3d.Translation(org - location);
                    // All edits go to a deep clone, so eq stays as it was until the original and
                    // the copy are passed to DeepModifyNodeBy together.
                    Equipment cloned = eq.DeepClone() as Equipment;

                    // Only direct SubObjects that are DesignNodeObject are shifted; other children
                    // keep their values.
                    foreach (NodeObject child in cloned.SubObjects)
                    {
                        if (child is DesignNodeObject)
                        {
                            (child as DesignNodeObject).TransformBy(gat);
                        }
                    }

                    // The origin moves after the children are shifted, and both changes are in the
                    // clone before it is committed.
                    cloned.SetPos(location);
                    // The unchanged original and the edited clone go to DeepModifyNodeBy in one
                    // call, which happens only after the OK prompt result.
                    CommonTransInterface.DeepModifyNodeBy(eq, cloned, true);
                }
            }
        }

        /// <summary>
        /// Looks up the current document's editor on every call instead of caching it, so it
        /// follows whichever document is active.
        /// </summary>
        Pelretec.Graphics.EditorInput.IEditor GetEditor()
        {
            return Pelretec.FrameWork.Application.DocumentManager.CurrentDocument.Editor;
        }

        /// <summary>
        /// 输出表示标准实体
        /// </summary>
        /// <param name="msg"></param>
        [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.REPRESE)]
        public void Represent(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // Only DesPrimitive nodes pass here; unlike most other primitive checks, no
                // separate DesNozzle case is added.
                if (node == null || (!(node is DesPrimitive)))
                {
                    string str = "";
                    if (node != null)
                    {
                        str = node.GetPdmsName();
                    }
                    str += "节点不能执行此操作，请选择设备基本体节点（除管嘴）！";
                    System.Windows.Forms.MessageBox.Show(str);
                    return;
                }
                // The node itself is passed to the representation form through Tag.
                ModifyRepresentation form = new ModifyRepresentation();
                form.Tag = node;
                form.Show();
            }
        }

        /// <summary>
        /// 倾斜
        /// </summary>
        /// <param name="msg"></param>
       [RegisterMessage((int)PdmsTypeManager.DTCFC, (int)PdmsTypeManager.SHARE)]
       public void SlidPrimitive(Message msg)
        {
            // An empty parameter list ends the command silently.
            if (msg.Params.Count >= 1)
            {
                NodeObject node = msg.Params[0] as NodeObject;
                // Null is rejected; any DesPrimitive or DesNozzle passes, and because `is` is
                // used, subclasses of both are accepted.
                if (node == null || (!(node is DesPrimitive) && !(node is DesNozzle)))
                {
                    string str = "";
                    if (node != null)
                    {
                        str = node.GetPdmsName();
                    }
                    str += "节点不能执行此操作，请选择设备基本体节点！";
                    System.Windows.Forms.MessageBox.Show(str);
                    return;
                }
                // The node is passed to the slide form through Tag, and the form is shown without
                // an owner.
                ModifySlidPrimitive form = new ModifySlidPrimitive();
                form.Tag = node;
                form.Show();
            }
        }
    }
}
