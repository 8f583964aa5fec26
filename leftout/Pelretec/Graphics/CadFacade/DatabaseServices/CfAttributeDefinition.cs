using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// CadFacade attribute definition wrapper.
	/// </summary>
	public class CfAttributeDefinition : CfText, IAttributeDefinition
	{
		/// <summary>
		/// Default constructor. Creates a new, unnamed attribute definition.
		/// </summary>
		public CfAttributeDefinition() : this(Application.Instance.DBObjectFactory.CreateAttributeDefinition()) { }

		/// <summary>
		/// Creates CfAttributeDefinition object from a generic DB attribute definition.
		/// </summary>
		/// <param name="acadAttDef">Generic DB attribute definition.</param>
		public CfAttributeDefinition(IAttributeDefinition acadAttDef) : base(acadAttDef) { }

		/// <summary>
		/// Represents the opened object.
		/// </summary>
		/// <param name="id">An object id.</param>
		public CfAttributeDefinition(IObjectId id) : base(id) { }

		/// <summary>
		/// Creates CfAttributeDefinition object from a generic DB attribute definition.
		/// </summary>
		/// <param name="position">The position for this object, expressed in the current coordinate system.</param>
		/// <param name="value">The attribute's value.</param>
		/// <param name="tag">The attribute's tag.</param>
		/// <param name="prompt">The attribute's prompt.</param>
		/// <param name="style">The attribute's text style.</param>
		/// <returns>A <see cref="CfAttributeDefinition"/> object.</returns>
		public CfAttributeDefinition(GePoint3d position, string value, string tag, string prompt, IObjectId style) : this(Application.Instance.DBObjectFactory.CreateAttributeDefinition(position,value,tag,prompt,style)) { }

		/// <summary>
		/// Returns a deep clone of this object.
		/// </summary>
		/// <returns>Cloned object.</returns>
		public override object Clone()
		{
			// The override keeps the attribute-definition type; the CfText clone would wrap the
			// copy as plain text.
			return new CfAttributeDefinition(CloneWrappedDBObject() as IAttributeDefinition);
		}

		#region IAttributeDefinition Members

		/// <summary>
		/// Returns or sets the Constant field. If true the attribute reference inserted into a block will always have the same value.
		/// </summary>
		/// <value>A value indicating whether the attribute's value is constant.</value>
		public bool Constant
		{
			// Same pattern as CfText: one open and close per access. Setting several fields
			// therefore opens the object several times.
			get { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this)) { return WrappedAttributeDefinition.Constant; } }
			set { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this,AccessMode.ForWrite)) { WrappedAttributeDefinition.Constant = value; } }
		}

		/// <summary>
		/// Sets invisibility of attribute definition. If true the attribute reference inserted into blocks will always be invisible.
		/// </summary>
		/// <value>A value indicating whether the attribute's value is invisible.</value>
		public bool Invisible
		{
			get { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this)) { return WrappedAttributeDefinition.Invisible; } }
			set { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this,AccessMode.ForWrite)) { WrappedAttributeDefinition.Invisible = value; } }
		}

		/// <summary>
		/// Returns or sets the LockPositionInBlock field.
		/// </summary>
		/// <value>A value indicating whether the attribute's position in block can be locked.</value>
		public bool LockPositionInBlock
		{
			get { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this)) { return WrappedAttributeDefinition.LockPositionInBlock; } }
			set { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this,AccessMode.ForWrite)) { WrappedAttributeDefinition.LockPositionInBlock = value; } }
		}
		
		/// <summary>
		/// Returns or sets the Verifiable field. If true the attribute reference inserted into a block will always be verifiable.
		/// </summary>
		/// <value>A value indicating whether the attribute's value is verifiable.</value>
		public bool Verifiable
		{
			get { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this)) { return WrappedAttributeDefinition.Verifiable; } }
			set { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this,AccessMode.ForWrite)) { WrappedAttributeDefinition.Verifiable = value; } }
		}
		
		/// <summary>
		/// Sets preselecting of attribute definition. If true the attribute reference inserted into blocks will always be preselected.
		/// </summary>
		/// <value>A value indicating whether the attribute is preset.</value>
		public bool Preset
		{
			get { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this)) { return WrappedAttributeDefinition.Preset; } }
			set { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this,AccessMode.ForWrite)) { WrappedAttributeDefinition.Preset = value; } }
		}
		
		/// <summary>
		/// Returns or sets the FieldLength field. It is a hint field telling how long a Attribute string is likely to be. It only applies when editing the attribute value. It does not limit the size of the attribute string. Defaults to zero.
		/// </summary>
		/// <value>A value indicating how long an attribute string is likely to be.</value>
		public int FieldLength
		{
			// Only a hint for editing; the string may grow longer than this.
			get { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this)) { return WrappedAttributeDefinition.FieldLength; } }
			set { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this,AccessMode.ForWrite)) { WrappedAttributeDefinition.FieldLength = value; } }
		}
		
		/// <summary>
		/// Returns or sets the prompt string for this attribute that is displayed when block is inserted into the drawing.
		/// </summary>
		/// <value>The prompt.</value>
		public string Prompt
		{
			get { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this)) { return WrappedAttributeDefinition.Prompt; } }
			set { using (new CfDBObjectAccessor<CfAttributeDefinition,IAttributeDefinition>(this,AccessMode.ForWrite)) { WrappedAttributeDefinition.Prompt = value; } }
		}
		
		/// <summary>
		/// Returns or sets the tag of this attribute.
		/// </summary>
		/// <value>The tag.</value>
		/// <remarks>The tag is used in attached attribute reference objects to identify them. The tag does not
		/// include a trailing '$' and any '$' counts or modifiers.</remarks>
		public string Tag
		{
			// The tag is what attribute references use to match their definition, so changing it
			// affects which references relate to this definition.
			get { using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this)) { return WrappedAttributeDefinition.Tag; } }
			set { using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.ForWrite)) { WrappedAttributeDefinition.Tag = value; } }
		}

		/// <summary>
		/// Returns null unless the wrapped object is an attribute definition; read it only while an
		/// accessor holds the object open.
		/// </summary>
		private IAttributeDefinition WrappedAttributeDefinition
		{
			get { return WrappedDBObject as IAttributeDefinition; }
		}
		#endregion
	}
}
