/*
 * Wraps a single-line text database object behind IDBText and serves as the base for the attribute
 * definition and attribute reference wrappers. Every property opens a CfDBObjectAccessor on this
 * wrapper, in Read mode for getters and Write mode for setters. It touches one member of the
 * wrapped IDBText and lets the using block dispose the accessor on exit. ConvertFrom is the entry
 * point when the concrete kind of an IDBText is unknown, because it returns the most specific
 * wrapper, while the constructors here always produce a plain CfText.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// WrappedDBObject, CloneWrappedDBObject and the object-id construction come from CfEntity;
    /// this class adds only the text-specific members.
    /// </summary>
    public class CfText : CfEntity, IDBText
    {
        /// <summary>
        /// Creates a new text object through the DBObjectFactory of Application.Instance, read at
        /// construction time, and wraps it.
        /// </summary>
        public CfText()
            : this(Application.Instance.DBObjectFactory.CreateText())
        {

        }

        public CfText(IDBText acadText)
            : base(acadText)
        {

        }

        public CfText(IObjectId id)
            : base(id)
        {

        }

        /// <summary>
        /// Chooses the wrapper from the runtime interfaces of wrappee, tested in order:
        /// IAttributeDefinition, then IAttributeReference, then plain CfText. An object
        /// implementing only IAttributeReference fails the first test and comes back as a
        /// CfAttributeReference typed as CfText. One implementing both comes back as a
        /// CfAttributeDefinition, because that test runs first. A null wrappee fails both `is`
        /// tests and goes to the CfText constructor.
        /// </summary>
        public static CfText ConvertFrom(IDBText wrappee)
        {
            if (wrappee is IAttributeDefinition)
            {
                return new CfAttributeDefinition((IAttributeDefinition)wrappee);
            }

            if (wrappee is IAttributeReference)
            {
                return new CfAttributeReference((IAttributeReference)wrappee);
            }

            return new CfText(wrappee);
        }

        /// <summary>
        /// Each subclass overrides Clone again so its clone keeps the subclass type; here the copy
        /// is cast to IDBText and wrapped in a plain CfText.
        /// </summary>
        public override object Clone()
        {
            return new CfText(CloneWrappedDBObject() as IDBText);
        }

        public TextHorizontalMode HorizontalMode
        {
            get
            {
                // This property reaches the wrapped object through the accessor's own
                // WrappedDBObject, which the generic argument types as IDBText. The properties
                // below reach the same object through the WrappedDBText helper while the accessor
                // is held.
                using (CfDBObjectAccessor<CfText, IDBText> accessor =
                    new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return accessor.WrappedDBObject.HorizontalMode;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfText, IDBText> accessor =
                    new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    accessor.WrappedDBObject.HorizontalMode = value;
                }
            }
        }

        public TextVerticalMode VerticalMode
        {
            get
            {
                // Returning from inside the block keeps the accessor open until VerticalMode has
                // been read.
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.VerticalMode;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.VerticalMode = value;
                }
            }
        }

        /// <summary>
        /// The wrapped object reports this value and there is no setter.
        /// </summary>
        public bool IsDefaultAlignment
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.IsDefaultAlignment;
                }
            }
        }

        public bool IsMirroredInX
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.IsMirroredInX;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.IsMirroredInX = value;
                }
            }
        }

        public bool IsMirroredInY
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.IsMirroredInY;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.IsMirroredInY = value;
                }
            }
        }

        /// <summary>
        /// Oblique, Rotation, Height, Thickness and WidthFactor pass through as given, with no unit
        /// conversion or range check in this wrapper.
        /// </summary>
        public double Oblique
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.Oblique;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.Oblique = value;
                }
            }
        }

        public double Rotation
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.Rotation;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.Rotation = value;
                }
            }
        }

        public double Height
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.Height;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.Height = value;
                }
            }
        }

        public double Thickness
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.Thickness;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.Thickness = value;
                }
            }
        }

        public double WidthFactor
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.WidthFactor;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.WidthFactor = value;
                }
            }
        }

        public string TextString
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.TextString;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.TextString = value;
                }
            }
        }

        /// <summary>
        /// The style is exchanged as an IObjectId rather than as a style object.
        /// </summary>
        public IObjectId TextStyle
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.TextStyle;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.TextStyle = value;
                }
            }
        }

        /// <summary>
        /// Position and AlignmentPoint are separate properties; this wrapper sets each on its own
        /// and keeps no link between them.
        /// </summary>
        public GePoint3d Position
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.Position;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.Position = value;
                }
            }
        }

        public GePoint3d AlignmentPoint
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.AlignmentPoint;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.AlignmentPoint = value;
                }
            }
        }

        public GeVector3d Normal
        {
            get
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Read))
                {
                    return WrappedDBText.Normal;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfText, IDBText>(this, AccessMode.Write))
                {
                    WrappedDBText.Normal = value;
                }
            }
        }

        /// <summary>
        /// Casts the base WrappedDBObject on every call and gives null if it is not an IDBText. It
        /// is used only while an accessor is held.
        /// </summary>
        private IDBText WrappedDBText
        {
            get
            {
                return WrappedDBObject as IDBText;
            }
        }
    }
}
