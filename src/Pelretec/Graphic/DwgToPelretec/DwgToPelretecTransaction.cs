/*
 * Imports AutoCAD drawing content into Pelretec as equipment nodes, or exports it as a PDMS macro.
 * DwgToPelretec and the two model commands work the same way: GetParent picks the insert location
 * from the active node, a builder method makes the node, and CommonTransaction inserts it.
 * DwgToPdmsMacro does not use the active node. It builds a separate world → site → zone tree on a
 * PelretecExportAccessor, names the equipment from a prompt, saves the tree and raises the
 * ExportPdmsMacro message. The selection-based builders read entities inside a transaction while
 * holding a document lock. They return null when the prompt is cancelled or an exception is
 * reported, and callers then stop without further messages.
 */
#region USING_DIRECTIVES

using System;
using System.Windows.Forms;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Colors;

using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Design.Equip;
using Pelretec.Design.Primitives;
using Pelretec.Licence;
using ObjectId = Autodesk.AutoCAD.DatabaseServices.ObjectId;

#endregion

namespace Pelretec.Graphic.DwgToPelretec
{
    /// <summary>
    /// Command handlers registered by message name. Each one prompts in the active drawing and
    /// builds Pelretec design nodes from the selection.
    /// </summary>
    class DwgToPelretecTransaction
    {

        #region ________命令实现__________
        /// <summary>
        /// 导入模型
        /// </summary>
        [RegisterFeature(RegisterFeature.FeatureEnum.Basic)]
        [RegisterMessage("DwgToPelretec")]
        protected void DwgToPelretec(Pelretec.Msg.Message msg)
        {
            // GetParent has already shown the user why import is not possible here, so a null just
            // ends the command.
            NodeObject parent = GetParent();
            if (parent == null)
            {
                return;
            }

            // The parent is handed to the translator, but the equipment is only linked to it by
            // the multi-create below; null means the selection was cancelled or an error was
            // already reported.
            NodeObject equip = CreateEquip(parent);
            if (equip == null)
            {
                return;
            }

            // One equipment under one parent goes through the batch multi-create path, flagged as
            // an import before CreateMultiNode inserts it.
            Pelretec.CommonTransaction.MultiCreateOperate op = new Pelretec.CommonTransaction.MultiCreateOperate();
            op.Add(equip, parent);
            op.IsImport = true;
            Pelretec.CommonTransaction.CommonTransInterface.CreateMultiNode(op);
        }

        /// <summary>
        /// 导出PDMS Macro
        /// </summary>
        /// <param name="msg"></param>
        [RegisterFeature(RegisterFeature.FeatureEnum.Basic)]
        [RegisterMessage("DwgToPdmsMacro")]
        protected void DwgToPdmsMacro(Pelretec.Msg.Message msg)
        {

            // The export tree is built apart from the project: world, then site, then zone.
            // BuildObjectsId runs on the site once the zone is attached and before any equipment
            // exists.
            PersistAccessor pa = new PelretecExportAccessor();
            DESIWorld world = new DESIWorld(pa);
            Design.Site site = NodeObject.CreateInstance(PdmsTypeManager.SITE) as Design.Site;
            world.AddSub(site);
            Design.Zone zone = NodeObject.CreateInstance(PdmsTypeManager.ZONE) as Design.Zone;
            site.AddSub(zone);
            pa.BuildObjectsId(site);

            // The zone is given to the translator as the parent, but the equipment is not attached
            // until after it is named.
            Design.Equip.Equipment equip = CreateEquip(zone);
            if (equip == null)
            {
                return;
            }

            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            // Cancelling the name prompt abandons the export before anything is attached or saved.
            PromptResult pr = ed.GetString("\n指定导出设备的名字:");
            if (pr.Status != PromptStatus.OK)
            {
                return;
            }
            equip.Name = pr.StringResult;


            // Attaching after naming means SaveFromImport stores the tree with the user's name
            // already on the equipment.
            zone.AddSub(equip);
            pa.SaveFromImport(site);


            // The equipment is the only parameter passed to the ExportPdmsMacro handler.
            Pelretec.Msg.Message m = new Pelretec.Msg.Message("ExportPdmsMacro");
            m.AddParam(equip);
            m.Invoke();
        }


