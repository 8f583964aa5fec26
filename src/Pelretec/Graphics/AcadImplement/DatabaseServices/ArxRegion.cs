/*
 * Wraps an AutoCAD Region behind IRegion and passes area, perimeter, normal and null-state reads
 * straight to the native object. It also runs boolean operations between two wrapped regions.
 * Static helpers build regions from curve wrappers through Region.CreateFromCurves and return
 * either a collection of all regions or only the first one. The native object is reached through
 * WrappedRegion, an as cast of the base's wrapped entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using DBMod = Pelretec.Graphics.Interface.DatabaseServices;
using GELibMod = Pelretec.Graphics.Interface;
using GeometricTranslator = Pelretec.Graphics.GeometricTranslator;
using AcadApp = Autodesk.AutoCAD.ApplicationServices.Application;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Colors;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    using GeometricModel = Pelretec.Graphics.GeometricProcessor;
    public class ArxRegion : ArxEntity, Pelretec.Graphics.Interface.DatabaseServices.IRegion
    {
        #region Constructors

        public ArxRegion(Autodesk.AutoCAD.DatabaseServices.Region acadRgn)
            : 
            base(acadRgn)
        {
        }
        #endregion
        
        #region Interface IRegion members implementation

        public  double Area
        {
            get
            {
                return WrappedRegion.Area;
            }
        }
        
        public bool IsNull
        {
            get
            {
                return WrappedRegion.IsNull;
            }
        }
        
        public GeometricModel.GeVector3d Normal
        {
            get
            {
                return GeometricTranslator.TranslatorForAcad.ToVector3d(WrappedRegion.Normal);
            }
        }
        
        public double Perimeter
        {
            get
            {
                return WrappedRegion.Perimeter;
            }
        }
        
        public void BooleanOperation(GELibMod.GeBooleanOperationType operation, Pelretec.Graphics.Interface.DatabaseServices.IRegion otherRegion) 
        {
            // The as cast turns any IRegion that is not an ArxRegion into null. That null then
            // fails with a NullReferenceException when the typed overload reads its wrapped
            // region.
            BooleanOperation(operation,otherRegion as ArxRegion);
        }
        #endregion

        #region Overridden base members

        public override object Clone()
        {
            return new ArxRegion(CloneAcadObject() as Autodesk.AutoCAD.DatabaseServices.Region);
        }

        #endregion
        /// <summary>
        /// Returns null when the wrapped curve collection is null, when AutoCAD builds no regions,
        /// or when any exception occurs. Exceptions are reported to ErrorManager instead of being
        /// thrown.
        /// </summary>
        public static ArxDBObjectCollection CreateRegionsFromCurves(ArxDBObjectCollection curveSegments)
        {
            Autodesk.AutoCAD.DatabaseServices.DBObjectCollection acadCurves = null;
            Autodesk.AutoCAD.DatabaseServices.DBObjectCollection acadRgnColl = null;
            ArxDBObjectCollection retCollection = null;
            try
            {
                acadCurves = curveSegments.WrappedDBObjectCollection;
                if (acadCurves == null) return null;
                acadRgnColl = Autodesk.AutoCAD.DatabaseServices.Region.CreateFromCurves(acadCurves);
                if (null != acadRgnColl && 0 < acadRgnColl.Count)
                {
                    retCollection = new ArxDBObjectCollection(acadRgnColl);
                }
            }
            catch (System.Exception ex)
            {
                ErrorManager.Error(ex);
            }
            finally
            {
                // Runs on every path, including the early return and after an exception. It
                // disposes both the caller's wrapped curve collection and the native region
                // collection.
                if (acadCurves != null) acadCurves.Dispose();
                if (acadRgnColl != null) acadRgnColl.Dispose();
            }
            return retCollection;
        }
        public static ArxDBObjectCollection CreateRegionsFromCurves(params ArxDBObject[] curveSegments)
        {
            // The array is wrapped in a new collection so the other overload can hand it to
            // AutoCAD as one DBObjectCollection.
            ArxDBObjectCollection curves = new ArxDBObjectCollection();
            curves.AddRange(curveSegments);
            return CreateRegionsFromCurves(curves);
        }
        public void BooleanOperation(GELibMod.GeBooleanOperationType operation, ArxRegion otherRegion)
        {
             // The enum cast maps by numeric value, so the two boolean operation enums must share
             // values. AutoCAD writes the result into this region and uses otherRegion as the
             // second operand.
             WrappedRegion.BooleanOperation((BooleanOperationType)operation, otherRegion.WrappedRegion);
        }
        /// <summary>
        /// Keeps only the first region. When three are built, the first is returned and the other
        /// two are disposed. Returns null when none are built or when the first is not an
        /// ArxRegion.
        /// </summary>
        public static ArxRegion CreateFromCurves(params ArxDBObject[] curveSegments)
        {
            ArxRegion retRgn = null;
            ArxDBObjectCollection arxRgnColl = CreateRegionsFromCurves(curveSegments);
            if (null != arxRgnColl && 0 < arxRgnColl.Count)
            {
                retRgn = arxRgnColl[0] as ArxRegion;    //	returning the first one
                if (1 < arxRgnColl.Count)     // If residual regions exist, discard them.
                {
                    List<ArxDBObject>.Enumerator enumArxRgnColl = arxRgnColl.GetEnumerator();
                    // Skips the first entry, which is the region being returned, so only the rest
                    // are disposed.
                    enumArxRgnColl.MoveNext();
                    while (enumArxRgnColl.MoveNext())
                    {
                        (enumArxRgnColl.Current as ArxRegion).Dispose();
                    }
                }
            }
            return retRgn;
        }

        #region Internal method used in this class

        internal Autodesk.AutoCAD.DatabaseServices.Region WrappedRegion
        {
            get
            {
                return WrappedEntity as Autodesk.AutoCAD.DatabaseServices.Region;
            }
        }
        
        #endregion
    }
}
