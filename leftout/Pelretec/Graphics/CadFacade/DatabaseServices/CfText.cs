using System;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// CadFacade text wrapper.
	/// </summary>
	/// <remarks>A text object may hold the actual text or it may be part of an associated
	/// object, e.g of a point-like entity. The width factor determines the actual
	/// spacing of the single characters and is set 1 by default.</remarks>
	public class CfText : CfEntity, IDBText
	{
		/// <summary>
		/// Default constructor. Creates a new, unnamed text.
		/// </summary>
		public CfText() : this(Application.Instance.DBObjectFactory.CreateText()) { }

		/// <summary>
		/// Creates CfText object from a generic DB text.
		/// </summary>
		/// <param name="acadText">DB text.</param>
		public CfText(IDBText acadText) : base(acadText) { }

		/// <summary>
		/// Represents the opened object.
		/// </summary>
		/// <param name="id">An object id.</param>
		public CfText(IObjectId id) : base(id) { }

		/// <summary>
		/// Creates CfText object from a generic DB text.
		/// </summary>
		/// <param name="wrappee">DB text.</param>
		/// <returns>A <see cref="CfText"/> object.</returns>
		static public CfText ConvertFrom(IDBText wrappee)
		{
			// Attribute definitions and references also implement IDBText, so the more specific
			// interfaces are tested first; otherwise every one of them would come back as a plain
			// CfText and lose its attribute members.
			if (wrappee is IAttributeDefinition)
				return new CfAttributeDefinition((IAttributeDefinition)wrappee);
			if (wrappee is IAttributeReference)
				return new CfAttributeReference((IAttributeReference)wrappee);

			// Any IDBText that is neither an attribute definition nor an attribute reference is
			// wrapped as plain text.
			return new CfText(wrappee);
		}

		/// <summary>
		/// Returns a deep clone of this object.
		/// </summary>
		/// <returns>Cloned object.</returns>
		public override object Clone()
		{
			// The clone wraps a copy of the database object, so the result does not share the
			// wrapped object with this instance.
			return new CfText(CloneWrappedDBObject() as IDBText);
		}

		#region IDBText Members

		/// <summary>
		/// Get or set the horizontal mode of the text. This specifies horizontal text alignment.
		/// </summary>
		/// <value>The horizontal mode of text.</value>
		public TextHorizontalMode HorizontalMode
		{
			get
			{
				// The accessor opens the object for reading and closes it again when disposed,
				// even if the read throws.
				using (CfDBObjectAccessor<CfText,IDBText> dbFrom = new CfDBObjectAccessor<CfText,IDBText>(this))
				{
					return dbFrom.WrappedDBObject.HorizontalMode;
				}
			}
			set
			{
				// Writing needs the object opened for write; the using block closes it again as
				// soon as the value is assigned.
				using (CfDBObjectAccessor<CfText,IDBText> dbTo = new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite))
				{
					dbTo.WrappedDBObject.HorizontalMode = value;
				}
			}
		}
		
		/// <summary>
		/// Returns or sets the vertical mode of the text. This specifies the vertical text alignment.
		/// </summary>
		/// <value>The vertical mode of text.</value>
		public TextVerticalMode VerticalMode
		{
			// The accessor variable is not needed here because WrappedDBText reaches the same
			// object that the accessor has opened.
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.VerticalMode; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.VerticalMode = value; } }
		}
		
		/// <summary>
		/// Returns true if text has default alignment. If a text string is aligned by forcing points (i.e. either displ-dist or justpt via the ALIGN command at the Command: prompt or DText/Justify option at the Command:/Specify start point of text or [Justify/Style]: prompt), the text is aligned relative to these forcing points (so positioning of the text (e.g. via the AcDbText::position) does not affect how the text looks).
		/// </summary>
		/// <value><see langword="true"/> if default alignment is set; <see langword="false"/> otherwise.</value>
		public bool IsDefaultAlignment
		{
			// Read-only: the value follows from the alignment modes and points, so it has no
			// setter.
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.IsDefaultAlignment; } }
		}
			
		/// <summary>
		/// Returns true if the text 'flipped' in the X axis.
		/// </summary>
		/// <value><see langword="true"/> if mirrored in X axis; <see langword="false"/> otherwise.</value>
		public bool IsMirroredInX
		{
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.IsMirroredInX; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.IsMirroredInX = value; } }
		}
		
		/// <summary>
		/// Returns true if the text 'flipped' in the Y axis.
		/// </summary>
		/// <value><see langword="true"/> if mirrored in Y axis; <see langword="false"/> otherwise.</value>
		public bool IsMirroredInY
		{
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.IsMirroredInY; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.IsMirroredInY = value; } }
		}
		
		/// <summary>
		/// Returns or sets the oblique angle of the text.
		/// </summary>
		/// <value>The text oblique angle.</value>
		public double Oblique
		{
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.Oblique; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.Oblique = value; } }
		}
			
		/// <summary>
		/// Returns or sets the rotation angle for this text.
		/// </summary>
		/// <value>The text rotation angle.</value>
		public Double Rotation
		{
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.Rotation; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.Rotation = value; } }
		}
		
		/// <summary>
		/// Returns or sets text's height.
		/// </summary>
		/// <value>The text height.</value>
		public double Height
		{
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.Height; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.Height = value; } }
		}
		
		/// <summary>
		/// Returns or sets the thickness of this text.
		/// </summary>
		/// <value>The text thickness.</value>
		public double Thickness
		{
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.Thickness; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.Thickness = value; } }
		}
		
		/// <summary>
		/// Returns or sets the width factor (distance between characters) used for displaying this text.
		/// </summary>
		/// <value>The width factor.</value>
		public double WidthFactor
		{
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.WidthFactor; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.WidthFactor = value; } }
		}
		
		/// <summary>
		/// Returns or sets the text string of this text.
		/// </summary>
		/// <value>The text.</value>
		public String TextString
		{
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.TextString; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.TextString = value; } }
		}
		
		/// <summary>
		/// Returns or sets an id of the text style table record. This text style stores the font information required for the text. 
		/// </summary>
		/// <value>The text style.</value>
		public IObjectId TextStyle
		{
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.TextStyle; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.TextStyle = value; } }
		}
		
		/// <summary>
		/// Returns or sets first aligment point of the text.
		/// </summary>
		/// <value>The first aligment point.</value>
		public GePoint3d Position
		{
			// Which of Position and AlignmentPoint fixes the placement depends on the horizontal
			// and vertical modes.
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.Position; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.Position = value; } }
		}
		
		/// <summary>
		/// Returns or sets second aligment point of the text.
		/// </summary>
		/// <value>The second aligment point.</value>
		public GePoint3d AlignmentPoint
		{
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.AlignmentPoint; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.AlignmentPoint = value; } }
		}
		
		/// <summary>
		/// Returns or sets a unit vector defining the normal to the plane in which this text is drawn. 
		/// </summary>
		/// <value>Ther normal vector.</value>
		public GeVector3d Normal
		{
			get { using (new CfDBObjectAccessor<CfText,IDBText>(this)) { return WrappedDBText.Normal; } }
			set { using (new CfDBObjectAccessor<CfText,IDBText>(this,AccessMode.ForWrite)) { WrappedDBText.Normal = value; } }
		}

		/// <summary>
		/// Casts on every access and yields null if the wrapped object is not an IDBText, so use it
		/// only inside an open accessor.
		/// </summary>
		private IDBText WrappedDBText
		{
			get { return WrappedDBObject as IDBText; }
		}
		#endregion
	}
}