        /// <summary>
        /// 导入模型设置
        /// </summary>
        [RegisterMessage("DwgToPelretecSetting")]
        protected void DwgToPelretecSetting(Pelretec.Msg.Message msg)
        {
            //显示界面
            MeshSettingForm form = new MeshSettingForm(MeshSetting.Instance.BrMesh2dControl);
            // Modal; the form edits the shared MeshSetting.Instance.BrMesh2dControl in place, so
            // applied values persist for later imports.
            form.ShowDialog();
        }

        /// <summary>
        /// 导入成Brep 模型
        /// </summary>
        [RegisterFeature(RegisterFeature.FeatureEnum.Basic)]
        [RegisterMessage("DwgToBrep")]
        protected void DwgToPelretecBrepModel()
        {
            try
            {
                // Same parent rules as DwgToPelretec: active Zone, or the owner of the active
                // Equipment.
                NodeObject parent = GetParent();
                if (parent == null)
                {
                    return;
                }

                NodeObject node = CreateBrepModel();
                if (node == null)
                {
                    return;
                }

                // The success box appears only if insertion returns normally; any exception in
                // this command is passed to ErrorManager instead.
                Pelretec.CommonTransaction.CommonTransInterface.CreateNodeToParent(node, parent,false);
                MessageBox.Show("模型导入成功");

            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// 导入成Brep 模型
        /// </summary>
        [RegisterFeature(RegisterFeature.FeatureEnum.Basic)]
        [RegisterMessage("DwgToFile")]
        protected void DwgToPelretecFileModel()
        {
            try
            {
                NodeObject parent = GetParent();
                if (parent == null)
                {
                    return;
                }

                // Returns null only when the file dialog is not confirmed with OK.
                NodeObject node = CreateFileModel();
                if (node == null)
                {
                    return;
                }

                Pelretec.CommonTransaction.CommonTransInterface.CreateNodeToParent(node, parent,false);
                MessageBox.Show("模型导入成功");

            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
        }
        #endregion

        #region _________私有方法__________

        /// <summary>
        /// 得到要导入模型的位置
        /// 如果返回值为Null，那么不能导入模型到此当前活动节点上
        /// </summary>
        /// <returns></returns>
        private NodeObject GetParent()
        {
            NodeObject activeObj = Pelretec.FrameWork.Application.Instance().ActiveObject;

            // With no active node nothing can be imported; the user is told, and null is returned.
            if (activeObj == null)
            {
                MessageBox.Show("当前活动节点不能为空!");
                return null;
            }

            NodeObject parent = null;
            // A Zone takes the import directly. For an active Equipment its owner is used, so the
            // new equipment becomes a sibling rather than a child.
            if (activeObj is Design.Zone)
            {
                parent = activeObj;
            }
            else if (activeObj is Design.Equip.Equipment)
            {
                parent = activeObj.Owner;
            }
            else
            {
                // For any other node type, the user is shown where equipment (EQUI) may be
                // created, and null is returned.
                string canCreateStr = Pelretec.FrameWork.ClassRelation.ClassRelationManager.Instance.GetParentNodeInfoForCreateNode(PdmsTypeManager.EQUI);
                MessageBox.Show(canCreateStr);
                return null;
            }

            return parent;
        }

        /// <summary>
        /// 创建模型由文件
        /// </summary>
        /// <returns></returns>
        private Equipment CreateFileModel()
        {
            // Several files can be picked. Each becomes one DesFileSolid directly under a new
            // Equipment, with no sub-equipment level; this path opens no transaction or lock.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Multiselect = true;
            openFileDialog.Filter = "Text Files|*.dwg";

            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Equipment equipment = new Equipment();
                string[] fileNames = openFileDialog.FileNames;

                foreach (string file in fileNames)
                {                  
                    DesFileSolid solid = new DesFileSolid();
                    solid.ReadBrepFile(file);
                    equipment.AddSub(solid);
                }
                return equipment;
            }

            return null;
        }

        

        /// <summary>
        /// 创建模型将图形输出到文件中
        /// </summary>
        /// <returns></returns>
        private Equipment CreateBrepModel()
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            PromptSelectionResult psr = ed.GetSelection();
            if (psr.Status != PromptStatus.OK)
            {
                return null;
            }

            ObjectId[] ids = psr.Value.GetObjectIds();
            // The transaction and document lock are held while every selected entity is read.
            using (Transaction ts = doc.Database.TransactionManager.StartTransaction())
            {
                DocumentLock dl = null;

                try
                {
                    dl = doc.LockDocument();
                    Pelretec.Design.Equip.Equipment equipment = new Equipment();
                    Pelretec.Design.Equip.SubEquipment subEquipment = new SubEquipment();
                    equipment.AddSub(subEquipment);

                    // One temp.sat under PelretecPath\Config\BrepModel is reused for every solid.
                    // The folder is created if missing.
                    string tempPath = Pelretec.FrameWork.Application.Instance().PelretecPath + "\\Config\\BrepModel\\";
                    if (!System.IO.Directory.Exists(tempPath))
                    {
                        System.IO.Directory.CreateDirectory(tempPath);
                    }

                    System.IO.FileInfo tempFile = new System.IO.FileInfo(tempPath + "temp.sat");
                    int objCount = 0;
                    foreach (ObjectId objId in ids)
                    {
                        DBObject obj = doc.Database.TransactionManager.GetObject(objId, OpenMode.ForRead);

                        // Only Solid, Body and Solid3d entities become brep solids; all other
                        // selected objects are skipped but still disposed.
                        if (obj is Autodesk.AutoCAD.DatabaseServices.Solid || obj is Autodesk.AutoCAD.DatabaseServices.Body || obj is Autodesk.AutoCAD.DatabaseServices.Solid3d)
                        {
                            // Solids are grouped 100 per SubEquipment. For 250 solids the 101st
                            // and 201st each start a new sub-equipment, giving groups of 100, 100
                            // and 50.
                            if (objCount == 100)
                            {
                                subEquipment = new SubEquipment();
                                equipment.AddSub(subEquipment);
                                objCount = 0;
                            }

                            objCount += 1;                 
                            DesBrepSolid brepSolid = new DesBrepSolid();
                            subEquipment.AddSub(brepSolid);

                            DBObjectCollection objCol = new DBObjectCollection();
                            objCol.Add(obj);
                            // Each entity is written alone to the shared SAT file and read back at
                            // once. The read must come before the next write, which overwrites the
                            // file.
                            Body.AcisOut(tempFile.FullName, objCol);
                            brepSolid.ReadBrepFile(tempFile.FullName);
                        }

                        obj.Dispose();
                    }

                    //尝试清理用过的文件
                    try
                    {
                        // A failed delete is ignored so the built equipment is still returned.
                        tempFile.Delete();
                    }
                    catch
                    { }


                    System.GC.Collect();

                    return equipment;
                }
                catch (System.Exception ex)
                {
                    // After reporting, control falls through to the final return null.
                    ErrorManager.Error(ex);
                }
                finally
                {
                    ts?.Dispose();
                    dl?.Dispose();
                }
            }

            return null;
        }


        /// <summary>
        /// 创建设备
        /// </summary>
        /// <param name="parent">导入设备的位置</param>
        /// <returns></returns>
        private Equipment CreateEquip(NodeObject parent)
        {
            Document doc = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager.MdiActiveDocument;
            Editor ed = doc.Editor;

            PromptSelectionResult psr = ed.GetSelection();
            if (psr.Status != PromptStatus.OK)
            {
                return null;
            }

            ObjectId[] ids = psr.Value.GetObjectIds();
            using (Transaction ts = doc.Database.TransactionManager.StartTransaction())
            {
                DocumentLock dl = null;

                try
                {

                    dl = doc.LockDocument();
                    // The call order is required: BeginCreateEquip, then Create for each selected
                    // object, then EndCreateEquip; Equipment is read only after the end call.
                    CadEntityToPelretecTranslator trans = new CadEntityToPelretecTranslator(parent);
                    trans.BeginCreateEquip();
                    foreach (ObjectId objId in ids)
                    {
                        DBObject obj = doc.Database.TransactionManager.GetObject(objId, OpenMode.ForRead);
                        // Every selected object is passed whatever its type; the translator
                        // decides what to build from it.
                        trans.Create(obj);
                        obj.Dispose();
                    }
                    trans.EndCreateEquip();

                    System.GC.Collect();

                    return trans.Equipment;
                }
                catch (System.Exception ex)
                {
                    ErrorManager.Error(ex);
                }
                finally
                {
                    ts?.Dispose();
                    dl?.Dispose();
                }
            }

            return null;
        }
        #endregion //private functions
    }

}
