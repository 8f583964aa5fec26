using System;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.EditorInput
{
	using CadFacade.DatabaseServices;

	/// <summary> 
	/// Wraps a prompt result that belongs to a given prompt result type. 
	/// This <c>MANAGED</c> type wraps all possible types of results that can be obtained 
	/// from a prompt user operation. 
	/// <para> 
	/// Wrapped result types are: Double, Integer, Point, and Selection operations
	/// </para>
	/// </summary> 
	public class PromptResult 
	{
		/// <summary>
		/// Starts at Other, so a result never assigned a status does not read as success.
		/// </summary>
		private PromptStatus m_PromptStatus = PromptStatus.Other;
		/// <value> 
		/// Gets/sets the prompt result status.
		/// </value>
		public PromptStatus Status {
			set { m_PromptStatus = value; }
			get { return m_PromptStatus; }
		} 

		/// <summary>
		/// Null until a caller sets it; results without text keep null.
		/// </summary>
		private string m_strStringResult = null;
		/// <value> 
		/// Gets/sets the string result. 
		/// </value>
		public string StringResult { 
			set { m_strStringResult = value; }
			get { return m_strStringResult; }
		} 
	}

	/// <summary>
	/// Wraps a double value prompt result obtained from a user interface prompt operation.
	/// </summary> 
	public sealed class PromptDoubleResult : PromptResult
	{ 
		private double m_Value ; 
		/// <value> 
		/// Gets/sets the double value of the result. 
		/// </value>
		public double Value {
			get { return m_Value; }
			set { m_Value = value; }
		}
	}

	/// <summary>
	/// Wraps an integer value prompt result obtained from a user interface prompt 
	/// operation.
	/// </summary> 
	public sealed class PromptIntegerResult : PromptResult
	{ 
		private int m_Value;
		/// <value> 
		/// Gets/sets the integer value of the result. 
		/// </value>
		public int Value {
			get { return m_Value; }
			set { m_Value = value; }
		}
	}

	/// <summary>
	/// Wraps a 3D point value prompt result obtained from a user interface prompt operation.
	/// </summary> 
	public class PromptPointResult : PromptResult
	{ 
		private GePoint3d m_Value;
		/// <value>
		/// Gets/sets the 3D point value of the result. 
		/// </value>
		public GePoint3d Value { 
			get { return m_Value; }
			set { m_Value = value; }
		}
	}

	/// <summary>
	/// Wraps a 3d unit direction vector value prompt result obtained 
	/// from a user interface prompt operation.
	/// </summary> 
	public class PromptDirectionResult : PromptResult
	{ 
		private GeDirection3d m_Value;
		/// <value>
		/// Gets/sets a 3d unit direction vector value of the result. 
		/// </value>
		public GeDirection3d Value { 
			get { return m_Value; }
			set { m_Value = value; }
		}
	}

	/// <summary>
	/// Wraps a plane value prompt result obtained from a user interface prompt operation.
	/// </summary> 
	public class PromptPlaneResult : PromptResult
	{ 
		private GePlane m_Value;
		/// <value>
		/// Gets/sets a 3d plane value of the result. 
		/// </value>
		public GePlane Value { 
			get { return m_Value; }
			set { m_Value = value; }
		}
	}

	/// <summary> 
	/// Wraps a result obtained from a user interface prompt operation for obtaining 
	/// a 3D point value.
	/// </summary> 
	public sealed class PromptKeyPointResult : PromptPointResult
	{
		/// <summary>
		/// Typed as object, so callers must cast to whatever the prompt actually picked.
		/// </summary>
		object m_PickedObject;
		GmPPoint m_KeyPoint;
		/// <value> 
		/// Gets/sets the key point value of the result. 
		/// </value>
		public GmPPoint KeyPoint { 
			get { return m_KeyPoint; }
			set { m_KeyPoint = value; }
		}
		public object PickedObject
		{ 
			set { m_PickedObject = value; }
			get { return m_PickedObject; }
		} 
	}

	/// <summary>
	/// Wraps a 3d point value with picked database object result from a user interface 
	/// prompt operation.
	/// </summary>
	public sealed class PromptPointWithPickObjectResult : PromptPointResult
	{
		/// <summary>
		/// Typed as object; holds whatever the prompt stored, possibly null.
		/// </summary>
		object m_PickedObject;
		public object PickedObject
		{ 
			set { m_PickedObject = value; }
			get { return m_PickedObject; }
		} 
	}

	/// <summary>
	/// Wraps an interactively selected entity value prompt result obtained from a user interface prompt operation.
	/// </summary> 
	public class PromptEntityResult : PromptResult
	{
		private GePoint3d m_PickPoint;
		private object m_Object;
		private CfEntity m_Entity;

		/// <summary>
		/// Kept separately from Entity and typed as object; nothing here keeps the two consistent.
		/// </summary>
		public object PickObject {
			set
			{
				this.m_Object = value;
			}
			get
			{
				return this.m_Object;
			}
		} 

		/// <value>
		/// Gets/sets the world space coordinate of the point used to pick the entity.
		/// </value>
		public GePoint3d PickPoint { 
			get { return this.m_PickPoint; }
			set { this.m_PickPoint = value; }
		}
		public CfEntity Entity
		{ 
			set { this.m_Entity = value; }
			get { return this.m_Entity; }
		} 
	}

	/// <summary>
	/// Wraps a result obtained from a user interface prompt operation for obtaining a SelectionSet.
	/// </summary> 
	public sealed class PromptSelectionResult
	{
		/// <summary>
		/// This type does not derive from PromptResult, so it has its own status, which defaults to
		/// the first PromptStatus value rather than Other.
		/// </summary>
		private PromptStatus m_Status;
		private SelectionSet m_Value;

		/// <value>
		/// Gets/sets the prompt result status.
		/// </value> 
		public PromptStatus Status {
			get { return this.m_Status; }
			set { this.m_Status = value; }
		} 

		/// <value>
		///  Gets/sets the wrapped SelectionSet instance.
		///  Selection sets are used by commands to identify entities to operate on. 
		///  Selection sets are created and manipulated through user input or by the 
		///  program. User inputs are typically obtained from editor prompt methods.
		/// </value> 
		public SelectionSet Value {
			set { this.m_Value = value; }
			get { return this.m_Value; }
		} 
	}

	/// <summary>
	/// Wraps a result obtained from a user interface prompt operation for obtaining a 3d transformation.
	/// </summary> 
	public sealed class PromptTransformResult : PromptResult
	{ 
		private GeTransformation3d m_Transform;
		/// <value>
		/// Gets/sets the 3d transformation of the result.
		/// </value>
		public GeTransformation3d Transform { 
			get { return m_Transform; }
			set { m_Transform = value; }
		}
	}
}
