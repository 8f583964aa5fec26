using System;
using System.Collections.Generic;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Implementation of the IEntityList.
	/// </summary>
	public class CfEntityList : List<CfEntity>, IEntityList, IDrawableTraits
	{
		#region IEntityList Members

		/// <summary>
		/// Gets the list of Block Ids of the Block Table Records (blocks) that contain the Entities in the list.
		/// </summary>
		public IList<IObjectId> BlockIdList
		{
			// Every ...List getter builds a new list on every call, with one entry per entity in
			// list order, so index i always belongs to this[i]. Changing the returned list does
			// not touch the entities; assign it back through the setter where one exists.
			get
			{
				List<IObjectId> blockIdList = new List<IObjectId>();
				foreach (CfEntity ent in this)
				{
					blockIdList.Add(ent.BlockId);
				}

				return blockIdList;
			}
		}

		/// <summary>
		/// Gets the list of color index of the Entities in the list.
		/// </summary>
		public IList<int> ColorIndexList
		{
			get
			{
				List<int> colorIndexList = new List<int>();
				foreach (CfEntity ent in this)
				{
					colorIndexList.Add(ent.ColorIndex);
				}

				return colorIndexList;
			}

			set
			{
				// Values are applied pairwise, up to the shorter length. With 4 entities and 2
				// indexes, entities 0 and 1 are recoloured and entities 2 and 3 keep their colour.
				// Extra values are ignored. A length mismatch does not throw.
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].ColorIndex = value[i];
				}
			}
		}

		/// <summary>
		/// Gets the transformation of the Entities in the list to encompass multiple blockReferences.
		/// </summary>
		/// <remarks>
		/// Compound transform is the product all all transforms of of the chain of blockReferences from the block
		/// containing this entity all the way to the lowest level blockReference to the currently active modelspace.
		/// </remarks>
		public IList<GeTransformation3d> CompoundObjectTransformList
		{
			get
			{
				List<GeTransformation3d> transformList = new List<GeTransformation3d>();
				foreach (CfEntity ent in this)
				{
					transformList.Add(ent.CompoundObjectTransform);
				}

				return transformList;
			}
		}

		/// <summary>
		/// Gets the list of Entity's coordinate system as a set of vectors.
		/// </summary>
		public IList<GeGeneralCoordinateSystem3d> EcsList
		{
			get
			{
				List<GeGeneralCoordinateSystem3d> ecsList = new List<GeGeneralCoordinateSystem3d>();
				foreach (CfEntity ent in this)
				{
					ecsList.Add(ent.Ecs);
				}

				return ecsList;
			}
		}

		/// <summary>
		/// Gest the list of the Entities' Extents (range in 3d) based upong the entity's geometry
		/// </summary>
		public IList<GeExtents3d> GeomExtentsList
		{
			get
			{
				List<GeExtents3d> extentsList = new List<GeExtents3d>();
				foreach (CfEntity ent in this)
				{
					extentsList.Add(ent.GeomExtents);
				}

				return extentsList;
			}
		}

		public IList<double> TransparencyList
		{
			get
			{
				List<double> transList = new List<double>();
				foreach (CfEntity ent in this)
				{
					transList.Add(ent.Transparency);
				}

				return transList;
			}

			set
			{
				// Same pairwise rule: only the first min(value.Count, Count) entities change.
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].Transparency = value[i];
				}
			}
		}

		/// <summary>
		/// Gets the list of the Entities' visibility
		/// </summary>
		public IList<bool> VisibleList
		{
			get
			{
				List<bool> visList = new List<bool>();
				foreach (CfEntity ent in this)
				{
					visList.Add(ent.Visible);
				}

				return visList;
			}

			set
			{
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].Visible = value[i];
				}
			}
		}

		/// <summary>
		/// Gets the list of the boolean indicator of whether each of the entities' geometry are always planar.
		/// </summary>
		public IList<bool> IsPlanarList
		{
			get
			{
				List<bool> isPlanarList = new List<bool>();
				foreach (CfEntity ent in this)
				{
					isPlanarList.Add(ent.IsPlanar);
				}

				return isPlanarList;
			}
		}

		/// <summary>
		/// Gets the list of the planes of each entity if the entity's geometry are always planar.
		/// </summary>
		public IList<GePlane> PlaneList
		{
			get
			{
				List<GePlane> planeList = new List<GePlane>();
				foreach (CfEntity ent in this)
				{
					planeList.Add(ent.Plane);
				}

				return planeList;
			}
		}

		/// <summary>
		/// Places the entity in the Block. Is implemented to satisfy the IEntity API framework.
		/// </summary>
		/// <param name="blkId">The Id of the block in which to place the entity.</param>
		/// <returns>The List of Ids of the blocks that caused to the entities to be added to.</returns>
		public IList<IObjectId> AddToBlock(IObjectId blkId)
		{
			// Each entity is added on its own to the same block. Entry i of the result is what
			// this[i] returned, so the result is as long as the list and empty for an empty list.
			List<IObjectId> blkIdList = new List<IObjectId>();
			foreach (IEntity ent in this)
			{
				blkIdList.Add(ent.AddToBlock(blkId));
			}

			return blkIdList;
		}

		/// <summary>
		/// Places entitis in the Model Space.
		/// </summary>
		/// <returns>The List of Ids of the blocks that had caused the addition.</returns>
		/// <remarks>The actual modelspace is determined by the session.</remarks>
		public IList<IObjectId> AddToModelSpace()
		{
			// Same per-entity rule as AddToBlock: one id per entity, in list order.
			List<IObjectId> modelSpaceIdList = new List<IObjectId>();
			foreach (IEntity ent in this)
			{
				modelSpaceIdList.Add(ent.AddToModelSpace());
			}

			return modelSpaceIdList;
		}


		/// <summary>
		/// Gets or sets the color of the Entities in the list.
		/// </summary>
		public IList<GeometricModel.Color> ColorList
		{
			get
			{
				List<Pelretec.Graphics.GeometricModel.Color> colorList = new List<GeometricModel.Color>();
				foreach (CfEntity ent in this)
				{
					colorList.Add(ent.Color);
				}

				return colorList;
			}

			set
			{
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].Color = value[i];
				}
			}
		}

		/// <summary>
		/// Gets or sets the list of Ids of the layers in which the Entities are located.
		/// </summary>
		public IList<IObjectId> LayerIdList
		{
			get
			{
				List<IObjectId> layerIdList = new List<IObjectId>();
				foreach (CfEntity ent in this)
				{
					layerIdList.Add(ent.LayerId);
				}

				return layerIdList;
			}

			set
			{
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].LayerId = value[i];
				}
			}
		}

		/// <summary>
		/// Gets or sets the list of Ids of the linetype associated with the Entities.
		/// </summary>
		public IList<IObjectId> LineTypeIdList
		{
			get
			{
				List<IObjectId> lineTypeIdList = new List<IObjectId>();
				foreach (CfEntity ent in this)
				{
					lineTypeIdList.Add(ent.LineTypeId);
				}

				return lineTypeIdList;
			}

			set
			{
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].LineTypeId = value[i];
				}
			}
		}

		/// <summary>
		/// Gets or sets the scale of the linetype of the Entities. 
		/// </summary>
		public IList<double> LineTypeScaleList
		{
			get
			{
				List<double> lineTypeScaleList = new List<double>();
				foreach (CfEntity ent in this)
				{
					lineTypeScaleList.Add(ent.LineTypeScale);
				}

				return lineTypeScaleList;
			}

			set
			{
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].LineTypeScale = value[i];
				}
			}
		}

		/// <summary>
		/// Gets or sets the list of LineWeights of the Entities.
		/// </summary>
		public IList<LineWeight> LineWeightList
		{
			get
			{
				List<LineWeight> lineWeightList = new List<LineWeight>();
				foreach (CfEntity ent in this)
				{
					lineWeightList.Add(ent.LineWeight);
				}

				return lineWeightList;
			}

			set
			{
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].LineWeight = value[i];
				}
			}
		}

		/// <summary>
		/// Gets or sets the list of names of the layer in which the Entities are located in.
		/// </summary>
		public IList<string> LayerList
		{
			get
			{
				List<string> layerList = new List<string>();
				foreach (CfEntity ent in this)
				{
					layerList.Add(ent.Layer);
				}

				return layerList;
			}

			set
			{
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].Layer = value[i];
				}
			}
		}

		/// <summary>
		/// Gets or sets the list of names of the linetype assoicated with the Entities.
		/// </summary>
		public IList<string> LinetypeList
		{
			get
			{
				List<string> linetypeList = new List<string>();
				foreach (CfEntity ent in this)
				{
					linetypeList.Add(ent.Linetype);
				}

				return linetypeList;
			}

			set
			{
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].Linetype = value[i];
				}
			}
		}


		#endregion

		#region IDBObjectList Members

		/// <summary>
		/// The List of Ids of the objects in the list.
		/// </summary>
		public IList<IObjectId> IdList
		{
			get
			{
				List<IObjectId> idList = new List<IObjectId>();
				// The IDBObjectList and IDBObject members below repeat those of CfDBObjectList
				// line for line. A change in behaviour there usually needs the same change here.
				foreach (CfDBObject obj in this)
				{
					idList.Add(obj.Id);
				}

				return idList;
			}
		}

		/// <summary>
		/// The List of of whether the corrosponding object denoted by the pIdList's ObjectId parameter is a new object
		/// </summary>
		public IList<bool> IsNewObjectList
		{
			get
			{
				List<bool> isNewObjectList = new List<bool>();
				foreach (CfDBObject obj in this)
				{
					isNewObjectList.Add(obj.IsNewObject);
				}

				return isNewObjectList;
			}
		}

		/// <summary>
		/// The List of whether all the objects in the  are already resident in the transaction in which this event was triggered.
		/// </summary>
		public IList<bool> IsTransactionResidentList
		{
			get
			{
				List<bool> isTransactionResidentList = new List<bool>();
				foreach (CfDBObject obj in this)
				{
					isTransactionResidentList.Add(obj.IsTransactionResident);
				}

				return isTransactionResidentList;
			}
		}

		/// <summary>
		/// The List of whether the objects in the list are all in a mode that allowing "read"s.
		/// </summary>
		public IList<bool> IsReadEnabledList
		{
			get
			{
				List<bool> isReadEnabledList = new List<bool>();
				foreach (CfDBObject obj in this)
				{
					isReadEnabledList.Add(obj.IsReadEnabled);
				}

				return isReadEnabledList;
			}
		}

		/// <summary>
		/// The List of whether the objects in the list are all open write mode
		/// </summary>
		public IList<bool> IsWriteEnabledList
		{
			get
			{
				List<bool> isWriteEnabledList = new List<bool>();
				foreach (CfDBObject obj in this)
				{
					isWriteEnabledList.Add(obj.IsWriteEnabled);
				}

				return isWriteEnabledList;
			}
		}

		/// <summary>
		/// The List of whether the corresponding objects have been flagged as erased (i.e. delete).
		/// </summary>
		public IList<bool> IsErasedList
		{
			get
			{
				List<bool> isErasedList = new List<bool>();
				foreach (CfDBObject obj in this)
				{
					isErasedList.Add(obj.IsErased);
				}

				return isErasedList;
			}

			set
			{
				// Pairwise up to the shorter length, as in the IEntityList setters above.
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].IsErased = value[i];
				}
			}
		}

		/// <summary>
		/// The List of the DBObject's ExtendedData properties.
		/// </summary>
		public IList<IDBObjectExtendedData> ExtendedDataList
		{
			get
			{
				List<IDBObjectExtendedData> extendedDataList = new List<IDBObjectExtendedData>();
				foreach (IDBObject obj in this)
				{
					extendedDataList.Add(obj.ExtendedData);
				}

				return extendedDataList;
			}

			set
			{
				int maxNum = Math.Min(value.Count, Count);
				for (int i = 0; i < maxNum; i++)
				{
					this[i].ExtendedData = value[i];
				}
			}
		}

		/// <summary>
		/// Gets the extendeddata object associated with the object (this object).
		/// </summary>
		/// <param name="applicationName">The name of the application for which the extended data is being acquired.</param>
		/// <returns>The list of extended data associated with the objects.</returns>
		public IList<IDBObjectExtendedData> GetXDataListForApplication(string applicationName)
		{
			List<IDBObjectExtendedData> extendedDataList = new List<IDBObjectExtendedData>();
			foreach (IDBObject obj in this)
			{
				extendedDataList.Add(obj.GetXDataForApplication(applicationName));
			}

			return extendedDataList;
		}

		#endregion

		#region IEntity Members

		/// <summary>
		/// Gets the Id of the Block Table Record in which the Entity resides.
		/// </summary>
		public IObjectId BlockId
		{
			get
			{
				// Single-value IEntity getters follow only the first entity and throw
				// InvalidOperationException when the list is empty. Their setters write the same
				// value to every entity, so an empty list ignores them.
				if (Count > 0)
					return this[0].BlockId;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets or sets the color of the Entity.
		/// </summary>
		public int ColorIndex
		{
			get
			{
				if (Count > 0)
					return this[0].ColorIndex;
				else
					throw new System.InvalidOperationException();
			}

			set
			{
				foreach (IEntity ent in this)
				{
					ent.ColorIndex = value;
				}
			}
		}

		/// <summary>
		/// Gets the transformation of the Entity to encompass multiple blockReferences.
		/// </summary>
		/// <remarks>
		/// Compound transform is the product all all transforms of of the chain of blockReferences from the block
		/// containing this entity all the way to the lowest level blockReference to the currently active modelspace.
		/// </remarks>
		public GeTransformation3d CompoundObjectTransform
		{
			get
			{
				if (Count > 0)
					return this[0].CompoundObjectTransform;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets the transformation into the Entity's coordinate system as a set of vectors.
		/// </summary>
		public GeGeneralCoordinateSystem3d Ecs
		{
			get
			{
				if (Count > 0)
					return this[0].Ecs;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gest the Extents (extreme range in 3d) based upong the entity's geometry
		/// </summary>
		public GeExtents3d GeomExtents
		{
			get
			{
				// This is the only single-value getter that looks at every entity. It starts from
				// GeExtents3d.Empty and merges each entity's extents into one range. On an empty
				// list it returns Empty instead of throwing.
				GeExtents3d extents = GeExtents3d.Empty;
				foreach (IEntity ent in this)
				{
					extents.Add(ent.GeomExtents);
				}

				return extents;
			}
		}

		/// <summary>
		/// Gets or sets the transparency of the entity.
		/// </summary>
		public double Transparency
		{
			get
			{
				if (Count > 0)
					return this[0].Transparency;
				else
					throw new System.InvalidOperationException();
			}
			set
			{
				foreach (IEntity ent in this)
				{
					ent.Transparency = value;
				}
			}
		}

		/// <summary>
		/// Gets whether the entity is visible. (Note this is another layer of visibility outside wholistic visibility controls typically associated with entity)
		/// </summary>
		public bool Visible
		{
			get
			{
				if (Count > 0)
					return this[0].Visible;
				else
					throw new System.InvalidOperationException();
			}
			set
			{
				foreach (IEntity ent in this)
				{
					ent.Visible = value;
				}
			}
		}

		/// <summary>
		/// Gets whether the entity's geometry are always planar.
		/// </summary>
		public bool IsPlanar
		{
			get
			{
				if (Count > 0)
					return this[0].IsPlanar;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets the plane of the entity. (only valid if the entity geometry are always planar)
		/// </summary>
		public GePlane Plane
		{
			get
			{
				if (Count > 0)
					return this[0].Plane;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Places the entity in the Block. Is implemented to satisfy the IEntity API framework.
		/// </summary>
		/// <param name="containerBlockId">The Id of the block in which to place the entity.</param>
		/// <returns>The Id of the block that caused the entity to be added to.</returns>
		IObjectId IEntity.AddToBlock(IObjectId containerBlockId)
		{
			// The simple name here binds to the public AddToBlock, not to this explicit
			// implementation, so there is no recursion. Every entity is still added, but IEntity
			// callers receive only the first entity's id. An empty list adds nothing and returns
			// null, unlike the other IEntity members, which throw.
			if (Count > 0)
				return AddToBlock(containerBlockId)[0];
			else
				return null;
		}

		/// <summary>
		/// Places the entity in the Model Space.
		/// </summary>
		/// <returns>The Id of the block that had caused the addition.</returns>
		/// <remarks>The actual modelspace is determined by the session.</remarks>
		IObjectId IEntity.AddToModelSpace()
		{
			// Same rule as IEntity.AddToBlock: all entities are added, only the first id is
			// returned, and an empty list returns null.
			if (Count > 0)
				return AddToModelSpace()[0];
			else
				return null;
		}

		/// <summary>
		/// Transforms the entity by the transformation.
		/// </summary>
		/// <param name="trsf">The transformation.</param>
		public void Transform(GeTransformation3d trsf)
		{
			// The same transformation is applied to each entity in list order; an empty list is
			// left as it is.
			foreach (IEntity ent in this)
			{
				ent.Transform(trsf);
			}
		}

		/// <summary>
		/// Draw itself using the GeometryRenderer.
		/// </summary>
		/// <param name="drawer">The GeometryRenderer.</param>
		public void Draw(Interface.GraphicsInterface.IGeometry drawer)
		{
			// Entities are drawn one after another in list order with the same drawer.
			foreach (IEntity ent in this)
			{
				ent.Draw(drawer);
			}
		}

		/// <summary>
		/// Draw itself as appropriate to the draw mode according to the ContextManager's global GeometryRenderer instance.
		/// </summary>
		public void Draw()
		{
			foreach (IEntity ent in this)
			{
				ent.Draw();
			}
		}

		/// <summary>
		/// Updates the entity's graphic representation if the underlying data changed.
		/// </summary>
		public void UpdateRepresentationOnDataChanged()
		{
			// Each entity decides for itself whether its data changed; the list only forwards the
			// call.
			foreach (IEntity ent in this)
			{
				ent.UpdateRepresentationOnDataChanged();
			}
		}

		/// <summary>
		/// Gets or sets the color of the Entity.
		/// </summary>
		public GeometricModel.Color Color
		{
			get
			{
				if (Count > 0)
					return this[0].Color;
				else
					throw new System.InvalidOperationException();
			}

			set
			{
				foreach (IEntity ent in this)
				{
					ent.Color = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the Id of the layer in which the Entity is located.
		/// </summary>
		public IObjectId LayerId
		{
			get
			{
				if (Count > 0)
					return this[0].LayerId;
				else
					throw new System.InvalidOperationException();
			}

			set
			{
				foreach (IEntity ent in this)
				{
					ent.LayerId = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the Id of the linetype associated with the Entity.
		/// </summary>
		public IObjectId LineTypeId
		{
			get
			{
				if (Count > 0)
					return this[0].LineTypeId;
				else
					throw new System.InvalidOperationException();
			}

			set
			{
				foreach (IEntity ent in this)
				{
					ent.LineTypeId = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the scale of the linetype for the Entity. The effect of this is that the pitch on the linetype is exaggerated or diminished.
		/// </summary>
		public double LineTypeScale
		{
			get
			{
				if (Count > 0)
					return this[0].LineTypeScale;
				else
					throw new System.InvalidOperationException();
			}

			set
			{
				foreach (IEntity ent in this)
				{
					ent.LineTypeScale = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the LineWeight of the Entity. Line weight translates to line thickness. (nominal line width used on plots)
		/// </summary>
		public LineWeight LineWeight
		{
			get
			{
				if (Count > 0)
					return this[0].LineWeight;
				else
					throw new System.InvalidOperationException();
			}

			set
			{
				foreach (IEntity ent in this)
				{
					ent.LineWeight = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the layer in which the Entity is located.
		/// </summary>
		public string Layer
		{
			get
			{
				if (Count > 0)
					return this[0].Layer;
				else
					throw new System.InvalidOperationException();
			}

			set
			{
				foreach (IEntity ent in this)
				{
					ent.Layer = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the name of the linetype associated with the Entity.
		/// </summary>
		public string Linetype
		{
			get
			{
				if (Count > 0)
					return this[0].Linetype;
				else
					throw new System.InvalidOperationException();
			}

			set
			{
				foreach (IEntity ent in this)
				{
					ent.Linetype = value;
				}
			}
		}

		#endregion

		#region DBObject Members

		/// <summary>
		/// Gets the Id of the DBObject.
		/// </summary>
		public IObjectId Id
		{
			get
			{
				if (Count > 0)
					return this[0].Id;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets whether it's a new object.
		/// </summary>
		public bool IsNewObject
		{
			get
			{
				if (Count > 0)
					return this[0].IsNewObject;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets whether the object is already resident in the transaction in which this event was triggered.
		/// </summary>
		public bool IsTransactionResident
		{
			get
			{
				if (Count > 0)
					return this[0].IsTransactionResident;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets whether the object is in a mode that allows "read"s.
		/// </summary>
		public bool IsReadEnabled
		{
			get
			{
				if (Count > 0)
					return this[0].IsReadEnabled;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets whether the object is open for write mode.
		/// </summary>
		public bool IsWriteEnabled
		{
			get
			{
				if (Count > 0)
					return this[0].IsWriteEnabled;
				else
					throw new System.InvalidOperationException();
			}
		}

		/// <summary>
		/// Gets whether the corresponding object has been flagged as erased (i.e. delete).
		/// </summary>
		public bool IsErased
		{
			get
			{
				if (Count > 0)
					return this[0].IsErased;
				else
					throw new System.InvalidOperationException();
			}

			set
			{
				// The setter reaches all entities while the getter reads only the first. A list
				// with mixed flags therefore reports the first entity's flag until this is set.
				foreach (CfDBObject obj in this)
				{
					obj.IsErased = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets the DBObject's ExtendedData property.
		/// </summary>
		public virtual IDBObjectExtendedData ExtendedData
		{
			get
			{
				if (Count > 0)
					return this[0].ExtendedData;
				else
					throw new System.InvalidOperationException();
			}
			set
			{
				foreach (CfDBObject obj in this)
				{
					obj.ExtendedData = value;
				}
			}
		}

		/// <summary>
		/// Deletes (erase flag, delayed) the DBObject.
		/// </summary>
		public void Delete()
		{
			foreach(IDBObject obj in this)
			{
				obj.Delete();
			}
		}

		/// <summary>
		/// Gets the extendeddata object associated with the object (this object).
		/// </summary>
		/// <param name="applicationName">The name of the application for which the extended data is being acquired.</param>
		/// <returns>The extended data associated with the object.</returns>
		public virtual IDBObjectExtendedData GetXDataForApplication(string applicationName)
		{
			if (Count > 0)
				return this[0].GetXDataForApplication(applicationName);
			else
				throw new System.InvalidOperationException();
		}

		#endregion

		#region ICloneable Members

		public object Clone()
		{
			// The copy is a new CfEntityList holding each entity's Clone result in the same order,
			// not the original entities.
			CfEntityList cloneList = new CfEntityList();
			foreach (CfEntity ent in this)
			{
				cloneList.Add(ent.Clone() as CfEntity);
			}

			return cloneList;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// This property releases the unmanaged resources.
		/// </summary>
		public void Dispose()
		{
			// Every entity is disposed but left in the list, which is not cleared.
			foreach (IDBObject obj in this)
			{
				obj.Dispose();
			}
		}

		#endregion

		#region ICopyable Members

		public void CopyFrom(object source)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region IComparable Members

		public int CompareTo(object obj)
		{
			throw new Exception("The method or operation is not implemented.");
		}

		#endregion

		#region IRXObject Members

		public object WrappedObject
		{
			get
			{
				throw new Exception("The method or operation is not implemented.");
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		#endregion
	}
}
