/*
 * Wraps AutoCAD single-line text and its two attribute subclasses behind the Pelretec text
 * interfaces. Every property reads or writes straight through to the native object held by the
 * ArxEntity base. ConvertFrom picks the most specific wrapper for a native object, and each
 * class's typed accessor recasts the one shared wrapped object to its own native type. Points and
 * vectors pass through TranslatorForAcad, and enums and object ids pass through casts, so nothing
 * is cached on the wrapper and a change made on either side shows at once on the other.
 * ArxAttributeReference copies settings from an ArxAttributeDefinition by handing the definition's
 * native object to AutoCAD.
 */
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Graphics.Interface.Geometry;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricTranslator;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.EditorInput;
using Document = Autodesk.AutoCAD.ApplicationServices.Document;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    /// <summary>文字类</summary>
    public class ArxText : ArxEntity, IDBText
    {
        /// <summary>
        /// The parameterless form creates a fresh native DBText for this wrapper to hold; it is not
        /// added to any database here.
        /// </summary>
        public ArxText()
            : base(new DBText())
        { }
        public ArxText(DBText acadText)
            : base(acadText)
        {
        }

        /// <summary>
        /// The attribute tests come before the plain fallback because both attribute types are
        /// DBText subclasses and would otherwise be wrapped without their attribute members. A null
        /// argument matches neither test and goes to the plain ArxText constructor.
        /// </summary>
        public static ArxText ConvertFrom(Autodesk.AutoCAD.DatabaseServices.DBText wrappee)
        {
            if( wrappee is Autodesk.AutoCAD.DatabaseServices.AttributeDefinition )
                return new ArxAttributeDefinition((Autodesk.AutoCAD.DatabaseServices.AttributeDefinition)wrappee);
            if( wrappee is Autodesk.AutoCAD.DatabaseServices.AttributeReference )
                return new ArxAttributeReference((Autodesk.AutoCAD.DatabaseServices.AttributeReference)wrappee);
            return new ArxText(wrappee);
        }

        /// <summary>
        /// Builds a new wrapper around the native copy made by the base class; the as-cast yields
        /// null if that copy is not a DBText.
        /// </summary>
        public override Object Clone()
        {
            return new ArxText((CloneAcadObject() as DBText));
        }

        #region IDBText Members

        /// <summary>
        /// The setter requires the id to be an ArxObjectId, and any other IObjectId implementation
        /// makes the cast throw InvalidCastException.
        /// </summary>
        Interface.DatabaseServices.IObjectId IDBText.TextStyle
        {
            get { return TextStyle; }
            set { TextStyle = (ArxObjectId)value; }
        }

        #endregion

        #region IText Members

        /// <summary>
        /// Converts between the wrapper id and the native ObjectId through explicit conversions on
        /// ArxObjectId, reading and writing the native TextStyleId.
        /// </summary>
        public ArxObjectId TextStyle
        {
            get { return (ArxObjectId)WrappedText.TextStyleId; }
            set { WrappedText.TextStyleId = (ObjectId)value; }
        }

        /// <summary>
        /// Both mode properties convert by underlying integer value, so the Pelretec enums must
        /// keep the same numbers as the AutoCAD enums for a mode to survive a round trip.
        /// </summary>
        public Interface.DatabaseServices.TextHorizontalMode HorizontalMode
        {
            get { return (Interface.DatabaseServices.TextHorizontalMode)WrappedText.HorizontalMode; }
            set { WrappedText.HorizontalMode = (Autodesk.AutoCAD.DatabaseServices.TextHorizontalMode)value; }
        }

        public Interface.DatabaseServices.TextVerticalMode VerticalMode
        {
            get { return (Interface.DatabaseServices.TextVerticalMode)WrappedText.VerticalMode; }
            set { WrappedText.VerticalMode = (Autodesk.AutoCAD.DatabaseServices.TextVerticalMode)value; }
        }

        /// <summary>
        /// Read-only; AutoCAD reports true for the left/baseline combination of the two modes
        /// above.
        /// </summary>
        public bool IsDefaultAlignment
        {
            get { return WrappedText.IsDefaultAlignment; }
        }

        public bool IsMirroredInX
        {
            get { return WrappedText.IsMirroredInX; }
            set { WrappedText.IsMirroredInX = value; }
        }

        public bool IsMirroredInY
        {
            get { return WrappedText.IsMirroredInY; }
            set { WrappedText.IsMirroredInY = value; }
        }

        public double Oblique
        {
            get { return WrappedText.Oblique; }
            set { WrappedText.Oblique = value; }
        }

        public double Rotation
        {
            get { return WrappedText.Rotation; }
            set { WrappedText.Rotation = value; }
        }

        public double Height
        {
            get { return WrappedText.Height; }
            set { WrappedText.Height = value; }
        }

        public double Thickness
        {
            get { return WrappedText.Thickness; }
            set { WrappedText.Thickness = value; }
        }

        public double WidthFactor
        {
            get { return WrappedText.WidthFactor; }
            set { WrappedText.WidthFactor = value; }
        }

        public String TextString
        {
            get { return WrappedText.TextString; }
            set { WrappedText.TextString = value; }
        }

        /// <summary>
        /// Position and AlignmentPoint are converted through TranslatorForAcad on every access, and
        /// the native point changes only when a point is assigned. In AutoCAD, AlignmentPoint
        /// governs placement whenever IsDefaultAlignment is false.
        /// </summary>
        public GePoint3d Position
        {
            get { return TranslatorForAcad.ToPoint3d(WrappedText.Position); }
            set { WrappedText.Position = TranslatorForAcad.ToPoint3d(value); }
        }

        public GePoint3d AlignmentPoint
        {
            get { return TranslatorForAcad.ToPoint3d(WrappedText.AlignmentPoint); }
            set { WrappedText.AlignmentPoint = TranslatorForAcad.ToPoint3d(value); }
        }

        public GeVector3d Normal
        {
            get { return TranslatorForAcad.ToVector3d(WrappedText.Normal); }
            set { WrappedText.Normal = TranslatorForAcad.ToVector3d(value); }
        }
        #endregion

        /// <summary>
        /// Every IText accessor goes through this property. It returns null when the held native
        /// object is not a DBText, and the accessors then throw NullReferenceException.
        /// </summary>
        protected DBText WrappedText { get { return this.WrappedDBObject as DBText; } }
    }

    /// <summary>属性定义类</summary>
    public class ArxAttributeDefinition : ArxText, IAttributeDefinition
    {
        /// <summary>
        /// Creates a native AttributeDefinition that is not yet in any database.
        /// </summary>
        public ArxAttributeDefinition()
            : base(new AttributeDefinition())
        { }
        public ArxAttributeDefinition (AttributeDefinition acadAttDef )
            : base(acadAttDef)
        {
        }
        /// <summary>
        /// Builds the native definition with AutoCAD's position, value, tag, prompt and style
        /// constructor, converting only the position. The style is taken as a native ObjectId, not
        /// an ArxObjectId.
        /// </summary>
        public ArxAttributeDefinition(GePoint3d position, String value, String tag, String prompt, ObjectId  style)
            : base(new AttributeDefinition(TranslatorForAcad.ToPoint3d(position), value, tag, prompt, style))
        {
        }

        /// <summary>
        /// Same pattern as ArxText.Clone, but the copy is recast to AttributeDefinition so the
        /// clone keeps its attribute members.
        /// </summary>
        public override Object Clone()
        {
            return new ArxAttributeDefinition((CloneAcadObject() as AttributeDefinition));
        }

        #region IAttributeDefinition Members

        public bool Constant
        {
            get { return WrappedAttributeDefinition.Constant; }
            set { WrappedAttributeDefinition.Constant = value; }
        }

        public bool Invisible
        {
            get { return WrappedAttributeDefinition.Invisible; }
            set { WrappedAttributeDefinition.Invisible = value; }
        }

        public bool LockPositionInBlock
        {
            get { return WrappedAttributeDefinition.LockPositionInBlock; }
            set { WrappedAttributeDefinition.LockPositionInBlock = value; }
        }

        public bool Verifiable
        {
            get { return WrappedAttributeDefinition.Verifiable; }
            set { WrappedAttributeDefinition.Verifiable = value; }
        }

        public bool Preset
        {
            get { return WrappedAttributeDefinition.Preset; }
            set { WrappedAttributeDefinition.Preset = value; }
        }

        public int FieldLength
        {
            get { return WrappedAttributeDefinition.FieldLength; }
            set { WrappedAttributeDefinition.FieldLength = value; }
        }

        public String Prompt
        {
            get { return WrappedAttributeDefinition.Prompt; }
            set { WrappedAttributeDefinition.Prompt = value; }
        }

        public String Tag
        {
            get { return WrappedAttributeDefinition.Tag; }
            set { WrappedAttributeDefinition.Tag = value; }
        }

        #endregion

        /// <summary>
        /// Internal rather than private so ArxAttributeReference.SetAttributeFromBlock can pass the
        /// native definition to AutoCAD.
        /// </summary>
        internal AttributeDefinition WrappedAttributeDefinition { get { return this.WrappedDBObject as AttributeDefinition; } }
    }

    /// <summary>属性参照类</summary>
    public class ArxAttributeReference : ArxText, IAttributeReference
    {
        public ArxAttributeReference()
            : base(new AttributeReference())
        { }
        public ArxAttributeReference(AttributeReference acadAttRef)
            : base(acadAttRef)
        {
        }
        /// <summary>
        /// Same as the definition constructor without a prompt; the style stays a native ObjectId.
        /// </summary>
        public ArxAttributeReference(GePoint3d position, String value, String tag, ObjectId  style)
            : base(new AttributeReference(TranslatorForAcad.ToPoint3d(position), value, tag, style))
        {
        }

        public override Object Clone()
        {
            // The copy is recast to AttributeReference, so a native copy of any other type yields
            // a wrapper that holds null.
            return new ArxAttributeReference(this.CloneAcadObject () as AttributeReference);
        }

        #region IAttributeReference Members

        /// <summary>
        /// Unwraps the definition and converts the Pelretec transformation to a Matrix3d. AutoCAD
        /// then applies the definition to this reference under that block transform.
        /// </summary>
        public void SetAttributeFromBlock(ArxAttributeDefinition definition, GeTransformation3d blockTransform)
        {
            WrappedAttributeReference.SetAttributeFromBlock(definition.WrappedAttributeDefinition, TranslatorForAcad.ToMatrix3d(blockTransform));
        }
        /// <summary>
        /// Passes only the converted block transform to AutoCAD's single-argument
        /// SetAttributeFromBlock.
        /// </summary>
        public void SetAttributeFromBlock(GeTransformation3d blockTransform)
        {
            WrappedAttributeReference.SetAttributeFromBlock(TranslatorForAcad.ToMatrix3d(blockTransform));
        }

        public bool Invisible
        {
            get { return WrappedAttributeReference.Invisible; }
            set { WrappedAttributeReference.Invisible = value; }
        }

        /// <summary>
        /// IsConstant, IsPreset, IsVerifiable and LockPositionInBlock are read-only here, unlike
        /// the matching settable members on ArxAttributeDefinition.
        /// </summary>
        public bool IsConstant
        {
            get { return WrappedAttributeReference.IsConstant; }
        }

        public bool IsPreset
        {
            get { return WrappedAttributeReference.IsPreset; }
        }

        public bool IsVerifiable
        {
            get { return WrappedAttributeReference.IsVerifiable; }
        }

        public bool LockPositionInBlock
        {
            get { return WrappedAttributeReference.LockPositionInBlock; }
        }

        public int FieldLength
        {
            get { return WrappedAttributeReference.FieldLength; }
            set { WrappedAttributeReference.FieldLength = value; }
        }

        public String Tag
        {
            get { return WrappedAttributeReference.Tag; }
            set { WrappedAttributeReference.Tag = value; }
        }

        #endregion
        /// <summary>
        /// Private counterpart of WrappedAttributeDefinition; it returns null if the held object is
        /// not an AttributeReference.
        /// </summary>
        private AttributeReference WrappedAttributeReference { get { return this.WrappedDBObject as AttributeReference; } }

        #region IAttributeReference Members


        /// <summary>
        /// The cast requires an ArxAttributeDefinition and throws InvalidCastException for any
        /// other implementation. It then defers to the typed overload, which unwraps the native
        /// definition.
        /// </summary>
        public void SetAttributeFromBlock(IAttributeDefinition definition, GeTransformation3d blockTransform)
        {
            SetAttributeFromBlock((ArxAttributeDefinition)definition, blockTransform);
        }

        #endregion
    }
}
