/*
 * Wraps an attribute reference database object behind IAttributeReference and reuses CfText for
 * the text properties. Properties follow the same accessor pattern as CfAttributeDefinition: Read
 * access around getters, Write access around setters, each released when its using block ends.
 * Here the constant, preset, verifiable and position-lock flags can only be read. The
 * SetAttributeFromBlock overloads pass a block transform, and optionally a definition, down to the
 * wrapped reference.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    public class CfAttributeReference : CfText, IAttributeReference
    {
        public CfAttributeReference()
            : this(Application.Instance.DBObjectFactory.CreateAttributeReference())
        {

        }

        public CfAttributeReference(IAttributeReference acadAttRef)
            : base(acadAttRef)
        {

        }

        public CfAttributeReference(IObjectId id)
            : base(id)
        {

        }

        public CfAttributeReference(GePoint3d position, 
            string value, string tag, IObjectId style)
            : this(Application.Instance.DBObjectFactory.CreateAttributeReference(position,
            value, tag, style))
        {

        }

        public override object Clone()
        {
            return new CfAttributeReference(CloneWrappedDBObject() as IAttributeReference);
        }

        /// <summary>
        /// Holds Write access on this reference and, nested inside it, Read access on the
        /// definition while the wrapped reference copies from it; the inner accessor is disposed
        /// first, then the outer. The wrapped reference receives the definition accessor's
        /// WrappedDBObject, which is the wrapped IAttributeDefinition, not the
        /// CfAttributeDefinition wrapper.
        /// </summary>
        public void SetAttributeFromBlock(CfAttributeDefinition definition, 
            GeTransformation3d blockTransform)
        {
            using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Write))
            {
                using (CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition> accDefinition =
                    new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(definition, AccessMode.Read))
                {
                    WrappedAttributeReference.SetAttributeFromBlock(accDefinition.WrappedDBObject,
                        blockTransform);
                }
            }
        }

        public bool Invisible
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Read))
                {
                    return WrappedAttributeReference.Invisible;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Write))
                {
                    WrappedAttributeReference.Invisible = value;
                }
            }
        }

        /// <summary>
        /// Unlike CfAttributeDefinition.Constant, this flag has no setter, and the same holds for
        /// IsPreset, IsVerifiable and LockPositionInBlock below.
        /// </summary>
        public bool IsConstant
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Read))
                {
                    return WrappedAttributeReference.IsConstant;
                }
            }
        }

        public bool IsPreset
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Read))
                {
                    return WrappedAttributeReference.IsPreset;
                }
            }
        }

        public bool IsVerifiable
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Read))
                {
                    return WrappedAttributeReference.IsVerifiable;
                }
            }
        }

        public bool LockPositionInBlock
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Read))
                {
                    return WrappedAttributeReference.LockPositionInBlock;
                }
            }
        }

        public int FieldLength
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Read))
                {
                    return WrappedAttributeReference.FieldLength;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Write))
                {
                    WrappedAttributeReference.FieldLength = value;
                }
            }
        }

        public string Tag
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Read))
                {
                    return WrappedAttributeReference.Tag;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Write))
                {
                    WrappedAttributeReference.Tag = value;
                }
            }
        }

        /// <summary>
        /// Without a definition, only this reference is opened, in Write mode, and the transform is
        /// passed on by itself.
        /// </summary>
        public void SetAttributeFromBlock(GeTransformation3d blockTransform)
        {
            using (new CfDBObjectAccessor<CfAttributeReference, IAttributeReference>(this, AccessMode.Write))
            {
                WrappedAttributeReference.SetAttributeFromBlock(blockTransform);
            }
        }

        /// <summary>
        /// The explicit cast accepts only a CfAttributeDefinition; any other IAttributeDefinition
        /// implementation throws InvalidCastException before any accessor is opened. A null
        /// definition passes the cast and reaches the overload above.
        /// </summary>
        public void SetAttributeFromBlock(IAttributeDefinition definition, GeTransformation3d blockTransform)
        {
            SetAttributeFromBlock((CfAttributeDefinition)definition, blockTransform);
        }

        /// <summary>
        /// The same as-cast helper as in CfAttributeDefinition; it gives null when the wrapped
        /// object is not an IAttributeReference.
        /// </summary>
        private IAttributeReference WrappedAttributeReference
        {
            get
            {
                return WrappedDBObject as IAttributeReference;
            }
        }
    }
}
