using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.CadFacade.Geometry;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using System;



namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
    /// <summary>
    /// Dimension and its derived classes.
    /// </summary>
    public class CfDimension : CfEntity, IDimension
    {

        #region Constructor

        protected CfDimension(IDimension acadDimension) : base(acadDimension)
        {
        }
        protected CfDimension(IObjectId id) : base(id)
        {
        }

        /// <summary>
        /// Picks the most specific wrapper for a raw dimension. The checks run in order and the
        /// first interface that matches wins, so if one raw object implements more than one of
        /// these interfaces, the earlier check decides its wrapper type. Any other kind of
        /// dimension falls through to a plain CfDimension, which exposes only the members shared by
        /// all dimensions.
        /// </summary>
        public static CfDimension ConvertFrom(IDimension wrappee)
        {
            // Doesn't currently include Legacy dimensions (A, D, O, R) and MText/MLeader driven dimensions

            if(wrappee is IAlignedDimension)
            return new CfAlignedDimension((IAlignedDimension)wrappee);
            // Reached only when the object is not an IAlignedDimension.
            if (wrappee is IPoint3AngularDimension)
                return new CfPoint3AngularDimension((IPoint3AngularDimension)wrappee);
            if (wrappee is ILine2AngularDimension)
                return new CfLine2AngularDimension((ILine2AngularDimension)wrappee);    
            if (wrappee is IArcDimension)
                return new CfArcDimension((IArcDimension)wrappee);
            if (wrappee is IDiametricDimension)
                return new CfDiametricDimension((IDiametricDimension)wrappee);
            // Fallback: the object is wrapped as the base type, with none of the members specific
            // to its kind.
            return new CfDimension(wrappee);
        }




        #endregion


        #region Properties

        /// <summary>
        ///     Gets or sets the dimension style data.
        /// </summary>
        /// <value>
        ///     The dimension style data.
        /// </value>
        public CfDimStyleTableRecord DimstyleData
        {
            get
            {
                // Every member follows this pattern. The dimension is opened for the one call and
                // released when the using block ends, so nothing stays open between calls. Two
                // property reads in a row open the object twice, and two writes are committed as
                // two separate opens.
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    // The new wrapper is built while the dimension is still open for reading. What
                    // comes back is a new CfDimStyleTableRecord on each call, not a cached
                    // instance.
                    return new CfDimStyleTableRecord(access.WrappedDBObject.DimstyleData);
                }
            }
            set
            {
                // The dimension is opened for writing before the style record is opened for
                // reading. The using blocks are disposed in reverse order, so the record is
                // released before the dimension.
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                    using (CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord> wvalue = new CfDBObjectAccessor<CfDimStyleTableRecord, IDimStyleTableRecord>(value, AccessMode.kForRead))
                    {
                        // The raw record is handed over while both objects are open.
                        access.WrappedDBObject.DimstyleData = wvalue.WrappedDBObject;
                    }
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        ///     Creates Dimension text from an MText entity.
        /// </summary>
        /// <param name="dimMText">The MText entity.</param>
        /// <remarks><para>This method can be used to initialize Dimension text
        ///     from an MText entity. It sets the Dimension text string and sets
        ///     the override strings to match the MText entity.</para>
        /// 
        ///     <para>The MText should not include the Dimension measurement text
        ///     entered as &lt;&gt;; Dimension text is converted to lower case text.</para>
        /// </remarks>
        public void FieldFromMText(CfMText dimMText)
        {
            // The dimension is the target here, so it is opened for writing and the MText only for
            // reading. The MText accessor has no variable use of its own; it keeps the MText open
            // while its WrappedMText is passed to the raw call.
            using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
            using (CfDBObjectAccessor<CfMText, IMText> dimMTextAccessor = new CfDBObjectAccessor<CfMText, IMText>(dimMText, AccessMode.kForRead))
            {
                access.WrappedDBObject.FieldFromMText(dimMText.WrappedMText);
            }
        }

        /// <summary>
        ///     Converts Dimension text to an MText entity.
        /// </summary>
        /// <param name="dimMText">The MText entity.</param>
        /// <remarks><para>This method can be used to initialize an MText entity
        ///     from Dimension text. The method does not use the Dimension measurement
        ///     text, &lt;&gt;.</para></remarks>
        public void FieldToMText(CfMText dimMText)
        {
            // This is the reverse direction of FieldFromMText. The dimension is the source and is
            // opened for reading; the MText is the target and is opened for writing.
            using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
            using (CfDBObjectAccessor<CfMText, IMText> dimMTextAccessor = new CfDBObjectAccessor<CfMText, IMText>(dimMText, AccessMode.kForWrite))
            {
                // The MText is changed in place. Nothing is returned.
                access.WrappedDBObject.FieldToMText(dimMText.WrappedMText);
            }
        }
        /// <summary>
        /// Gets or sets the Dimadec Dim var.
        ///   <para>Number of decimal places in the angular dimension.</para> 
        /// </summary>
        public int Dimadec
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimadec;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    // Each setter hands the value to the raw object unchanged. Any range or
                    // validity check is left to the raw dimension.
                    access.WrappedDBObject.Dimadec = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimalt Dim var.
        ///   <para>Alternate units in the dimension.</para> 
        /// </summary>
        public bool Dimalt
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimalt;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimalt = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimaltd Dim var.
        ///   <para>Number of decimal places in alternate units.</para> 
        /// </summary>
        public int Dimaltd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimaltd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimaltd = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimaltf Dim var.
        ///   <para>Alternate unit scale factor.</para> 
        /// </summary>
        public double Dimaltf
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimaltf;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimaltf = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimaltrnd Dim var.
        ///   <para>Rounding factor for alternate units.</para> 
        /// </summary>
        public double Dimaltrnd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimaltrnd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimaltrnd = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimalttd Dim var.
        ///   <para>Number of decimal places in alternate tolerance values.</para> 
        /// </summary>
        public int Dimalttd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimalttd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimalttd = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimalttz Dim var.
        ///   <para>Zero suppression in alternate tolerance values.</para> 
        /// </summary>
        public int Dimalttz
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimalttz;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimalttz = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimaltu Dim var.
        ///   <para>Units in alternate dimensions.</para> 
        /// </summary>
        public int Dimaltu
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimaltu;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimaltu = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimaltz Dim var.
        ///   <para>Zero suppression in alternate units.</para> 
        /// </summary>
        public int Dimaltz
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimaltz;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimaltz = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimapost Dim var.
        ///   <para>Prefix and suffix for alternate tolerance values.</para> 
        /// </summary>
        public string Dimapost
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimapost;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimapost = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimasz Dim var.
        ///   <para>Size of symbols for arrow heads.</para> 
        /// </summary>
        public double Dimasz
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimasz;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimasz = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimatfit Dim var.
        ///   <para>Placement of text and arrows when expanding.</para> 
        /// </summary>
        public int Dimatfit
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimatfit;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimatfit = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimaunit Dim var.
        ///   <para>Display mode of angular units.</para> 
        /// </summary>
        public int Dimaunit
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimaunit;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimaunit = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimazin Dim var.
        ///   <para>Suppression of leading or trailing zeros in angular dimensions.</para> 
        /// </summary>
        public int Dimazin
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimazin;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimazin = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimblk Dim var.
        ///   <para>Block name of dimension block.</para> 
        /// </summary>
        public IObjectId Dimblk
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimblk;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    // Object ids are passed through as they are. This wrapper does not check that
                    // the id refers to a block.
                    access.WrappedDBObject.Dimblk = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimblk1 Dim var.
        ///   <para>Name of first arrow-head block.</para> 
        /// </summary>
        public IObjectId Dimblk1
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimblk1;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimblk1 = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimblk2 Dim var.
        ///   <para>Name of second arrow-head block.</para> 
        /// </summary>
        public IObjectId Dimblk2
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimblk2;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimblk2 = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the DimBlockId Dim var.
        ///   <para>Dimension block id.</para> 
        /// </summary>
        public IObjectId DimBlockId
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.DimBlockId;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.DimBlockId = value;
                }
            }
        }


        /// <summary>
        /// Gets the DimBlockPosition Dim var.
        ///   <para>Dimension block position.</para> 
        /// </summary>
        public GePoint3d DimBlockPosition
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    // Read-only, so there is no setter in this facade.
                    return access.WrappedDBObject.DimBlockPosition;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Dimcen Dim var.
        ///   <para>Size of center mark/lines.</para> 
        /// </summary>
        public double Dimcen
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimcen;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimcen = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimclrd Dim var.
        ///   <para>Dimension Line Color.</para> 
        /// </summary>
        public Color Dimclrd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimclrd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    // Colours are passed through as values of the shared Color type.
                    access.WrappedDBObject.Dimclrd = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimclre Dim var.
        ///   <para>Dimension Extension Line Color.</para> 
        /// </summary>
        public Color Dimclre
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimclre;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimclre = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the DimensionTextColor Dim var.
        ///   <para>Dimension Text Color.</para> 
        /// </summary>
        public Color DimensionTextColor
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.DimensionTextColor;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.DimensionTextColor = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimdec Dim var.
        ///   <para>Number of decimal places.</para> 
        /// </summary>
        public int Dimdec
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimdec;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimdec = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimdle Dim var.
        ///   <para>Dimension line extension.</para> 
        /// </summary>
        public double Dimdle
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimdle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimdle = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimdli Dim var.
        ///   <para>Baseline dimension spacing.</para> 
        /// </summary>
        public double Dimdli
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimdli;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimdli = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimdsep Dim var.
        ///   <para>Decimal separator to use when creating dimensions.</para> 
        /// </summary>
        public char Dimdsep
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimdsep;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    // A single character, passed through unchanged.
                    access.WrappedDBObject.Dimdsep = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the DimensionStyle Dim var.
        ///   <para>Get/Set DimensionStyle.</para> 
        /// </summary>
        public IObjectId DimensionStyle
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.DimensionStyle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    // Sets the style by id. DimstyleData, by contrast, works through a wrapped
                    // table record.
                    access.WrappedDBObject.DimensionStyle = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the DimensionText Dim var.
        ///   <para>Get/Set DimensionText.</para> 
        /// </summary>
        public string DimensionText
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.DimensionText;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    // The text is stored as given. Measurement placeholders are resolved by
                    // FormatMeasurement, not here.
                    access.WrappedDBObject.DimensionText = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimexe Dim var.
        ///   <para>Extension line extension.</para> 
        /// </summary>
        public double Dimexe
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimexe;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimexe = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimexo Dim var.
        ///   <para>Extension line offset.</para> 
        /// </summary>
        public double Dimexo
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimexo;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimexo = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimfrac Dim var.
        ///   <para>Display format for fractions  0=Horizontal, 1=Diagonal or 2=Not stacked.</para> 
        /// </summary>
        public int Dimfrac
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimfrac;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimfrac = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimgap Dim var.
        ///   <para>Gap between dimension line and text.</para> 
        /// </summary>
        public double Dimgap
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimgap;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimgap = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimjust Dim var.
        ///   <para>Horizontal dimension text position.</para> 
        /// </summary>
        public int Dimjust
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimjust;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimjust = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimldrblk Dim var.
        ///   <para>Leader arrow block name.</para> 
        /// </summary>
        public IObjectId Dimldrblk
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimldrblk;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimldrblk = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimlfac Dim var.
        ///   <para>Linear dimension scaling factor.</para> 
        /// </summary>
        public double Dimlfac
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimlfac;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimlfac = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimlim Dim var.
        ///   <para>Generate dimension limits.</para> 
        /// </summary>
        public bool Dimlim
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimlim;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimlim = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimlunit Dim var.
        ///   <para>Linear unit format.</para> 
        /// </summary>
        public int Dimlunit
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimlunit;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimlunit = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimlwd Dim var.
        ///   <para>Get/Set Dimlwd.</para> 
        /// </summary>
        public LineWeight Dimlwd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimlwd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimlwd = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimlwe Dim var.
        ///   <para>Get/Set Dimlwe.</para> 
        /// </summary>
        public LineWeight Dimlwe
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimlwe;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimlwe = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimpost Dim var.
        ///   <para>Prefix and suffix for the primary units text.</para> 
        /// </summary>
        public string Dimpost
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimpost;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimpost = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimrnd Dim var.
        ///   <para>Rounding factor for linear dimensions.</para> 
        /// </summary>
        public double Dimrnd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimrnd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimrnd = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimsah Dim var.
        ///   <para>Draws separate arrows for each dimension line.</para> 
        /// </summary>
        public bool Dimsah
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimsah;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimsah = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimscale Dim var.
        ///   <para>Overall scale factor.</para> 
        /// </summary>
        public double Dimscale
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimscale;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimscale = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimsd1 Dim var.
        ///   <para>Suppress the first dimension line.</para> 
        /// </summary>
        public bool Dimsd1
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimsd1;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimsd1 = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimsd2 Dim var.
        ///   <para>Suppress the second dimension line.</para> 
        /// </summary>
        public bool Dimsd2
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimsd2;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimsd2 = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimse1 Dim var.
        ///   <para>Suppress the first extension line.</para> 
        /// </summary>
        public bool Dimse1
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimse1;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimse1 = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimse2 Dim var.
        ///   <para>Suppress the second extension line.</para> 
        /// </summary>
        public bool Dimse2
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimse2;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimse2 = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimsoxd Dim var.
        ///   <para>Suppress outside dimensions.</para> 
        /// </summary>
        public bool Dimsoxd
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimsoxd;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimsoxd = value;
                }
            }
        }

        /// <summary>
        /// Explicit interface implementation that routes interface callers through the public
        /// wrapper property above, so they use the same open-per-call access.
        /// </summary>
        IDimStyleTableRecord IDimension.DimstyleData
        {
            get
            {
                // Returns the CfDimStyleTableRecord wrapper typed as the interface.
                return DimstyleData;
            }
            set
            {
                // The cast uses "as", so an IDimStyleTableRecord of any other class arrives in the
                // public setter as null.
                DimstyleData = value as CfDimStyleTableRecord;
            }

        }


        /// <summary>
        /// Gets or sets the Dimtad Dim var.
        ///   <para>Placement of text above/below line when not horizontal.</para> 
        /// </summary>
        public int Dimtad
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtad;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtad = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtdec Dim var.
        ///   <para>Number of decimal places in tolerance values.</para> 
        /// </summary>
        public int Dimtdec
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtdec;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtdec = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtfac Dim var.
        ///   <para>Scale factor for text height fractions when creating tolerance values.</para> 
        /// </summary>
        public double Dimtfac
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtfac;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtfac = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtih Dim var.
        ///   <para>Suppress extension line inside relocated dimension text when its extension lines exceed a specifed limit.</para> 
        /// </summary>
        public bool Dimtih
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtih;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtih = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtix Dim var.
        ///   <para>Controls the placement of text inside the extension lines of a dimension.</para> 
        /// </summary>
        public bool Dimtix
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtix;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtix = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtm Dim var.
        ///   <para>Minus tolerance.</para> 
        /// </summary>
        public double Dimtm
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtm;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtm = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtmove Dim var.
        ///   <para>Dimension line and text placement when text is moved.</para> 
        /// </summary>
        public int Dimtmove
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtmove;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtmove = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtofl Dim var.
        ///   <para>Force extension lines between extension line origins when text is placed outside.</para> 
        /// </summary>
        public bool Dimtofl
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtofl;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtofl = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtoh Dim var.
        ///   <para>Relocated dimension text is drawn with its horizontal axis parallel to a dimension line.</para> 
        /// </summary>
        public bool Dimtoh
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtoh;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtoh = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtol Dim var.
        ///   <para>Generate dimension tolerance.</para> 
        /// </summary>
        public bool Dimtol
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtol;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtol = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtolj Dim var.
        ///   <para>Vertical justification for tolerance values.</para> 
        /// </summary>
        public int Dimtolj
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtolj;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtolj = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtp Dim var.
        ///   <para>Plus toleranec.</para> 
        /// </summary>
        public double Dimtp
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtp;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtp = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtsz Dim var.
        ///   <para>Size of tick marks instead of arrow heads.</para> 
        /// </summary>
        public double Dimtsz
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtsz;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtsz = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtvp Dim var.
        ///   <para>Controls vertical placement of text above/below the dimension line.</para> 
        /// </summary>
        public double Dimtvp
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtvp;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtvp = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtxsty Dim var.
        ///   <para>Text style.</para> 
        /// </summary>
        public IObjectId Dimtxsty
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtxsty;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtxsty = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the DimensionTextHeight Dim var.
        ///   <para>Dimension Text Height.</para> 
        /// </summary>
        public double DimensionTextHeight
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.DimensionTextHeight;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.DimensionTextHeight = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimtzin Dim var.
        ///   <para>Controls suppression of zeros in tolerance values.</para> 
        ///  
        ///    <para>Values  Meaning</para> 
        /// 
        ///    <para>0       Suppress zero feet and precisely zero inches.</para> 
        /// 
        ///    <para>1       Include zero feet and precisely zero inches.</para> 
        /// 
        ///    <para>2       Include zero feet and suppress zero inches.</para> 
        /// 
        ///    <para>3       Include zero inches and suppress zero feet.</para> 
        /// </summary>
        public int Dimtzin
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimtzin;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimtzin = value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the Dimupt Dim var.
        ///   <para>Enables overriding the vertical text placement.</para> 
        /// </summary>
        public bool Dimupt
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimupt;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimupt = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Dimzin Dim var.
        ///   <para>Get/Set Dimzin.</para> 
        /// </summary>
        public int Dimzin
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Dimzin;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Dimzin = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Elevation Dim var.
        ///   <para>Elevation.</para> 
        /// </summary>
        public double Elevation
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Elevation;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Elevation = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the HorizontalRotation Dim var.
        ///   <para>Get/Set HorizontalRotation.</para> 
        /// </summary>
        public double HorizontalRotation
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.HorizontalRotation;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.HorizontalRotation = value;
                }
            }
        }


        /// <summary>
        /// Gets the Measurement Dim var.
        ///   <para>Dimension measurement.</para> 
        /// </summary>
        public double Measurement
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    // Read-only, so there is no setter in this facade.
                    return access.WrappedDBObject.Measurement;
                }
            }
        }


        /// <summary>
        /// Gets or sets the Normal Dim var.
        ///   <para>Normal.</para> 
        /// </summary>
        public GeVector3d Normal
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.Normal;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.Normal = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the TextAttachment Dim var.
        ///   <para>Get/Set TextAttachment.</para> 
        /// </summary>
        public AttachmentPoint TextAttachment
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.TextAttachment;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.TextAttachment = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the TextLineSpacingFactor Dim var.
        ///   <para>Get/Set TextLineSpacingFactor.</para> 
        /// </summary>
        public double TextLineSpacingFactor
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.TextLineSpacingFactor;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.TextLineSpacingFactor = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the TextLineSpacingStyle Dim var.
        ///   <para>Get/Set TextLineSpacingStyle.</para> 
        /// </summary>
        public LineSpacingStyle TextLineSpacingStyle
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.TextLineSpacingStyle;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.TextLineSpacingStyle = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the TextPosition Dim var.
        ///   <para>Get/Set TextPosition.</para> 
        /// </summary>
        public GePoint3d TextPosition
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.TextPosition;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.TextPosition = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the TextRotation Dim var.
        ///   <para>Get/Set TextRotation.</para> 
        /// </summary>
        public double TextRotation
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.TextRotation;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.TextRotation = value;
                }
            }
        }


        /// <summary>
        /// Gets or sets the UsingDefaultTextPosition Dim var.
        ///   <para>Get/Set UsingDefaultTextPosition.</para> 
        /// </summary>
        public bool UsingDefaultTextPosition
        {
            get
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForRead, true, true))
                {
                    return access.WrappedDBObject.UsingDefaultTextPosition;
                }
            }
            set
            {
                using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                {
                    access.WrappedDBObject.UsingDefaultTextPosition = value;
                }
            }
        }
        #endregion


        /// <summary>
        ///     Creates Dimension text from an MText entity.
        /// </summary>
        /// <param name="dimMText">The MText entity.</param>
        /// <remarks><para>This method can be used to initialize Dimension text
        ///     from an MText entity. It sets the Dimension text string and sets
        ///     the override strings to match the MText entity.</para>
        /// 
        ///     <para>The MText should not include the Dimension measurement text
        ///     entered as &lt;&gt;; Dimension text is converted to lower case text.</para>
        /// </remarks>
        public void FieldFromMText(IMText dimMText)
        {
            // The cast uses "as": an IMText that is not a CfMText is passed on as null.
            FieldFromMText(dimMText as CfMText);
        }

        /// <summary>
        ///     Converts Dimension text to an MText entity.
        /// </summary>
        /// <param name="dimMText">The MText entity.</param>
        /// <remarks><para>This method can be used to initialize an MText entity
        ///     from Dimension text. The method does not use the Dimension measurement
        ///     text, &lt;&gt;</para></remarks>
        public void FieldToMText(IMText dimMText)
        {
            // The cast uses "as": an IMText that is not a CfMText is passed on as null.
            FieldToMText(dimMText as CfMText);
        }

        /// <summary>
        ///     Enters measurement text into the Dimension text.
        /// </summary>
        /// <param name="measurement">Measurement value to enter.</param>
        /// <param name="dimensionText">Dimension text.</param>
        /// <returns>The Dimension text with its measurement text.</returns>
        /// <remarks><para>This method enters a Dimension value in the place of
        ///     the &lt;&gt; entered in the Dimension text. The measurement value
        ///     should be formatted according to the Dimensioning settings.
        ///     The method uses the Dimdsep setting to replace the period with
        ///     any other form of Dimension.</para>
        /// 
        ///     <para>The Dimension text button in the AutoCAD Dimension Editor
        ///     uses this function to replace the measurement into the Dimension
        ///     text. It would replace 255 into the Dimension text Linear &lt;&gt;mm
        ///     as Linear 255mm, for example.</para>
        /// 
        /// </remarks>

        public string FormatMeasurement(double measurement, string dimensionText)
        {
            // Opens the dimension for writing for the length of the call, and returns whatever
            // string the raw object produces.
            using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                return access.WrappedDBObject.FormatMeasurement(measurement, dimensionText);
        }
        /// <summary>
        /// GenerateLayout recomputes the block associated
        /// with the dimension and calls RecomputeDimensionBlock.
        /// </summary>
        public void GenerateLayout()
        {
            // Opened for writing because the raw call rebuilds the dimension's block.
            using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                access.WrappedDBObject.GenerateLayout();
        }

        /// <summary>
        /// Forces Dimension to regenerate the Dimension block.
        /// If forceUpdate is false, an update is only performed if
        /// the Dimension cannot detect that a valid Dimension block exists.
        /// 
        /// There is no method to request that the Dimension recompute its measurement.
        /// </summary>
        /// <param name="forceUpdate"></param>
        public void RecomputeDimensionBlock(bool forceUpdate)
        {
            // forceUpdate is passed straight through. When it is false, the raw object decides
            // whether its block needs rebuilding.
            using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                access.WrappedDBObject.RecomputeDimensionBlock(forceUpdate);        }
        /// <summary>
        /// Removes the field associated with the Dimension's dimension text.
        /// </summary>
        public void RemoveTextField()
        {
            // Opened for writing because the raw call changes the dimension's text field.
            using (CfDBObjectAccessor<CfDimension, IDimension> access = new CfDBObjectAccessor<CfDimension, IDimension>(this, AccessMode.kForWrite, true, true))
                access.WrappedDBObject.RemoveTextField();
        }

    }


}
