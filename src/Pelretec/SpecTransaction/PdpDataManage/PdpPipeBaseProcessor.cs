/*
 * Imports piping component records from a source database into catalogue nodes. Process queries
 * the component rows for one item path and groups them by a derived category key plus material.
 * For each group it builds one Category, filled with clones of the data, geometry and point sets
 * returned by a context query. Each row becomes a Component whose positional Param list holds its
 * P values, end types and sizes; the Component is linked to its category's sets, and rows with
 * thickness or weight also get a property node under the given owner. The valve, gasket and nozzle
 * subclasses override the category name and description builders, while the pipe-component
 * subclass changes only the query string.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;
using System.Diagnostics;

using FrameWork = Pelretec.FrameWork;
using BaseType = Pelretec.FrameWork.BaseType;
using Catalogue = Pelretec.Catalogue;
using CatalogueDomain = Pelretec.Catalogue.CatalogueDomain;
using PropconDomain = Pelretec.Propcon.PropconDomain;

using Pelretec.SpecTransaction.ContextQureyInterface;

using Pelretec.Windows.Forms;

namespace Pelretec.SpecTransaction.PdpDataManage
{
    /// <summary>
    /// Shared import logic for all component kinds; subclasses vary only the query text and the
    /// category naming and description, so the Param layout and set handling are the same for every
    /// kind.
    /// </summary>
    internal class PdpPipeBaseProcessor
    {
        /// <summary>
        /// The category dictionary is local to this call, so categories are shared only between
        /// rows of the same call; two separate calls with equal keys create separate categories.
        /// Rows are read from the database file that itemInfo resolves against the manager's full
        /// path.
        /// </summary>
        public virtual void Process(PdpPathForBase itemInfo,FrameWork.NodeObject ownerNode,FrameWork.NodeObject ownerWt, SysDataBaseManager sysManager)
        {
            // 用于控制类别库导入
            Dictionary<string, CatalogueDomain.Category> dicItemKeyCate = new Dictionary<string, CatalogueDomain.Category>();

            // 得到部件列表
            IList<PdpBaseComponent> compList = sysManager.Query<PdpBaseComponent>(itemInfo.GetDbName(sysManager.EDBFullPath));

            foreach(PdpBaseComponent pipeCom in compList)
            {
                // The item of the path overwrites the row's own Item, because every later lookup
                // (context query, GType, Skey, unit rules in QueryParamUsedUnit) is keyed by Item.
                pipeCom.Item=itemInfo.Item;
                CatalogueDomain.Category nodeCate=null;
                string strComKey=BuildCateName(sysManager, pipeCom);

                // The material is part of the dictionary key but not of the category name, so two
                // rows with the same key and different materials give two categories that share
                // one Name.
                string strComKeyMaterial=strComKey+pipeCom.Material;
                // 先判断数据是否已在Hashtable中，如在，直接取出使用
                if(dicItemKeyCate.ContainsKey(strComKeyMaterial))
                {
                    nodeCate=dicItemKeyCate[strComKeyMaterial];;
                }
                else
                {
                    // BuildCate runs only for the first row of each key, so Cstandard is set once
                    // per category and later rows reuse it unchanged.
                    nodeCate=BuildCate(ownerNode,strComKey,sysManager, pipeCom);
                    nodeCate.Cstandard=itemInfo.StdName;
                    dicItemKeyCate.Add(strComKeyMaterial,nodeCate);
                }
                // Null means the conversion threw and was logged; the category built above is kept
                // even then, but the row adds no component.
                CatalogueDomain.Component tempCom=ConvertToPelretecScomByPdp(pipeCom, sysManager , strComKey) ;
                if (tempCom != null) 
                {
                    tempCom.Owner=nodeCate;
                    // Ids are built before the set references are copied; the references
                    // themselves are the ids that BuildCate stored on the category.
                    nodeCate.Accessor.BuildObjectsId(tempCom);
                    tempCom.Ptref=nodeCate.Ptref;
                    tempCom.Gmref=nodeCate.Gmref;
                    tempCom.Dtref=nodeCate.Dtref;
                    nodeCate.AddSub(tempCom);
                }
                
                FrameWork.NodeObject tempMaterialNode=null;
                // Dtref on the component is non-null only when BuildCate found a data set, which
                // it adds as the category's first child; BuildPropconNode and SaveMTextToScom rely
                // on SubObjects[0] being that data set.
                if(tempCom!=null && tempCom.Dtref!=null)
                {
                    if(tempMaterialNode!=null)
                    {
                        ConfigService.SaveMTextToScom(tempCom,
                            tempMaterialNode.Id
                            ,nodeCate.SubObjects[0] as CatalogueDomain.DataSet               
                            ,tempMaterialNode.Accessor as FrameWork.PelretecAccessor); 
                    }
                    FrameWork.NodeObject tmpPropCon=BuildPropconNode(nodeCate,pipeCom,tempCom,ownerWt,sysManager);
                }
            }
            return;
        }

        // 创建sql
        protected virtual string BuildQuerySQL()
        {
            // The base returns an empty string; each subclass returns the entity query text for
            // its component table.
            return "";
        }

        //创建类别名称
        protected virtual string BuildCateName(SysDataBaseManager sysManager, PdpBaseComponent pipeCom)
        {
            // Example: Name "EL", Standard "GB 12", strType "90", EndType1 "BW", empty Rating and
            // StdSerial, Sch "S40", FitType "A0" give "EL_GB 12/90/BW/S40/公制", then
            // "EL_GB12/90/BW/S40/公制", then "EL_GB12 90 BW S40 公制".
            string strCateName = pipeCom.Name + "_" + pipeCom.Standard;
            CateInfo(pipeCom.strType, ref strCateName);
            CateInfo(pipeCom.EndType1, ref strCateName);
            CateInfo(pipeCom.Rating, ref strCateName);
            CateInfo(pipeCom.Sch, ref strCateName);
            CateInfo(pipeCom.StdSerial, ref strCateName);
            strCateName = strCateName + "/" + QueryUnitDescription(pipeCom.FitType);
            //去除间隔
            strCateName = strCateName.Replace(" ", "").Replace("/", " ");
            return strCateName;
        }

        /// <summary>
        /// Appends "/" plus the value only when the value is non-empty, so a missing field leaves
        /// no empty segment such as "//".
        /// </summary>
        protected void CateInfo(string strProp,ref string strCateName)
        {
            if(strProp!=null && strProp !="")
            {
                strCateName=strCateName+"/"+strProp;
            }
        }

        // 创建类别描述
        protected virtual string BuildCateDesc(SysDataBaseManager sysManager, PdpBaseComponent pipeCom)
        {
            // Joins the fields with ';'. Type and first end type go through GetDescription, while
            // rating and standard are copied as they stand. The unit description is always
            // appended, even when every optional field is empty, so the minimum result is Name +
            // ";" + unit.
            string strCateName = pipeCom.Name;
            if (pipeCom.strType != null && pipeCom.strType != "")
            {
                strCateName = strCateName + ";" + sysManager.GetDescription(pipeCom.strType);
            }
            if (pipeCom.EndType1 != null && pipeCom.EndType1 != "")
            {
                strCateName = strCateName + ";" + sysManager.GetDescription(pipeCom.EndType1);
            }
            if (pipeCom.Rating != null && pipeCom.Rating != "")
            {
                strCateName = strCateName + ";" + pipeCom.Rating;
            }
            if (pipeCom.Standard != null && pipeCom.Standard.Length > 0)
            {
                strCateName = strCateName + ";" + pipeCom.Standard;
            }
            strCateName = strCateName + ";" + QueryUnitDescription(pipeCom.FitType);
            return strCateName;
        }

        // 创建类别，并插入到计数库中
        protected virtual CatalogueDomain.Category BuildCate(FrameWork.NodeObject ownerNode, string strName,SysDataBaseManager sysManager, PdpBaseComponent pipeCom)
        {
            // Builds a Category under ownerNode. Its children are added in this order: data set,
            // geometry set, point set (each only if the query returned it), then the type text,
            // the optional standard text and the detail text. Each child takes the category's
            // accessor and gets its id before being added.
            CatalogueDomain.Category nodeCtalogue = new CatalogueDomain.Category();
            nodeCtalogue.Owner=ownerNode;
            nodeCtalogue.Accessor=ownerNode.Accessor;
            // The category gets its id first and takes the owner's accessor, which every child
            // below uses for its own id.
            ownerNode.Accessor.BuildObjectsId(nodeCtalogue);
            // 设置类别名称
            nodeCtalogue.Name=strName;
            nodeCtalogue.Purpose="COMP";
            // 创建类别描述
            nodeCtalogue.Description=BuildCateDesc(sysManager, pipeCom);

            // 从计数库中查询使用的脚本
            ScomQueryResult queryPipeResult=QueryPipeScomContext(pipeCom.Item,pipeCom,sysManager);
            FrameWork.NodeObject tempDS,tempGmset,tempPtset;
            if(queryPipeResult!=null)
            {
                // 设定数据集属性
                if(queryPipeResult.dataSet!=null)
                {
                    // The clone, not the query result, is renamed, re-owned and attached. The name
                    // becomes the category name + "_" + the set's name, so sets from different
                    // categories get distinct names.
                    tempDS=queryPipeResult.dataSet.DeepClone();
                    tempDS.Owner=nodeCtalogue;
                    tempDS.Name=strName+"_"+tempDS.Name;
                    nodeCtalogue.Accessor.BuildObjectsId(tempDS);
                    // Dtref stores the id that BuildObjectsId has just assigned, so the id must be
                    // built before this reference is taken; Gmref and Ptref below follow the same
                    // order.
                    nodeCtalogue.Dtref=tempDS.Id;
                    // 根据部件的截面情况调整参数值
                    AdjustDtset(tempDS,pipeCom);
                    nodeCtalogue.AddSub(tempDS);
                }
                if(queryPipeResult.geometrySet!=null)
                {
                    tempGmset=queryPipeResult.geometrySet.DeepClone();
                    tempGmset.Owner=nodeCtalogue;
                    tempGmset.Name=strName+"_"+tempGmset.Name;
                    nodeCtalogue.Accessor.BuildObjectsId(tempGmset);
                    nodeCtalogue.Gmref=tempGmset.Id;
                    nodeCtalogue.AddSub(tempGmset);
                }
                if(queryPipeResult.pointSet!=null)
                {
                    tempPtset=queryPipeResult.pointSet.DeepClone();
                    tempPtset.Name=strName+"_"+tempPtset.Name;
                    tempPtset.Owner=nodeCtalogue;
                    nodeCtalogue.Accessor.BuildObjectsId(tempPtset);
                    nodeCtalogue.Ptref=tempPtset.Id;
                    // Renumbers the point bore and connection expressions to match the Param
                    // positions written by ConvertToPelretecScomByPdp.
                    AdjustPtset(tempPtset);
                    nodeCtalogue.AddSub(tempPtset);
                }
            }
            // 设定其它属性
            // 根据部件的名称设置额定值
            if(pipeCom.Rating != null && pipeCom.Rating.Length > 2)
            {
                double dRating = 0.0d;
                double.TryParse(pipeCom.Rating.Substring(2), out dRating);
                nodeCtalogue.Rating=dRating;
            }

            // GType and Skey are looked up by the item together with the name of the matched
            // context result.
            nodeCtalogue.GType=sysManager.QueryPelretecGTypeByPdsoft(pipeCom.Item,queryPipeResult.Name);
            nodeCtalogue.Skey=sysManager.QueryPelretecSkeyByPdsoft(pipeCom.Item,queryPipeResult.Name);

            //构件类型文本
            CatalogueDomain.Text tempCTY=FrameWork.NodeObject.CreateInstance(FrameWork.PdmsTypeManager.TEXT)as CatalogueDomain.Text;
            // The type text is named "<category name>-STYP" and holds StrDesc from the query
            // result.
            tempCTY.Name=strName+"-STYP";
            tempCTY.Stext=queryPipeResult.StrDesc;
            tempCTY.Owner=nodeCtalogue;
            tempCTY.Accessor=nodeCtalogue.Accessor;
            tempCTY.Accessor.BuildObjectsId(tempCTY);
            nodeCtalogue.AddSub(tempCTY);

            // 标准名称文本
            if(pipeCom.Standard!=null && pipeCom.Standard.Trim().Length >0)
            {
                CatalogueDomain.Text tempSTD=FrameWork.NodeObject.CreateInstance(FrameWork.PdmsTypeManager.TEXT)as CatalogueDomain.Text;
                tempSTD.Name=strName+"-STAND";
                tempSTD.Stext=queryPipeResult.Name;
                tempSTD.Owner=nodeCtalogue;
                tempSTD.Accessor=nodeCtalogue.Accessor;
                tempSTD.Accessor.BuildObjectsId(tempSTD);
                nodeCtalogue.AddSub(tempSTD);
            }

            // 详细文本
            CatalogueDomain.DetailText tempSdte=FrameWork.NodeObject.CreateInstance(FrameWork.PdmsTypeManager.SDTE)as CatalogueDomain.DetailText;
            tempSdte.Name=strName+"-D";
            tempSdte.Rtext=nodeCtalogue.Description;
            tempSdte.Owner=nodeCtalogue;
            tempSdte.Accessor=nodeCtalogue.Accessor;
            tempSdte.Accessor.BuildObjectsId(tempSdte);
            nodeCtalogue.AddSub(tempSdte);

            return nodeCtalogue;
        }
        /// <summary>
        /// Children that are not GTPPoint are skipped, and a null set returns at once.
        /// </summary>
        private void AdjustPtset(FrameWork.NodeObject ptset)
        {
            if(ptset==null)
                return;

            foreach(FrameWork.NodeObject tempNode in ptset.SubObjects)
            {
                // 转换为点
                CatalogueDomain.PT.GTPPoint tempPt=tempNode as CatalogueDomain.PT.GTPPoint;
                if(tempPt!=null)
                {
                    // Point n gets bore PARAM 26+n and connection PARAM 22+n. For example, point 2
                    // gets PARAM 28 and PARAM 24. These parameter numbers depend on the positional
                    // layout built in ConvertToPelretecScomByPdp. Points numbered outside 1 to 4 are
                    // left as they are.
                    switch(tempPt.Number)
                    {
                        case 1:
                            tempPt.Pbore="PARAM 27";
                            tempPt.Pconnect="PARAM 23";
                            break;
                        case 2:
                            tempPt.Pbore="PARAM 28";
                            tempPt.Pconnect="PARAM 24";
                            break;
                        case 3:
                            tempPt.Pbore="PARAM 29";
                            tempPt.Pconnect="PARAM 25";
                            break;
                        case 4:
                            tempPt.Pbore="PARAM 30";
                            tempPt.Pconnect="PARAM 26";
                            break;
                        default:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Only a data set whose name contains "EL90_BW" is changed: the first child with Purpose
        /// "DESP" gets P3 as its Dproperty. Every child must be a Data object, because the foreach
        /// casts each one.
        /// </summary>
        private void AdjustDtset(FrameWork.NodeObject dtset,PdpBaseComponent pipeCom)
        {
            if(dtset.Name.IndexOf("EL90_BW")<0)
                return;

            foreach(CatalogueDomain.Data tempData in dtset.SubObjects)
            {
                if(tempData.Purpose=="DESP")
                {
                    tempData.Dproperty=pipeCom.P3.ToString();
                    break;
                }
            }
            return;
        }
        // 创建属性网节点
        private FrameWork.NodeObject BuildPropconNode(FrameWork.NodeObject nodeCate,PdpBaseComponent pipeCom,CatalogueDomain.Component scom, FrameWork.NodeObject ownerWt, SysDataBaseManager sysManager)
        {
            // && binds tighter than ||, so the node is built when Thick is non-empty or Weight is
            // positive; otherwise null is returned and nothing is created.
            if( pipeCom.Thick != null && pipeCom.Thick != "" || pipeCom.Weight >0)
            {
                PropconDomain.PropconComponentData propCom=null;
                // GType is looked up with an empty name. A result of "TUBE" gives a TUBD node, and
                // any other result, including null, gives a CMPD node.
                string strGtype=sysManager.QueryPelretecGTypeByPdsoft(pipeCom.Item,"");
                if(strGtype!=null && strGtype=="TUBE")
                {
                    propCom=FrameWork.NodeObject.CreateInstance(FrameWork.PdmsTypeManager.TUBD)as PropconDomain.PropconComponentData;
                }
                else
                {
                    propCom=FrameWork.NodeObject.CreateInstance(FrameWork.PdmsTypeManager.CMPD) as PropconDomain.PropconComponentData;
                }
                // The property node is owned by ownerWt, not by the category, and takes ownerWt's
                // accessor and id space.
                propCom.Owner = ownerWt;
                propCom.Accessor = ownerWt.Accessor;
                ownerWt.Accessor.BuildObjectsId(propCom);
                propCom.Weight=pipeCom.Weight;
                // 建立状态数组
                propCom.SdthicknessArray=new BaseType.StdArrayList(3);
                if(pipeCom.Thick!=null && pipeCom.Thick!="")
                {
                    double tempdouble = 0;
                    if (double.TryParse(pipeCom.Thick, out tempdouble))
                    {
                        propCom.SdthicknessArray.Add(tempdouble);
                    }
                }

                // Links the component to the property node through the category's first child,
                // which is expected to be its data set.
                ConfigService.SavePropconToScom(scom
                    ,propCom.Id
                    ,nodeCate.SubObjects[0] as CatalogueDomain.DataSet               
                    ,propCom.Accessor as FrameWork.PelretecAccessor);

                return propCom;
            }
            return null;
        }
        // 创建材料属性节点
        private FrameWork.NodeObject BuildMaterialList(IList<FrameWork.NodeObject> matList,PdpBaseComponent pipeCom, PdpPathForBase itemInfo)
        {
            if(pipeCom.Material!=null && pipeCom.Material.Length >0)
            {
                foreach(CatalogueDomain.MaterialText tempMTE in matList)
                {
                    if(tempMTE.Xtext==pipeCom.Material.Trim())
                    {
                        return tempMTE;
                    }
                }
                CatalogueDomain.MaterialText tempMaterial=FrameWork.NodeObject.CreateInstance(FrameWork.PdmsTypeManager.SMTE)as CatalogueDomain.MaterialText;
                tempMaterial.Xtext=pipeCom.Material.Trim();
                tempMaterial.Name=pipeCom.Material.Replace(" ","")+itemInfo.StdName;
                tempMaterial.Owner=matList[matList.Count -1].Owner;
                tempMaterial.Accessor=tempMaterial.Owner.Accessor;
                tempMaterial.Accessor.BuildObjectsId(tempMaterial);
                matList.Add(tempMaterial);
                return tempMaterial;
            }
            return null;
        }

        // 把部件转换为Pdmax可识别的部件
        virtual protected CatalogueDomain.Component ConvertToPelretecScomByPdp(PdpBaseComponent pipe, SysDataBaseManager sys, string strBaseName)
        {
            // Param is positional. For a non-pipe item with all properties present, positions 1–22
            // hold P1–P22, 23–26 hold EndType1–4 and 27–30 hold Size1–4; this matches the capacity
            // of 30 and the PARAM 23–30 references set in AdjustPtset. A PIPE item holds only
            // Size1, P1 and a default thickness before the end types and sizes, 11 values in all.
            try
            {
                CatalogueDomain.Component infoScom=new CatalogueDomain.Component();
                infoScom.Param=new Pelretec.FrameWork.BaseType.StdArrayList(30);
                if (pipe.Item == "PIPE") 
                {
                    // Size1 must parse as a number; otherwise the exception is caught below and
                    // the whole component becomes null.
                    infoScom.Param.Add(double.Parse( pipe.Size1 ));
                    double tmpP1 = 0;
                    PropertyInfo tmpProp = pipe.GetType().GetProperty("P1");
                    if (tmpProp != null)
                        tmpP1 = (double)tmpProp.GetValue(pipe, null);
                    infoScom.Param.Add(tmpP1);
                    // 默认厚度设定
                    infoScom.Param.Add(533486d);
                } 
                else
                {
                    // A missing P<n> property adds nothing, which shifts every later value,
                    // including the end types and sizes, down one position.
                    for (int nParam = 0; nParam < 22; nParam++) 
                    {
                        string strParam = "P" + (nParam + 1).ToString();
                        PropertyInfo infoParam = pipe.GetType().GetProperty(strParam);
                        if (infoParam != null)
                        {
                            double dParamValue = (double)infoParam.GetValue(pipe, null);
                            //根据单位转换值
                            if (QueryParamUsedUnit(nParam + 1, pipe.Item))
                                dParamValue = QueryParamByUnit(pipe.FitType,dParamValue);
                            infoScom.Param.Add(dParamValue);
                        }
                    }
                }
                // tempdouble carries across iterations, so an empty end type adds the last
                // converted value (0 before any) instead of resetting to 0.
                double tempdouble=0.0d;
                for(int nEndType=1;nEndType<=4;nEndType++)
                {
                    string strEndType="EndType"+nEndType.ToString();
                    PropertyInfo infoPropertyInfo=pipe.GetType().GetProperty(strEndType);
                    if(infoPropertyInfo!=null)
                    {
                        string tempString=infoPropertyInfo.GetValue(pipe,null) as string;
                        if(tempString !=null && tempString.Length >=1)
                        {
                            tempdouble=ConfigService.ConvertStringToDouble(tempString);
                            infoScom.Param.Add(tempdouble);
                        }
                        else
                        {
                            infoScom.Param.Add(tempdouble);
                        }
                    }
                }
                // Reset before the sizes so a leading empty size adds 0. A size that fails to
                // parse also adds 0, because TryParse writes 0 on failure.
                tempdouble=0.0d;
                for(int nSize=1;nSize<5;nSize++)
                {
                    string strSize="Size"+nSize.ToString();
                    PropertyInfo infoPropertyInfo=pipe.GetType().GetProperty(strSize);
                    if(infoPropertyInfo!=null)
                    {
                        string tempString=infoPropertyInfo.GetValue(pipe,null) as string;
                        if(tempString !=null && tempString.Length >=1)
                        {
                            // The size string is mapped through the dimension table before
                            // parsing, so both the Param value and the name use the mapped text.
                            tempString=QueryPBoreByUnit(pipe.FitType, tempString,sys);
                            tempString=tempString.Trim();
                            double.TryParse(tempString, out tempdouble);
                            // 把数值写入部件数据集
                            infoScom.Param.Add(tempdouble);

                            // 把名称量写入名称 
                            if(tempString .Length >0)
                            {
                                // Each non-empty size replaces the name rather than extending it.
                                // For example, Size1 "50" then Size2 "25" leave base + "_25".
                                if(nSize!=1)
                                    tempString="_"+tempString;
                                infoScom.Name=strBaseName+tempString;
                            }
                        }
                        else
                        {
                            infoScom.Param.Add(tempdouble);
                        }
                    }
                }
                // 把厚度量写入名称
                if(pipe.Thick!=null && pipe.Thick!="")
                {
                    // The thickness is trimmed and its tabs are removed before it is appended as
                    // "T" + thickness. For example, "5.6" adds "T5.6".
                    string strThick=pipe.Thick.Trim();
                    strThick=strThick.Replace("\t","");
                    if(strThick .Length >0)
                    {
                        infoScom.Name=infoScom.Name+"T"+strThick;
                    }
                }

                return infoScom;
            }
            catch(Exception ex)
            {
                // Any failure during conversion is logged with the type, first end type and
                // standard, and null is returned; Process then skips attaching the component.
                ErrorManager.Error(pipe.strType+pipe.EndType1+pipe.Standard +ex.Message);
                return null;
            }
        }
        /// <summary>
        /// Returns false only for the listed pairs, which keep their raw value: P3 for elbow, bend,
        /// olet-like and coupling items, P4 for ELBOW and MITER, P5 for 3PLUGV, and P8 for tee,
        /// cross and similar items. For example, P3 of an ELBOW is left as is, while P3 of a TEE is
        /// converted.
        /// </summary>
        protected virtual bool QueryParamUsedUnit(int nIndex, string strItem)
        {
            if (nIndex == 3)
            {
                if (strItem == "ELBOW" || strItem == "BEND" || strItem == "BOSS" || strItem == "PLATOLET" ||
                    strItem == "OLET" || strItem == "MITER" || strItem == "LATROLET" || strItem == "HCOUPL" || strItem == "EXPJ")
                    return false;
            }
            else if (nIndex == 4)
            {
                if (strItem == "ELBOW" || strItem == "MITER")
                    return false;
            }
            else if (nIndex == 5)
            {
                if (strItem == "3PLUGV")
                    return false;
            }
            else if (nIndex == 8)
            {
                if (strItem == "YTEE" || strItem == "YSTRAIN" || strItem == "YRTEE" || strItem == "TRTEE" || strItem == "TEE" ||
                    strItem == "SIGHT" || strItem == "RTEE" || strItem == "RCROSS" || strItem == "PTEE" || strItem == "LRTEE" || strItem == "LTEE" ||
                    strItem == "ERTEE" || strItem == "CROSS")
                    return false;
            }
            return true;
        }

        // 到Scom中查询ScomContext
        virtual protected ScomQueryResult QueryPipeScomContext(string strItem, PdpBaseComponent pipe,SysDataBaseManager sys)
        {
            // Item is always set, while type and end types are set only when non-empty, so empty
            // fields stay unset in the query entity.
            ScomQueryEntity scomQuery = new ScomQueryEntity();

            // 设定item属性,这个属性不能为空
            scomQuery.Item=strItem;

            // 设定type属性
            if(pipe.strType!=null && pipe.strType.Length >0)
                scomQuery.Type=pipe.strType;

            // 设定头端类型
            if(pipe.EndType1!=null && pipe.EndType1.Length >0)
                scomQuery.EtFirst=pipe.EndType1;

            // 设定尾端类型
            if(pipe.EndType2!=null && pipe.EndType2.Length >0)
                scomQuery.EtSecond=pipe.EndType2;
            if (pipe.EndType3 != null && pipe.EndType3.Length > 0)
                scomQuery.EtThird = pipe.EndType3;

            if (pipe.EndType4 != null && pipe.EndType4.Length > 0)
                scomQuery.EtFourth = pipe.EndType4;

            ScomContextQueryer queryer=new ScomContextQueryer();
            ScomQueryResult resultDataSet=queryer.QueryScom(scomQuery);
            if(resultDataSet.dataSet !=null)
            {
                // In the path from BuildCate, strItem is already pipe.Item, so this keeps Item
                // equal to what AdjustPropertySetByItem matches on.
                pipe.Item=strItem;
                AdjustPropertySetByItem(pipe, resultDataSet.dataSet, sys);
            }            

            return resultDataSet;
        }

        // 对材料单位进行描述,公制或英制
        virtual protected string QueryUnitDescription(string strFittype)
        {
            // Only the second character of the fit type decides the result. Null or a length of 1
            // or less counts as metric (公制), the listed codes give metric, and every other
            // character, including lowercase, gives imperial (英制). For example, "X0" gives metric
            // and "Xa" gives imperial.
            string strDescription = "英制";
            if(strFittype==null || strFittype.Length <=1)
                return "公制";
            switch(strFittype[1])
            {
                case '0':
                case 'A':
                case 'B':
                case 'C':
                case 'J':
                case ';':
                case 'L':
                case 'M':
                case 'N':
                case 'U':
                    strDescription="公制";
                    break;
                default:
                    break;
            }
            return strDescription;
        }
        // 返回PBORE的英制值
        virtual protected string QueryPBoreByUnit(string strFittype,string strValue, SysDataBaseManager sysManager)
        {
            // 不用处理
            if(strFittype==null || strFittype.Length <=1 || strFittype[1]=='0' || strFittype[1]==';')
                return strValue;
            // The second character of the fit type selects which unit column of each dimension row
            // is compared with strValue.
            char strCode=strFittype[1];
            PdpDimensio dimInfo=null;
            bool bTrue=false;

            IList<PdpDimensio> lstInfo = sysManager.Query<PdpDimensio>();

            foreach (PdpDimensio tempInfo in lstInfo)
            {
                // bTrue is reset to true for each row and cleared for every known code. For an
                // unknown code strTemp stays null, so a row matches only when strValue is null,
                // and then I3Unit is returned instead of SystemUnit.
                bTrue = true;
                string strTemp = null;
                switch (strCode)
                {
                    case 'A':
                    case 'L':
                        strTemp = tempInfo.M1Unit;
                        bTrue = false;
                        break;
                    case 'B':
                    case 'M':
                        strTemp = tempInfo.M2Unit;
                        bTrue = false;
                        break;
                    case 'C':
                    case 'N':
                        strTemp = tempInfo.M3Unit;
                        bTrue = false;
                        break;
                    case 'J':
                    case 'U':
                        strTemp = tempInfo.MjUnit;
                        bTrue = false;
                        break;
                    case 'a':
                    case 'l':
                        strTemp = tempInfo.I1Unit;
                        bTrue = false;
                        break;
                    case 'b':
                    case 'm':
                        strTemp = tempInfo.I2Unit;
                        bTrue = false;
                        break;
                    case 'c':
                    case 'n':
                        strTemp = tempInfo.I3Unit;
                        bTrue = false;
                        break;
                    case 'd':
                    case 'p':
                        strTemp = tempInfo.I4Unit;
                        bTrue = false;
                        break;
                    case 'e':
                    case 'o':
                        strTemp = tempInfo.I5Unit;
                        bTrue = false;
                        break;
                    case 'f':
                    case 'q':
                        strTemp = tempInfo.I6Unit;
                        bTrue = false;
                        break;
                    case 'j':
                    case 'u':
                        strTemp = tempInfo.IjUnit;
                        bTrue = false;
                        break;
                    default:
                        break;
                }
                // The first row whose selected column equals strValue exactly wins. If no row
                // matches, the input is returned unchanged. For example, code 'a' with value "2"
                // returns SystemUnit of the first row whose I1Unit is "2".
                if (strTemp == strValue)
                {
                    dimInfo = tempInfo;
                    break;
                }
            }
            if(dimInfo !=null)
            {
                if(bTrue)
                    return dimInfo.I3Unit;
                else
                    return dimInfo.SystemUnit;
            }
            else
                return strValue;
        }
        // 对参数进行单位转换
        virtual protected double QueryParamByUnit(string strFittype,double dValue)
        {
            // A null fit type or one of length 1 or less returns the value unchanged.
            if(strFittype==null || strFittype.Length <=1)
                return dValue;

            double dResult=0;
            // The listed codes keep the value, and any other second character multiplies it by
            // 25.4. For example, 2 becomes 50.8.
            switch(strFittype[1])
            {
                case '0':
                case 'A':
                case 'B':
                case 'C':
                case 'J':
                case 'a':
                case 'b':
                case 'c':
                case 'd':
                case 'e':
                case 'f':
                case 'j':
                    dResult=dValue;
                    break;
                default:
                    dResult=dValue*25.4;
                    break;
            }
            return dResult;
        }

        // 根据不同的组件调整parameterSet的名称
        private FrameWork.NodeObject AdjustPropertySetByItem(PdpBaseComponent squery, FrameWork.NodeObject inputNodes, SysDataBaseManager sysManager)
        {// 根据来源表和条件建构需要更新的值。
            // Takes the first PdpParaRef row with the same Item and strType. For non-PIPE items,
            // each "PARA" data numbered 1–23 gets its title from that row's P<n> when the text is
            // non-blank. Any failure, such as a child that is not Data or a null P<n> value, is
            // logged; titles already set stay, and the input node is returned either way.
            try
            {
                // 根据不同的Item进行定制
                // 从PdpPropParaRef进行查询
                PdpParaRef tempRef = null;

                IList<PdpParaRef> lstquery = sysManager.Query<PdpParaRef>();

                foreach (PdpParaRef tempInfo in lstquery)
                {
                    if (tempInfo.Item == squery.Item && tempInfo.strType == squery.strType)
                    {
                        tempRef = tempInfo;
                        break;
                    }
                }
                if (tempRef != null && tempRef.Item != "PIPE")
                {
                    foreach (CatalogueDomain.Data tempData in inputNodes.SubObjects)
                    {
                        if (tempData.Purpose != "PARA")
                            continue;
                        int nIndex = tempData.Number;
                        if (nIndex > 0 && nIndex <= 23)
                        {
                            Type type = typeof(PdpParaRef);
                            PropertyInfo infoParam = type.GetProperty("P" + nIndex.ToString());
                            if (infoParam != null)
                            {
                                string strPDescription = infoParam.GetValue(tempRef, null).ToString();
                                strPDescription = strPDescription.Trim();
                                if (strPDescription.Length > 0)
                                {
                                    tempData.Dtitle = strPDescription;
                                }
                            }
                        }
                    }
                }
            }
            catch(Exception ex)
            {
                ErrorManager.Error(new Exception("PdpPipeBaseProcessor.AdjustPropertySetByItem()"+ex.Message));
            }
            return inputNodes;
        }
    }
    /// <summary>
    /// Uses the base naming and description unchanged; only the query text differs.
    /// </summary>
    internal class PdpPipeCompProcessor:PdpPipeBaseProcessor
    {
        // 创建sql
        protected override string BuildQuerySQL()
        {
            return "from PdpPipeComponent";
        }
    }
    /// <summary>
    /// Valve categories are named from Name, EndType1, Rating and Tag, without the standard, type,
    /// schedule or serial.
    /// </summary>
    internal class PdpValveProcessor:PdpPipeBaseProcessor
    {
        // 创建sql
        protected override string BuildQuerySQL()
        {
            return "from PdpValveComponent";
        }
        //创建类别名称
        protected override string BuildCateName(SysDataBaseManager sysManager, PdpBaseComponent pipeCom)
        {
            string strCateName = pipeCom.Name;
            CateInfo(pipeCom.EndType1, ref strCateName);
            CateInfo(pipeCom.Rating, ref strCateName);
            CateInfo(pipeCom.Tag, ref strCateName);
            strCateName = strCateName + "/" + QueryUnitDescription(pipeCom.FitType);
            // Unlike the base, the slashes are kept. For example, Name "GV", EndType1 "BW", Rating
            // "CL150" and Tag "T1" with a metric fit type give "GV/BW/CL150/T1/公制".
            strCateName = strCateName.Replace(" ", "");
            return strCateName;
        }
        // 创建类别描述
        protected override string BuildCateDesc(SysDataBaseManager sysManager, PdpBaseComponent pipeCom)
        {
            string strCateName = pipeCom.Name;

            if(pipeCom.EndType1!=null && pipeCom.EndType1!="")
            {
                strCateName=strCateName+";"+sysManager.GetDescription(pipeCom.EndType1);
            }
            if(pipeCom.Rating!=null && pipeCom.Rating!="")
            {
                strCateName=strCateName+";"+pipeCom.Rating;
            }
            strCateName=strCateName+";"+QueryUnitDescription(pipeCom.FitType);
            return strCateName;
        }


    }
    /// <summary>
    /// Gasket categories are keyed by Name_Standard, EndType1, Rating and StdSerial, without type
    /// or schedule.
    /// </summary>
    internal class PdpGaskProcessor:PdpPipeBaseProcessor
    {
        // 创建sql
        protected override string BuildQuerySQL()
        {
            return "from PdpGaskComponent";
        }
        //创建类别名称
        protected override string BuildCateName(SysDataBaseManager sysManager, PdpBaseComponent pipeCom)
        {
            string strCateName = pipeCom.Name + "_" + pipeCom.Standard;
            CateInfo(pipeCom.EndType1, ref strCateName);
            CateInfo(pipeCom.Rating, ref strCateName);
            CateInfo(pipeCom.StdSerial, ref strCateName);
            strCateName = strCateName + "/" + QueryUnitDescription(pipeCom.FitType);
            // Only spaces are removed; the slashes stay as separators.
            strCateName = strCateName.Replace(" ", "");
            return strCateName;
        }
        // 创建类别描述
        protected override string BuildCateDesc(SysDataBaseManager sysManager, PdpBaseComponent pipeCom)
        {
            string strCateName = pipeCom.Name;

            if(pipeCom.EndType1!=null && pipeCom.EndType1!="")
            {
                strCateName=strCateName+";"+sysManager.GetDescription(pipeCom.EndType1);
            }
            if(pipeCom.Rating!=null && pipeCom.Rating!="")
            {
                strCateName=strCateName+";"+pipeCom.Rating;
            }
            if(pipeCom.Standard!=null && pipeCom.Standard.Length >0)
            {
                strCateName=strCateName+";"+pipeCom.Standard;
            }
            strCateName=strCateName+";"+QueryUnitDescription(pipeCom.FitType);
            return strCateName;
        }
    }
    /// <summary>
    /// Nozzle naming matches the base except that Sch is left out and the slashes are kept.
    /// </summary>
    internal class PdpNozzleProcessor:PdpPipeBaseProcessor
    {
        // 创建sql
        protected override string BuildQuerySQL()
        {
            return "from PdpNozzleComponent";
        }
        //创建类别名称
        protected override string BuildCateName(SysDataBaseManager sysManager, PdpBaseComponent pipeCom)
        {
            string strCateName = pipeCom.Name + "_" + pipeCom.Standard;
            CateInfo(pipeCom.strType, ref strCateName);
            CateInfo(pipeCom.EndType1, ref strCateName);
            CateInfo(pipeCom.Rating, ref strCateName);
            CateInfo(pipeCom.StdSerial, ref strCateName);
            strCateName = strCateName + "/" + QueryUnitDescription(pipeCom.FitType);
            strCateName = strCateName.Replace(" ", "");
            return strCateName;
        }
        // 创建类别描述
        protected override string BuildCateDesc(SysDataBaseManager sysManager, PdpBaseComponent pipeCom)
        {
            // Same field order as the base description: name, described type, described end type,
            // rating, standard, unit.
            string strCateName = pipeCom.Name;
            if(pipeCom.strType!=null && pipeCom.strType!="")
            {
                strCateName=strCateName+";"+sysManager.GetDescription(pipeCom.strType);
            }
            if(pipeCom.EndType1!=null && pipeCom.EndType1!="")
            {
                strCateName=strCateName+";"+sysManager.GetDescription(pipeCom.EndType1);
            }
            if(pipeCom.Rating!=null && pipeCom.Rating!="")
            {
                strCateName=strCateName+";"+pipeCom.Rating;
            }
            if(pipeCom.Standard!=null && pipeCom.Standard.Length >0)
            {
                strCateName=strCateName+";"+pipeCom.Standard;
            }
            strCateName=strCateName+";"+QueryUnitDescription(pipeCom.FitType);
            return strCateName;
        }


    }
}
