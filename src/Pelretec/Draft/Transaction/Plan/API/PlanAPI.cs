/*
 * Wraps a native drafting library, called through P/Invoke, and the AutoCAD database facade to
 * build profile drawings and then work with the entities they produce. The first access to
 * Instance configures the native side; after that, apiCreateProfile builds profiles and
 * GetProfileEntitys reads the resulting entities back. GetProfileEntitys groups the entities into
 * PlanObject records keyed by model node, and stores their ids as the current entity set. That set
 * and that map are instance state shared with later calls: apiObtainArea and apiTransformBy work
 * on the set, and SetToLayer looks up the map, so a profile must be read before those calls.
 * PlanStatus swaps the object data application name, and the named-dictionary helpers store
 * handwork XML in the drawing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.IO;

using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using PelretecGraphics = Pelretec.Graphics;
using PCI = Pelretec.Graphics.CADExtensions;
using PCGD = Pelretec.Graphics.CadFacade.DatabaseServices;
using PCGIDS = Pelretec.Graphics.Interface.DatabaseServices;
using PFN = Pelretec.FrameWork;
using PU = Pelretec;
using PTT = Pelretec.Draft.Transaction;
using ACD = Autodesk.AutoCAD.DatabaseServices;

namespace Pelretec.Draft.Transaction.Plan.API
{
    /// <summary>
    /// Excute plan api.
    /// </summary>
    class PlanAPI : IPlanAPI
    {
        /// <summary>
        /// Private so that instances can only come from the Instance property.
        /// </summary>
        private PlanAPI()
        {

        }

        #region Singleton

        /// <summary>
        /// Singleton.
        /// </summary>
        public static PlanAPI Instance
        {
            get
            {
                // The native setup runs before the instance is assigned. If any of those native
                // calls throws, m_planAPI stays null and the next access repeats the whole setup.
                if (m_planAPI == null)
                {
                    // GetDirectoryName returns the folder with no trailing separator, which is why
                    // the file name is appended with a leading backslash.
                    string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
                    path += "\\AsdkHlrApi.dbx";
                    planSetHlrAPIPath(path);

                    // Gives the native side both application names: the current model name and the
                    // same "PELRETEC_Draft" name that PlanStatus switches to.
                    planSetXDataAppName(PCI.DatabaseServices.PELRETECObjectData.ApplicationName, "PELRETEC_Draft");

                    // SetToLayer reads this same layer name and never moves entities that sit on
                    // it.
                    planSetHiddenLineLayerInfo(HIDDENLINELAYERNAME, "Used For Pelretec Hidden Lines.");

                    // Assigned only after all three native setters have returned.
                    m_planAPI = new PlanAPI();
                }

                return m_planAPI;
            }
        }

        #endregion Singleton

        #region Draw Command of Plan

        /// <summary>
        /// Registry PELRETEC_DRAFT xdata.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(APIFILENAME, EntryPoint="planRegisterDraftXDataApp", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static private void planRegisterDraftXDataApp();

        /// <summary>
        /// Write Message TO AutoCAD Editor.
        /// </summary>
        public void apiWriteMessage(string strMessage)
        {
            // The editor is fetched on each call, so the message goes to whichever document is
            // current at that moment.
            PelretecGraphics.EditorInput.IEditor editor = PFN.Application.DocumentManager.CurrentDocument.Editor;

            editor.WriteMessage( strMessage );
        }

        /// <summary>
        /// Set view direction to cad.
        /// </summary>
        /// <param name="viewDirection">View Direction</param>
        public void apiSetViewDirection( GeDirection3d viewDirection, double dbViewDistance )
        {
            // The direction is split into X, Y and Z for the native call, and the view distance is
            // passed through unchanged.
            planSetViewDirection( viewDirection.X, viewDirection.Y, viewDirection.Z, dbViewDistance );
        }

        [System.Runtime.InteropServices.DllImport(APIFILENAME, EntryPoint = "planSetViewDirection", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static private void planSetViewDirection(double x, double y, double z, double dbViewDistance);

        /// <summary>
        /// ZOOM TO ALL.
        /// </summary>
        public void apiZoomExtents()
        {
            planZoomExtents();
        }

        [System.Runtime.InteropServices.DllImport(APIFILENAME, EntryPoint = "planZoomExtents", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static private void planZoomExtents();


        /// <summary>
        /// Plan Status
        /// </summary>
        public bool PlanStatus
        {
            get
            {
                // The static saved name doubles as the on flag: any non-empty saved name means
                // draft mode is on, for every caller, because the field is static.
                return ( ms_strDefaultAppName != String.Empty );
            }
            set
            {
                // Setting true twice, or false twice, does nothing. This keeps the saved model
                // name from being overwritten with "PELRETEC_Draft".
                if ( value && ms_strDefaultAppName == String.Empty )
                {
                    // The draft application is registered on the native side before
                    // ApplicationName is switched to the draft name.
                    planRegisterDraftXDataApp();

                    // The model name is saved before the switch. For example, if ApplicationName
                    // is "M", turning on saves "M" and sets "PELRETEC_Draft"; turning off sets "M"
                    // again and clears the saved name.
                    ms_strDefaultAppName = PCI.DatabaseServices.PELRETECObjectData.ApplicationName;
                    PCI.DatabaseServices.PELRETECObjectData.ApplicationName = "PELRETEC_Draft";
                }
                else
                {
                    if ( !value && ms_strDefaultAppName != String.Empty )
                    {
                        // Restores the name that was saved when draft mode was turned on, then
                        // clears the saved copy so the flag reads off.
                        PCI.DatabaseServices.PELRETECObjectData.ApplicationName = ms_strDefaultAppName;
                        ms_strDefaultAppName = String.Empty;
                    }
                }
            }
        }

        public PCGIDS.LineWeight SingleLineWeight
        {
            set
            {
                // The property has no getter. The value is only forwarded to the PlanTubeService
                // singleton.
                PlanTubeService.Instance.SingleLineWeight = value;
            }
        }

        public void apiAddSplicePlan(GeDirection3d planeDirection, GePoint3d ptPos)
        {
            // The six doubles are passed in the order the native signature expects: the plane
            // normal first, then the point.
            planAddSplicePlan(planeDirection.X, planeDirection.Y, planeDirection.Z, ptPos.X, ptPos.Y, ptPos.Z);
        }

        [System.Runtime.InteropServices.DllImport(APIFILENAME, EntryPoint = "planAddSplicePlan", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static private void planAddSplicePlan(double dbDirX, double dbDirY, double dbDirZ, double pt3dX, double pt3dY, double pt3dZ);
        #endregion Draw Command of Plan

        #region View Setting

        #endregion View Setting

        #region Draw Command of Draft

        /// <summary>
        /// Create a profile.
        /// </summary>
        /// <param name="bCreateHideLine">Flag to create hiddenline or not.</param>
        public void apiCreateProfile(bool bCreateHideLine)
        {
            // Both collections are emptied so that a later read cannot mix entity ids from an
            // earlier profile with the new one.
            m_mapNodeToPlanObject.Clear();
                      
            m_listCurrentEntitySet.Clear();

            planProfileCreate(true);

            // Counts the profiles built since the last GetProfileEntitys, which resets this
            // counter to zero.
            ++m_nProfileCount;
        }

        [System.Runtime.InteropServices.DllImport(APIFILENAME, EntryPoint = "planProfileCreate", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static private void planProfileCreate(bool bCreateHideLine);

        #endregion DrawCommand

        #region Read Obj Command

        /// <summary>
        /// Get the profile entitys.
        /// </summary>
        public void GetProfileEntitys( List<long> listExclude, out Dictionary<object, PlanObject> mapNodeToPlanObject )
        {
            // Native profile info is rebuilt only when two or more profiles were created or the
            // map still holds entries. With exactly one profile and an empty map, the info left by
            // planProfileCreate is read directly.
            if ( m_nProfileCount > 1 || m_mapNodeToPlanObject.Count > 0 )
            {//Obtain the entitys from all profiles.
                planCreateProfileInfo(); 
            }

            // ReadProfileNew refills m_mapNodeToPlanObject and m_listCurrentEntitySet from the
            // native entity info.
            ReadProfileNew( listExclude );

            // The caller receives a new dictionary, so adding or removing keys does not touch the
            // internal map. The PlanObject values are still the same objects held internally.
            mapNodeToPlanObject = new Dictionary<object, PlanObject>( m_mapNodeToPlanObject );
            // Resetting here means the next apiCreateProfile starts a new count from one.
            m_nProfileCount = 0;
        }

        /// <summary>
        /// Create profile info.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(APIFILENAME, EntryPoint="planCreateProfileInfo", CallingConvention=System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static private void planCreateProfileInfo();

        [System.Runtime.InteropServices.DllImport(APIFILENAME, EntryPoint = "planGetProfileEntityInfoCount", CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static private int planGetProfileEntityInfoCount();

        /// <summary>
        /// With CharSet.Unicode, the StringBuilder is marshalled as a writable wide-character
        /// buffer that the native side fills with the entity's full name.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(APIFILENAME, EntryPoint = "planGetProfileEntityInfo", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static private void planGetProfileEntityInfo(int nIndex, ref long oldId, StringBuilder xData, ref bool bHide, ref bool bSlienced);
  
        /// <summary>
        /// Read profile.
        /// </summary>
        private void ReadProfile( List<int> listExclude )
        {
            // Builds the same node-to-PlanObject map as ReadProfileNew, but by walking model space
            // directly and reading each entity's object data.
            try
            {
                m_listCurrentEntitySet.Clear();
                m_mapNodeToPlanObject.Clear();

                // Keys are compared against entity OldId values. The list comes back empty, so
                // bIsSlienced is false for every entity here.
                SortedList<int, object> highPriorityEntityIds = GetSliencedEntitys();

                PCGD.CfBlockTableRecord.Enumerator entityEnum = PCGD.CfDatabase.CurrentDatabase.ModelSpace.GetEnumerator();
                while ( entityEnum.MoveNext() )
                {
                    PCGD.CfEntity entity = entityEnum.Current;

                    if ( entity != null )
                    {
                        // Excluded entities are disposed and skipped. A null listExclude excludes
                        // nothing.
                        if ( listExclude != null && listExclude.Contains( entity.Id.OldId ) )
                        {
                            entity.Dispose();
                            continue;
                        }

                        //Read XDATA.
                        string fullName = ReadXDataForModelObject( entity );
                        // An entity whose object-data name does not resolve to a node is disposed
                        // and left out of both collections.
                        PFN.NodeObject node = PelretecGraphics.GraphicSpace.GetElementByFullName( fullName );
                        if ( node == null )
                        {
                            entity.Dispose();
                            continue;
                        }

                        // The test is "> 0", so the marker counts only when it appears after the
                        // first character of the name.
                        bool bTubeCenterLine = fullName.ToUpper().IndexOf("\u0007TUBE") > 0;

                        // An entity of a BRANCH-type node that is not a tube center line is erased
                        // from the drawing rather than recorded.
                        if ( node.Type == BRANCH && !bTubeCenterLine )
                        {//Ignor branch's curve element.
                            entity.IsErased = true;
                            continue;
                        }

                        // Entities of WELD-type nodes are never treated as tube center lines.
                        if ( node.Type == WELD )
                        {//Ignore weld's .
                            bTubeCenterLine = false;
                        }

                        bool bIsSlienced = highPriorityEntityIds.ContainsKey( entity.Id.OldId );

                        PlanObject planObj = null;
                        // Several entities can belong to one node. The first creates the record;
                        // later ones only merge their flags into it.
                        m_mapNodeToPlanObject.TryGetValue( node, out planObj );
                        if ( planObj == null )
                        {
                            planObj = new PlanObject();
                            // A new record starts visible unless its first entity is a center
                            // line. The node silenced flag comes only from non-center-line
                            // entities, and the tube silenced flag comes only from center lines.
                            planObj.NodeVisible = !bTubeCenterLine;

                            planObj.NodeSlienced = bTubeCenterLine ? false : bIsSlienced;
                            planObj.TubeSlienced = !bTubeCenterLine ? false : bIsSlienced;

                            m_mapNodeToPlanObject[node] = planObj;
                        }
                        else
                        {
                            // Each flag can only go from false to true. For example, a node whose
                            // first entity is a center line starts with NodeVisible false, and its
                            // next body entity turns it true.
                            if ( !planObj.NodeVisible )
                            {
                                planObj.NodeVisible = !bTubeCenterLine;
                            }

                            if ( !planObj.NodeSlienced )
                            {
                                planObj.NodeSlienced = bTubeCenterLine ? false : bIsSlienced;
                            }

                            if ( !planObj.TubeSlienced )
                            {
                                planObj.TubeSlienced = !bTubeCenterLine ? false : bIsSlienced;
                            }
                        }

                        planObj.PelretecNode = node;
                        // Every accepted entity id goes both into its node's record and into the
                        // current entity set used by apiObtainArea and apiTransformBy.
                        planObj.DraftEntitys.Add(entity.Id.OldId);

                        m_listCurrentEntitySet.Add(entity.Id.OldId);
                    }
                }
            }
            catch ( System.Exception ex )
            {
                // The error is reported and the map keeps whatever entities were read before the
                // failure.
                PU.ErrorManager.Error( ex );
            }
        }

        /// <summary>
        /// Fills the map and the current entity set from the entity info held by the native side,
        /// applying the same grouping and flag rules as ReadProfile.
        /// </summary>
        private void ReadProfileNew( List<long> listExclude )
        {
            try
            {
                long oldId = 0;
                StringBuilder data = new StringBuilder( 2049 );
                bool hide = false;
                bool silenced = false;

                m_listCurrentEntitySet.Clear();
                m_mapNodeToPlanObject.Clear();

                // The count covers the info made by the latest planProfileCreate or
                // planCreateProfileInfo call.
                int infoCount = planGetProfileEntityInfoCount();
                for ( int i = 0; i < infoCount; i++ )
                {
                    // The same StringBuilder and ref locals are reused for every index, so each
                    // call must overwrite all of them. The call takes no length, so the capacity
                    // is the buffer it writes into: 2049 holds the longest string the host keeps
                    // in extended data.
                    planGetProfileEntityInfo( i, ref oldId, data, ref hide, ref silenced );

                    // Here listExclude must not be null. A null list throws, the catch below
                    // reports it, and the map stays empty.
                    if ( listExclude.Contains( oldId ) )
                    {
                        continue;
                    }

                    // The buffer holds the full name written by the native side, and that name is
                    // used to look up the node.
                    string fullName = data.ToString();
                    PFN.NodeObject node = PelretecGraphics.GraphicSpace.GetElementByFullName(fullName);
                    if ( node == null )
                    {
                        continue;
                    }

                    // The WELD exclusion is folded into the test. For example, a name holding the
                    // tube marker after index 0 counts as a center line unless its node type is
                    // WELD.
                    bool bTubeCenterLine = fullName.ToUpper().LastIndexOf("\u0007TUBE") > 0 && node.Type != WELD;

                    if ( node.Type == BRANCH && !bTubeCenterLine )
                    {
                        // The raw id is wrapped as an IntPtr-based object id so that the entity
                        // can be erased through the facade.
                        PCGIDS.IObjectId id = new ArxObjectId( (IntPtr)oldId );
                        PCGD.CfEntity entity = new PCGD.CfEntity(id);
                        entity.IsErased = true;

                        continue;
                    }

                    PlanObject planObj = null;
                    m_mapNodeToPlanObject.TryGetValue( node, out planObj );
                    if ( planObj == null )
                    {
                        planObj = new PlanObject();
                        planObj.PelretecNode = node;
                        planObj.NodeVisible = !bTubeCenterLine;
                        planObj.NodeSlienced = bTubeCenterLine ? false : silenced;
                        planObj.TubeSlienced = !bTubeCenterLine ? false : silenced;

                        // Add cannot hit a duplicate key here, because TryGetValue has just shown
                        // the node is absent.
                        m_mapNodeToPlanObject.Add( node, planObj );
                    }
                    else
                    {
                        // As in ReadProfile, the visible and silenced flags only ever change from
                        // false to true.
                        if ( !planObj.NodeVisible )
                        {
                            planObj.NodeVisible = !bTubeCenterLine;
                        }

                        if ( !planObj.NodeSlienced )
                        {
                            planObj.NodeSlienced = bTubeCenterLine ? false : silenced;
                        }

                        if ( !planObj.TubeSlienced )
                        {
                            planObj.TubeSlienced = !bTubeCenterLine ? false : silenced;
                        }
                    }

                    // The id is recorded in both places, matching ReadProfile.
                    planObj.DraftEntitys.Add( oldId );
                    m_listCurrentEntitySet.Add( oldId );
                }
            }
            catch ( System.Exception ex )
            {
                // Errors are reported, and the entries read so far stay in the map.
                PU.ErrorManager.Error( ex );
            }
        }


        /// <summary>
        /// Gets the silenced entities.
        /// </summary>
        /// <returns>Silenced enities.</returns>
        private SortedList<int, object> GetSliencedEntitys()
        {
            // Returns a new, empty list on each call.
            SortedList<int, object> highPriorityEntityIds = new SortedList<int,object>();

            return highPriorityEntityIds;
        }

		/// <summary>
		/// Obtain the plan objects data.
        /// 收集从AutoCAD中读取到的方案出图对象中相关的平面对象的详细信息,包括:是否为管子中心线，对象是否有隐藏线，是否隐藏， 是否有加工精度，以及三维对象id.
		/// </summary>
        public Dictionary<object, PlanObject> MapNodeToPlanObject
        {
			get
			{
                // Returns the live internal map rather than a copy. The next profile read clears
                // and refills it.
                return m_mapNodeToPlanObject;
			}
		}

        #endregion

        #region CAPI Function Call

        /// <summary>
        /// Obtain area of the current draft entity set.
        /// </summary>
        /// <param name="minX">Min x.</param>
        /// <param name="minY">Min y.</param>
        /// <param name="minZ">Min z.</param>
        /// <param name="maxX">Max x.</param>
        /// <param name="maxY">Max y.</param>
        /// <param name="maxZ">Max z.</param>
        public bool apiObtainArea( ref double minX, ref double minY, ref double minZ,
            ref double maxX, ref double maxY, ref double maxZ)
        {
            // With no current entities the method returns false and leaves all six outputs
            // unchanged.
            if (m_listCurrentEntitySet == null || m_listCurrentEntitySet.Count == 0)
            {
                return false;
            }

            // The seeds make the first entity's extents replace all six values. For example,
            // extents (0,0,0)-(1,2,0) and (-1,1,0)-(3,1,5) give min (-1,0,0) and max (3,2,5).
            minX = minY = minZ = double.MaxValue;
            maxX = maxY = maxZ = double.MinValue;
            bool bRet = true;
            try
            {
                foreach (long oldId in m_listCurrentEntitySet)
                {
                    PCGIDS.IObjectId id = new ArxObjectId(oldId);
                    PCGD.CfEntity theEntity = new PCGD.CfEntity(id);

                    // Each entity's geometric extents are read through a new facade wrapper built
                    // from its stored id.
                    GeExtents3d extents = theEntity.GeomExtents;
                    GePoint3d minPoint = extents.MinPoint;
                    GePoint3d maxPoint = extents.MaxPoint;

                    if (minPoint.X < minX)
                    {
                        minX = minPoint.X;
                    }
                    if (minPoint.Y < minY)
                    {
                        minY = minPoint.Y;
                    }

                    if (minPoint.Z < minZ)
                    {
                        minZ = minPoint.Z;
                    }

                    if (maxPoint.X > maxX)
                    {
                        maxX = maxPoint.X;
                    }
                    if (maxPoint.Y > maxY)
                    {
                        maxY = maxPoint.Y;
                    }

                    if (maxPoint.Z > maxZ)
                    {
                        maxZ = maxPoint.Z;
                    }
                }
            }
            catch (System.Exception ex)
            {
                PU.ErrorManager.Error(ex);
                // On failure the outputs may already hold partial bounds from the entities
                // processed before the error, but the method returns false.
                bRet = false;
            }

            return bRet;
        }

        /// <summary>
        /// Set current entity set.
        /// </summary>
        /// <param name="listEntitySet">Entity set.</param>
        public void apiSetCurrentEntitys( List<long> listEntitySet )
        {
            // Replaces the whole set. A null list throws from AddRange after the set has already
            // been cleared.
            m_listCurrentEntitySet.Clear();
            m_listCurrentEntitySet.AddRange( listEntitySet );
        }

        /// <summary>
        /// Apply transformation to current entitys.
        /// </summary>
        /// <param name="trans">Transformation</param>
        public void apiTransformBy( GeTransformation3d trans )
        {
            // An empty set leaves the drawing untouched.
            if ( m_listCurrentEntitySet.Count == 0 )
            {
                return;
            }

            try
            {
                foreach (long oldId in m_listCurrentEntitySet)
                {
                    PCGIDS.IObjectId id = new ArxObjectId(oldId);
                    PCGD.CfEntity entity = new PCGD.CfEntity(id);
                    // Each entity is transformed in place. If one throws, the loop stops and the
                    // entities before it stay transformed.
                    entity.Transform(trans);
                }
            }
            catch( System.Exception ex )
            {
                PU.ErrorManager.Error(ex);
            }
        }

        #endregion CAPI Function Call

        #region UPDIC

        /// <summary>
        /// Create tube center line.
        /// </summary>
        /// <param name="tubeData">Pretreated tube data.</param>
        public void CreateTubeCenterLine( PlanObject planObj, TubeData tubeData )
        {
            // The tube data is pretreated first; the visible segments of the created center line
            // are then stored on the PlanObject.
            tubeData.Pretreatment();
            
            planObj.TubeVisibleSegments = PlanTubeService.Instance.CreateCenterLine( tubeData );
        }

        /// <summary>
        /// Create symbol.
        /// </summary>
        /// <param name="pipeComponent">Pipe component.</param>
        public void CreateSymbol( object pipeComponent, 
            List<List<GePoint3d>> externLines, bool bIsDoubleLine, PelretecGraphics.GeometricModel.Color color )
        {
            // Forwards all arguments unchanged to PlanTubeService.
            PlanTubeService.Instance.CreateSymbol( pipeComponent, 
                externLines, bIsDoubleLine, color);
        }

        #endregion UPDIC

        /// <summary>
        /// Set object to layer.
        /// </summary>
        /// <param name="obj">Dotnet Object</param>
        /// <param name="strLayerName">New layer name</param>
		/// <param name="bByType">把管汇对象的管段曲线放入Pipes中，把管汇对象的焊接线放入到Welds中</param>
        public void SetToLayer( object obj, string strLayerName, bool bByType)
        {
            // Only the draft entities recorded for obj in the current map are moved. An object
            // that is not in the map changes nothing.
            try
            {
                PlanObject planObj = null;
                m_mapNodeToPlanObject.TryGetValue(obj, out planObj);
                if (planObj == null)
                {
                    return;
                }

                PCGD.CfLayerTable layerTable = PCGD.CfDatabase.CurrentDatabase.LayerTable;

                // Entities already on the hidden-line layer are compared against this layer's id
                // and left where they are.
                PCGIDS.IObjectId hiddenLayerId = layerTable[HIDDENLINELAYERNAME];

                PCGIDS.IObjectId newLayerId = null;
                // The target layer is created when it does not exist yet, otherwise its existing
                // id is used.
                if (!layerTable.Has(strLayerName))
                {
                    PCGD.CfLayerTableRecord layerTableRecord = new PCGD.CfLayerTableRecord();
                    layerTableRecord.Name = strLayerName;
                    newLayerId = layerTable.Add(layerTableRecord);
                }
                else
                {
                    newLayerId = layerTable[strLayerName];
                }

                foreach (long oldId in planObj.DraftEntitys)
                {
                    PCGIDS.IObjectId id = new ArxObjectId(oldId);
                    PCGD.CfEntity entity = new PCGD.CfEntity(id);

                    if (entity.LayerId.OldId != hiddenLayerId.OldId)
                    {
                        if (bByType)
                        {
                            // In by-type mode the entity's own object data decides the layer. The
                            // weld marker is tested first, so a name holding both markers goes to
                            // "Welds"; an entity with neither marker falls through to the
                            // requested layer.
                            string strXData = ReadXDataForModelObject(entity);//读此图元的XDATA

                            if (strXData != null)
                            {
                                strXData = strXData.ToUpper();

                                if (strXData.IndexOf("\u0007WELD") > 0)
                                {
                                    entity.LayerId = layerTable["Welds"];
                                    continue;
                                }
                                else if (strXData.IndexOf("\u0007TUBE") > 0)
                                {
                                    entity.LayerId = layerTable["Pipes"];
                                    continue;
                                }
                            }
                        }

                        // Reached when bByType is off or neither marker matched.
                        entity.LayerId = newLayerId;
                    }
                }
            }
            catch (System.Exception ex)
            {
                PU.ErrorManager.Error(ex);
            }
        }

        public void SetHandworkInformation(string strXML)
        {
            // The XML is stored under a fixed dictionary name and key in the current drawing's
            // named objects dictionary.
            nodSetNamedDictionaryRecord(PCGD.CfDatabase.CurrentDatabase, mc_strPlanDictionaryName, mc_strPlanHandwrokRecordKey, strXML);
        }

        public string GetHandworkInformation()
        {
            // Returns null when the plan dictionary does not exist. When the dictionary exists but
            // the record is missing, nodGetNamedDictionaryRecord returns an empty string instead.
            if (!PCGD.CfDatabase.CurrentDatabase.NamedObjectsDictionary.Contains(mc_strPlanDictionaryName))
            {
                return null;
            }

            return nodGetNamedDictionaryRecord(PCGD.CfDatabase.CurrentDatabase, mc_strPlanDictionaryName, mc_strPlanHandwrokRecordKey);
        }

        #region Named Dictionary

        /// <summary>
        /// Set handwork info to a datadictionary.
        /// </summary>
        public static void nodSetNamedDictionaryRecord( PCGD.CfDatabase theDatabase, string strDicName, string strKey, string strValue)
        {
            // Null arguments throw before the try block, so they reach the caller instead of
            // ErrorManager.
            if (strDicName == null || strKey == null || strValue == null)
            {
                throw new System.ArgumentNullException();
            }

            try
            {
                PCGD.CfDBDictionary rootDict = theDatabase.NamedObjectsDictionary;

                //Dictionary
                PCGD.CfDBDictionary ourDict = null;
                PCGIDS.IObjectId id = null;

                // The plan dictionary is fetched if present, otherwise created and added to the
                // root dictionary.
                if (rootDict.Contains(strDicName))
                {//如果找到，得到这个Dictionary
                    id = rootDict.GetAt(strDicName);
                    ourDict = new PCGD.CfDBDictionary(id);
                }
                else
                {//如果没有找到，新建一个Dictionary
                    ourDict = new PCGD.CfDBDictionary();
                    rootDict.SetAt(strDicName, ourDict);
                }

                //Record.
                PCGD.CfXRecord xrec = null;
                // An existing record has its data replaced with a single typed value. A new record
                // gets the same one-entry list and is then added under the key.
                if (ourDict.Contains(strKey))
                {
                    id = ourDict.GetAt(strKey);
                    xrec = new PCGD.CfXRecord(id);
                    //初始化Value.
                    xrec.Data = new PCGIDS.TypedValueList(1, strValue);                                       
                }
                else
                {
                    //如果没有找到，新建一个record，存储xml.
                    xrec = new PCGD.CfXRecord();
                    //初始化Value.
                    xrec.Data = new PCGIDS.TypedValueList(1, strValue);              
                    ourDict.SetAt(strKey, xrec);
                }
            }
            catch (System.Exception ex)
            {
                // Errors are reported and not rethrown, so the caller is not told the write
                // failed.
                PU.ErrorManager.Error(ex);
            }
        }

        /// <summary>
        /// Get handwork info from a datadictionary.
        /// </summary>
        /// <returns></returns>
       public static string nodGetNamedDictionaryRecord(PCGD.CfDatabase theDatabase, string strDicName, string strKey)
        {
            if (strDicName == null || strKey == null)
            {
                throw new System.ArgumentNullException();
            }

            // The empty string is also what the caller gets when the dictionary, the record or its
            // data is missing, or when reading fails.
            string strXML = string.Empty;

            try
            {
                PCGD.CfDBDictionary rootDict = theDatabase.NamedObjectsDictionary;
                if (rootDict.Contains(strDicName))
                {//如果找到
                    PCGIDS.IObjectId id = rootDict.GetAt(strDicName);
                    PCGD.CfDBDictionary ourDict = new PCGD.CfDBDictionary(id);

                    if (ourDict.Contains(strKey))
                    {
                        id = ourDict.GetAt(strKey);
                        PCGD.CfXRecord xrec = new PCGD.CfXRecord(id);
                        PCGIDS.TypedValueList defineList = xrec.Data;

                        // Only the first typed value is read, and it is cast to string.
                        if ((defineList != null) && (defineList.Count > 0))
                        {
                            // the first data element is important
                            strXML = (string)defineList[0].Value;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                PU.ErrorManager.Error(ex);
            }

            return strXML;
        }

        #endregion Named Dictionary

        /// <summary>
        /// Post entity to autocad database.
        /// </summary>
        /// <param name="entity">Entity.</param>
        /// <returns>Entityd id.</returns>
        public static ACD.ObjectId PostToDatabase(ACD.Entity entity)
        {
            // The AutoCAD entity is wrapped as an ArxEntity and then as a CfEntity before being
            // added to model space. The returned facade id is cast back through ArxObjectId to an
            // AutoCAD ObjectId.
            return (ACD.ObjectId)(ArxObjectId)PCGD.CfDatabase.CurrentDatabase.ModelSpace.AddEntity(
                PCGD.CfEntity.ConvertFrom(ArxEntity.ConvertFrom(entity)));
        }

        #region UPDIC
        /// <summary>
        /// These three native setters are called only from the Instance getter, during one-time
        /// setup.
        /// </summary>
        [System.Runtime.InteropServices.DllImport(APIFILENAME, EntryPoint = "planSetHlrAPIPath", CharSet=System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static private void planSetHlrAPIPath( string strHlrAPIPath );

        [System.Runtime.InteropServices.DllImport(APIFILENAME, EntryPoint = "planSetXDataAppName", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static private void planSetXDataAppName(string strModel, string strDraft);

        [System.Runtime.InteropServices.DllImport(APIFILENAME, EntryPoint = "planSetHiddenLineLayerInfo", CharSet = System.Runtime.InteropServices.CharSet.Unicode, CallingConvention = System.Runtime.InteropServices.CallingConvention.StdCall)]
        extern static private void planSetHiddenLineLayerInfo(string strName, string strDescription);
        #endregion
        #region private Field
        /// <summary>
        /// Every DllImport in the class loads this library. The attributes need a compile-time
        /// constant, which is why it is a const.
        /// </summary>
        private const string APIFILENAME = "DraftProfileDll.dll";
        /// <summary>
        /// Sent to the native side at setup, and also used by SetToLayer to skip entities already
        /// on this layer.
        /// </summary>
        private const string HIDDENLINELAYERNAME = "HIDDEN_LINE";
        private const string mc_strPlanDictionaryName = "Pelretec_Plan";
        private const string mc_strPlanHandwrokRecordKey = "Plan_Handwork_Xml";
        /// <summary>
        /// Compared against node.Type when deciding whether to erase an entity.
        /// </summary>
        private const string BRANCH = "BRAN";
        /// <summary>
        /// Compared against node.Type to keep weld entities from counting as tube center lines.
        /// </summary>
        private const string WELD = "WELD";

        /// <summary>
        /// Assigned only by Instance, after the native setup has finished.
        /// </summary>
        private static PlanAPI m_planAPI = null;

        /// <summary>
        /// Holds the model application name while draft mode is on; an empty value means off.
        /// </summary>
        private static string ms_strDefaultAppName = string.Empty;
        /// <summary>
        /// Set to zero by GetProfileEntitys and incremented by apiCreateProfile.
        /// </summary>
        private int m_nProfileCount;

        /// <summary>
        /// Entity ids used by apiObtainArea and apiTransformBy. Refilled by each profile read or
        /// replaced by apiSetCurrentEntitys.
        /// </summary>
        private List<long> m_listCurrentEntitySet = new List<long>();
        /// <summary>
        /// Keys are the node objects resolved from entity full names, so each node has at most one
        /// PlanObject.
        /// </summary>
        private Dictionary<object, PlanObject> m_mapNodeToPlanObject = new Dictionary<object, PlanObject>();
        #endregion private Field

        internal static void WriteXData( PCGD.CfDBObject obj, string strXData )
        {
            // The string is written to the object as the IdDesc of its object data.
            PCI.DatabaseServices.PELRETECObjectData data = new PCI.DatabaseServices.PELRETECObjectData();
            data.IdDesc = strXData;
            data.WriteTo( obj );
        }

        internal static string ReadXDataForModelObject( PCGD.CfDBObject obj )
        {
            PCI.DatabaseServices.PELRETECObjectData data = new PCI.DatabaseServices.PELRETECObjectData();
            // Returns null when the object carries no readable object data, otherwise the stored
            // IdDesc.
            if ( data.ReadFrom( obj ) )
            {
                return data.IdDesc;
            }

            return null;
        }

    }
}
