using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// CFAttributeReference wrapper. Represents an instance of an attribute definition in block reference. Every attribute definition in the block
	/// is converted to an instance of attribute reference when the block is inserted in a drawing and the instance is put in the ATTRIBS list of the
	/// block reference.
	/// </summary>
	public class CfAttributeReference : CfText, IAttributeReference
	{
		/// <summary>
		/// Default constructor. Creates a new, unnamed attribute reference.
		/// </summary>
		public CfAttributeReference() : this(Application.Instance.DBObjectFactory.CreateAttributeReference()) { }

		/// <summary>
		/// Creates CfAttributeReference object from a generic DB attribute reference.
		/// </summary>
		/// <param name="acadAttRef">Generic DB attribute reference.</param>
		public CfAttributeReference(IAttributeReference acadAttRef) : base(acadAttRef) { }

		/// <summary>
		/// Represents the opened object.
		/// </summary>
		/// <param name="id">An object id.</param>
		public CfAttributeReference(IObjectId id) : base(id) { }

		/// <summary>
		/// Creates CfAttributeReference object from a generic DB attribute reference.
		/// </summary>
		/// <param name="position">The position for this object, expressed in the current coordinate system.</param>
		/// <param name="value">The attribute's value.</param>
		/// <param name="tag">The attribute's tag.</param>
		/// <param name="style">The attribute's text style.</param>
		/// <returns>A <see cref="CfAttributeReference"/> object.</returns>
		public CfAttributeReference(GePoint3d position, string value, string tag, IObjectId style) : this(Application.Instance.DBObjectFactory.CreateAttributeReference(position,value,tag,style)) { }

		/// <summary>
		/// Returns a deep clone of this object.
		/// </summary>
		/// <returns>Cloned object.</returns>
		public override object Clone()
		{
			// The override keeps the attribute-reference type for the cloned wrapper.
			return new CfAttributeReference(CloneWrappedDBObject() as IAttributeReference);
		}

		#region IAttributeReference Members

		/// <summary>
		/// Sets all properties of this attribute reference as specified by given definition.
		/// </summary>
		/// <param name="definition">Attribute definition.</param>
		/// <param name="blockTransform">Transformation applied to block.</param>
		public void SetAttributeFromBlock(CfAttributeDefinition definition,GeTransformation3d blockTransform)
		{
			// The reference is opened for write before the definition is opened for read; both
			// stay open for the copy and are closed in reverse order.
			using (new CfDBObjectAccessor<CfAttributeReference,IAttributeReference>(this,AccessMode.ForWrite))
			{
				using (CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition> wrappedDefinition = new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(definition))
				{
					// The definition's underlying object is passed on, not the wrapper, so the
					// database call gets its own kind of object.
					WrappedAttributeReference.SetAttributeFromBlock(wrappedDefinition.WrappedDBObject,blockTransform);
				}
			}
		}
		
		/// <summary>
		/// Gets or sets a flag determining whether attribute is invisible (i.e. not shown in the drawing) or not.
		/// </summary>
		public bool Invisible
		{
			get { using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this)) { return WrappedAttributeReference.Invisible; } }
			set { using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.ForWrite)) { WrappedAttributeReference.Invisible = value; } }
		}
		
		/// <summary>
		/// Determines if the attribute is constant. If true the attribute will always have the same value, which is set by underlying attribute definition.
		/// </summary>
		public bool IsConstant
		{
			// Read-only here: these flags come from the definition and are set through
			// SetAttributeFromBlock.
			get { using (new CfDBObjectAccessor<CfAttributeReference,IAttributeReference>(this)) { return WrappedAttributeReference.IsConstant; } }
		}

		/// <summary>
		/// Determines wether attribute reference is preset or not. If true the attribute reference will always have the same value, which is set by underlying attribute definition.
		/// </summary>
		public bool IsPreset
		{
			get { using (new CfDBObjectAccessor<CfAttributeReference,IAttributeReference>(this)) { return WrappedAttributeReference.IsPreset; } }
		}
		
		/// <summary>
		/// Determines wether attribute reference is verifiable or not. If true the attribute reference will always be verified, which is set by underlying attribute definition.
		/// </summary>
		public bool IsVerifiable
		{
			get { using (new CfDBObjectAccessor<CfAttributeReference,IAttributeReference>(this)) { return WrappedAttributeReference.IsVerifiable; } }
		}

		/// <summary>
		/// Determines if the position relative to block reference is locked. If true the attribute will always maintain it's position irregardless of the block transformation.
		/// </summary>
		public bool LockPositionInBlock
		{
			get { using (new CfDBObjectAccessor<CfAttributeReference,IAttributeReference>(this)) { return WrappedAttributeReference.LockPositionInBlock; } }
		}
		
		/// <summary>
		/// Returns or sets the FieldLength field. It is a hint field telling how long a Attribute string is likely to be. It only applies when editing the attribute value. It does not limit the size of the attribute string. 
		/// </summary>
		public int FieldLength
		{
			get { using (new CfDBObjectAccessor<CfAttributeReference,IAttributeReference>(this)) { return WrappedAttributeReference.FieldLength; } }
			set { using (new CfDBObjectAccessor<CfAttributeReference,IAttributeReference>(this,AccessMode.ForWrite)) { WrappedAttributeReference.FieldLength = value; } }
		}
		
		/// <summary>
		/// Returns or sets the tag of this attribute. The tag is used in attached attribute reference objects to identify them. The tag does not include a trailing '$' and any '$' counts or modifiers.
		/// </summary>
		public string Tag
		{
			get { using (new CfDBObjectAccessor<CfAttributeReference,IAttributeReference>(this)) { return WrappedAttributeReference.Tag; } }
			set { using (new CfDBObjectAccessor<CfAttributeReference,IAttributeReference>(this,AccessMode.ForWrite)) { WrappedAttributeReference.Tag = value; } }
		}

		/// <summary>
		/// Sets all properties of this attribute reference as specified by the attribute definition it refers to.
		/// </summary>
		/// <param name="blockTransform">Transformation added to block.</param>
		public void SetAttributeFromBlock(GeTransformation3d blockTransform)
		{
			// Only this reference is opened; the definition it refers to is looked up by the
			// underlying object.
			using (new CfDBObjectAccessor<CfAttributeReference,IAttributeReference>(this,AccessMode.ForWrite))
			{
				WrappedAttributeReference.SetAttributeFromBlock(blockTransform);
			}
		}

		/// <summary>
		/// Sets all properties of this attribute reference as specified by given definition.
		/// </summary>
		/// <param name="definition">Attribute definition.</param>
		/// <param name="blockTransform">Transformation applied to block.</param>
		public void SetAttributeFromBlock(IAttributeDefinition definition,GeTransformation3d blockTransform)
		{
			// The cast throws InvalidCastException for an IAttributeDefinition that is not a
			// CfAttributeDefinition, and a null argument passes through as null.
			SetAttributeFromBlock((CfAttributeDefinition)definition,blockTransform);
		}

		/// <summary>
		/// Returns null unless the wrapped object is an attribute reference; read it only while an
		/// accessor holds the object open.
		/// </summary>
		private IAttributeReference WrappedAttributeReference
		{
			get { return WrappedDBObject as IAttributeReference; }
		}
		#endregion
	}
}
