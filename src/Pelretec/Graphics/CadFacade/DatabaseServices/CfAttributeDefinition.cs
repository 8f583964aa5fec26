/*
 * Wraps an attribute definition database object behind the IAttributeDefinition interface and
 * reuses CfText for the text properties it shares. Each property opens the wrapped object through
 * a CfDBObjectAccessor: Read mode for getters, Write mode for setters. It then reads or assigns
 * one matching member of the wrapped object, and the using block disposes the accessor on exit,
 * including when that member throws. Depending on the constructor, the wrapped object is made new
 * by the application's DBObjectFactory, handed in as an existing IAttributeDefinition, or named by
 * an object id.
 */
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Because it derives from CfText, an instance also answers TextString, Height, Position and
    /// the other text properties through the same wrapped object. CfText.ConvertFrom returns this
    /// type when the wrapped text is an IAttributeDefinition.
    /// </summary>
    public class CfAttributeDefinition : CfText, IAttributeDefinition
    {
        /// <summary>
        /// Builds a new attribute definition through the application-wide factory and chains to the
        /// wrapping constructor. Application.Instance is read at construction time.
        /// </summary>
        public CfAttributeDefinition()
            : this(Application.Instance.DBObjectFactory.CreateAttributeDefinition())
        {

        }

        public CfAttributeDefinition(IAttributeDefinition acadAttDef)
            : base(acadAttDef)
        {

        }

        public CfAttributeDefinition(IObjectId id)
            : base(id)
        {

        }

        /// <summary>
        /// Passes position, value, tag, prompt and text style id to the factory unchanged, then
        /// wraps the result the same way the parameterless constructor does.
        /// </summary>
        public CfAttributeDefinition(GePoint3d position, string value, string tag, 
            string prompt, Pelretec.Graphics.Interface.DatabaseServices.IObjectId style)
            : this(Application.Instance.DBObjectFactory.CreateAttributeDefinition(position,
            value, tag, prompt, style))
        {

        }

        /// <summary>
        /// Copies the underlying object through the base CloneWrappedDBObject and wraps the copy in
        /// a new CfAttributeDefinition, so the clone keeps this type instead of dropping to CfText.
        /// The `as` cast gives null if the copy is not an IAttributeDefinition.
        /// </summary>
        public override object Clone()
        {
            return new CfAttributeDefinition(CloneWrappedDBObject() as IAttributeDefinition);
        }

        public bool Constant
        {
            get
            {
                // The value is returned from inside the using block, so Read access is released
                // only after Constant has been read.
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Read))
                {
                    return WrappedAttributeDefinition.Constant;
                }
            }
            set
            {
                // Setters take Write access instead. Every property below repeats this pattern on
                // exactly one member.
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Write))
                {
                    WrappedAttributeDefinition.Constant = value;
                }
            }
        }

        public bool Invisible
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Read))
                {
                    return WrappedAttributeDefinition.Invisible;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Write))
                {
                    WrappedAttributeDefinition.Invisible = value;
                }
            }
        }

        public bool LockPositionInBlock
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Read))
                {
                    return WrappedAttributeDefinition.LockPositionInBlock;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Write))
                {
                    WrappedAttributeDefinition.LockPositionInBlock = value;
                }
            }
        }

        public bool Verifiable
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Read))
                {
                    return WrappedAttributeDefinition.Verifiable;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Write))
                {
                    WrappedAttributeDefinition.Verifiable = value;
                }
            }
        }

        public bool Preset
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Read))
                {
                    return WrappedAttributeDefinition.Preset;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Write))
                {
                    WrappedAttributeDefinition.Preset = value;
                }
            }
        }

        /// <summary>
        /// No range check is made here, so zero or negative lengths reach the wrapped object as
        /// given.
        /// </summary>
        public int FieldLength
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Read))
                {
                    return WrappedAttributeDefinition.FieldLength;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Write))
                {
                    WrappedAttributeDefinition.FieldLength = value;
                }
            }
        }

        public string Prompt
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Read))
                {
                    return WrappedAttributeDefinition.Prompt;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Write))
                {
                    WrappedAttributeDefinition.Prompt = value;
                }
            }
        }

        public string Tag
        {
            get
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Read))
                {
                    return WrappedAttributeDefinition.Tag;
                }
            }
            set
            {
                using (new CfDBObjectAccessor<CfAttributeDefinition, IAttributeDefinition>(this, AccessMode.Write))
                {
                    WrappedAttributeDefinition.Tag = value;
                }
            }
        }

        /// <summary>
        /// Casts the base WrappedDBObject on every call and gives null if it is not an
        /// IAttributeDefinition. In this class it is read only while an accessor is held.
        /// </summary>
        private IAttributeDefinition WrappedAttributeDefinition
        {
            get
            {
                return WrappedDBObject as IAttributeDefinition;
            }
        }
    }
}
