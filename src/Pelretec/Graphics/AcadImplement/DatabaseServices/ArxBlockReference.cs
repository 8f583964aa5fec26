/*
 * Wraps an AutoCAD BlockReference so the rest of the program can read and edit a block insert
 * through the IBlockReference interface and its own geometry types. Each property reads or writes
 * the wrapped object held by the base class. Points, vectors, matrices and scale factors are
 * translated through TranslatorForAcad on the way in and on the way out. The constructors that
 * take a position create a new BlockReference and store it through AcadBlockReference, while the
 * first constructor wraps an existing one. Attribute references are turned into new
 * ArxAttributeReference wrappers on each read, and the explicit interface members expose the typed
 * members again under the interface types.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using GCV3d = Pelretec.Graphics.GeometricProcessor.GeVector3d;
using DBMod = Pelretec.Graphics.Interface.DatabaseServices;
using GELibMod = Pelretec.Graphics.Interface;
using GeometricTranslator = Pelretec.Graphics.GeometricTranslator;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;


namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    using GeometricModel = Pelretec.Graphics.GeometricProcessor;
    public class ArxBlockReference : ArxEntity, Pelretec.Graphics.Interface.DatabaseServices.IBlockReference
    {
        #region Constructors.
        
        public ArxBlockReference(Autodesk.AutoCAD.DatabaseServices.BlockReference acadBRef)
            : 
            base(acadBRef)
        {
        }

        /// <summary>
        /// Builds a new native block reference at pos that points to the given block's record.
        /// base() starts with nothing wrapped, so the setter on AcadBlockReference supplies the
        /// object.
        /// </summary>
        public ArxBlockReference(GeometricModel.GePoint3d pos, ArxBlock blockTableRecord) 
            : 
            base()
        {
            AcadBlockReference = new Autodesk.AutoCAD.DatabaseServices.BlockReference(GeometricTranslator.TranslatorForAcad.ToPoint3d(pos), (Autodesk.AutoCAD.DatabaseServices.ObjectId)blockTableRecord.Id);
        }
        
        public ArxBlockReference(GeometricModel.GePoint3d pos, DBMod.IObjectId blockTableRecordId)
            : 
            base()
        {
            // The interface id must be an ArxObjectId. The double cast unwraps it to the native
            // ObjectId, and any other implementation fails the first cast.
            AcadBlockReference = new Autodesk.AutoCAD.DatabaseServices.BlockReference(GeometricTranslator.TranslatorForAcad.ToPoint3d(pos), (Autodesk.AutoCAD.DatabaseServices.ObjectId)(ArxObjectId)blockTableRecordId);
        }

        #endregion

        #region Public interface.

        public IList<ArxAttributeReference> AttributeCollection
        {
            get
            {
                // A new list of new wrappers is built on every read, so changes to the list itself
                // do not reach the block reference.
                return ConvertAttributeCollection(AcadBlockReference.AttributeCollection);
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when the native collection is null or has no
        /// entries, so callers must check for null. Each entry is an ObjectId opened for read
        /// through GetObject, which works through the database's top transaction, so one must be
        /// active. An entry that is not an AttributeReference is wrapped as null by the as cast.
        /// </summary>
        private IList<ArxAttributeReference> ConvertAttributeCollection(AttributeCollection atts)
        {
            if (null == atts)
                return null;
            
            if(atts.Count < 1)
                return null;
            
            IList<ArxAttributeReference> attList = new List<ArxAttributeReference>();
            System.Collections.IEnumerator enumAtts = atts.GetEnumerator();

            while(enumAtts.MoveNext())
            {
                attList.Add(new ArxAttributeReference(((ObjectId)enumAtts.Current).GetObject(OpenMode.ForRead) as AttributeReference));
            }
            return attList;
        }
                
        public ArxObjectId BlockTableRecord
        {
            get
            {
                // Converts by explicit casts between the native ObjectId and ArxObjectId in both
                // directions.
                return (ArxObjectId)AcadBlockReference.BlockTableRecord;
            }

            set
            {
                AcadBlockReference.BlockTableRecord = (Autodesk.AutoCAD.DatabaseServices.ObjectId)value;
            }
        }
        
        public GeometricModel.GeTransformation3d BlockTransform
        {
            get
            {
                return GeometricTranslator.TranslatorForAcad.ToTransformation3d(AcadBlockReference.BlockTransform);
            }
            
            set
            {
                AcadBlockReference.BlockTransform = GeometricTranslator.TranslatorForAcad.ToMatrix3d(value) ;
            }
        }

        public GeometricModel.GeVector3d Normal
        {
            get
            {
                return GeometricTranslator.TranslatorForAcad.ToVector3d(AcadBlockReference.Normal);
            }
            
            set
            {
                AcadBlockReference.Normal = GeometricTranslator.TranslatorForAcad.ToVector3d(value) ;
            }
        }

        public GeometricModel.GePoint3d Location
        {
            get
            {
                return GeometricTranslator.TranslatorForAcad.ToPoint3d(AcadBlockReference.Position);
            }
            
            set
            {
                AcadBlockReference.Position = GeometricTranslator.TranslatorForAcad.ToPoint3d(value);
            }
        }
        
        public double Rotation
        {
            get
            {
                // Passed through unchanged, in radians as AutoCAD stores it.
                return AcadBlockReference.Rotation ;
            }
            
            set
            {
                AcadBlockReference.Rotation = value ;
            }
        }
        
        public GeometricModel.GeVector3d ScaleFactors
        {
            get
            {
                // Scale3d.ToArray yields X, Y and Z in that order, which matches the component
                // order the setter writes back.
                return new GeometricModel.GeVector3d(AcadBlockReference.ScaleFactors.ToArray()) ;
            }
            
            set
            {
                AcadBlockReference.ScaleFactors = new Scale3d(value.X, value.Y, value.Z) ;
            }
        }

        #endregion
        
        #region Overridden members.
        
        /// <summary>
        /// Wraps the object returned by CloneAcadObject. If that is not a BlockReference, the new
        /// wrapper holds null.
        /// </summary>
        public override object Clone()
        {
            return new ArxBlockReference(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.BlockReference);
        }

        #endregion
        
        #region Management of data that is wrapped.

        protected BlockReference AcadBlockReference
        {
            get
            {
                // The as cast yields null if the base holds some other object type, and every
                // property above then throws a NullReferenceException.
                return WrappedDBObject as BlockReference;
            }
            
            set
            {
                WrappedDBObject = value;
            }
        }
        
        #endregion
        
        /// <summary>
        /// Copies into a new list because IList&lt;ArxAttributeReference&gt; cannot be converted to
        /// IList&lt;IAttributeReference&gt;, since generic lists are invariant. Null from the typed
        /// property is passed on as null.
        /// </summary>
        System.Collections.Generic.IList<Pelretec.Graphics.Interface.DatabaseServices.IAttributeReference> Pelretec.Graphics.Interface.DatabaseServices.IBlockReference.AttributeCollection
        {
            get
            {
                IList<ArxAttributeReference> attCollection = this.AttributeCollection;
                if (null == attCollection)
                    return null;

                List<Pelretec.Graphics.Interface.DatabaseServices.IAttributeReference> retAttAryLst = new List<Pelretec.Graphics.Interface.DatabaseServices.IAttributeReference>();
                
                foreach (ArxAttributeReference att in attCollection)
                { 
                    retAttAryLst.Add(att);
                }
                return retAttAryLst;
            }
        }

        Pelretec.Graphics.Interface.DatabaseServices.IObjectId Pelretec.Graphics.Interface.DatabaseServices.IBlockReference.BlockTableRecord
        {
            get
            {
                return BlockTableRecord;
            }

            set
            {
                // Only an ArxObjectId is accepted here, and other IObjectId implementations fail
                // this cast.
                BlockTableRecord = (ArxObjectId)value;
            }
        }
    }
}
