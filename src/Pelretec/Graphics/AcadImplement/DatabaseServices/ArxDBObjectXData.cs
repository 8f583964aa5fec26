/*
 * Wraps an AutoCAD ResultBuffer to build and read extended data through the IDBObjectExtendedData
 * interfaces. The writer class appends typed values, and each Add helper chooses the DXF group
 * code and translates geometry types to AutoCAD points or vectors. The enumerator class walks the
 * same buffer and converts each current value back. Each Current accessor only converts or casts
 * Current.Value, so the reader has to call the accessor that matches how the value was written.
 * Dispose releases the buffer.
 */
using System;
using System.Collections.Generic;
using AutodeskAcad = Autodesk.AutoCAD;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using GTranslator = Pelretec.Graphics.GeometricTranslator;
using DBService = Pelretec.Graphics.Interface.DatabaseServices;
using System.Collections;
using Autodesk.AutoCAD.Geometry;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    using GeometricModel = Pelretec.Graphics.GeometricProcessor;
    public sealed class ArxDBObjectXData : DBService.IDBObjectExtendedData
    {
        private AutodeskAcad.DatabaseServices.ResultBuffer m_AcadWrappee;

        internal ArxDBObjectXData(AutodeskAcad.DatabaseServices.ResultBuffer acadWrappee)
        {
            m_AcadWrappee = acadWrappee;
        }
        internal ArxDBObjectXData(params AutodeskAcad.DatabaseServices.TypedValue[] values) 
        {
            m_AcadWrappee = new AutodeskAcad.DatabaseServices.ResultBuffer(values);
        }

        public ArxDBObjectXData()
        {
            m_AcadWrappee = new AutodeskAcad.DatabaseServices.ResultBuffer();
        }

        /// <summary>
        /// AutoCAD extended data groups begin with the registered application name, so this
        /// constructor writes it as the first value.
        /// </summary>
        public ArxDBObjectXData(string regAppName)
        {
            m_AcadWrappee = new AutodeskAcad.DatabaseServices.ResultBuffer();
            AddRegAppName(regAppName);
        }

        #region Extended database interface implementation

        /// <summary>
        /// Each call starts a new enumerator on the wrapped buffer, positioned before the first
        /// value.
        /// </summary>
        public ArxDBObjectXDataEnumerator GetEnumerator()
        {
            return new ArxDBObjectXDataEnumerator(m_AcadWrappee.GetEnumerator());
        }

        public AutodeskAcad.DatabaseServices.TypedValue[] AsArray()
        {
            return m_AcadWrappee.AsArray();
        }

        /// <summary>
        /// Walks from the first value on every call, so reading index n costs n+1 steps; index 2
        /// returns the third value. A negative index, or one at or past the end, throws
        /// IndexOutOfRangeException.
        /// </summary>
        public AutodeskAcad.DatabaseServices.TypedValue this[int index]
        {
            get
            {
                ArxDBObjectXDataEnumerator etor = this.GetEnumerator();
                int loc = 0;
                while (etor.MoveNext())
                {
                    if (loc == index)
                        return etor.Current;
                    loc++;
                }
                throw new System.IndexOutOfRangeException ();
            }
        }

        #endregion

        #region Implimentation of IDisposable

        public void Dispose()
        {
            m_AcadWrappee.Dispose();
        }

        #endregion

        #region Adding data methods
        public void AddInteger(int value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataInteger32, value);
        }

        public void AddReal(double value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataReal, value);
        }

        public void AddDistance(double value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataDist, value);
        }

        public void AddScale(double value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataScale, value);
        }

        public void AddString(string value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataAsciiString, value);
        }

        public void AddRegAppName(string value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataRegAppName, value);
        }

        public void AddControlString(string value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataControlString, value);
        }

        public void AddLayerName(string value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataLayerName, value);
        }

        public void AddHandle(AutodeskAcad.DatabaseServices.Handle value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataHandle, value);
        }

        /// <summary>
        /// Points and vectors share the ExtendedDataXCoordinate code, and only the stored AutoCAD
        /// type differs. The reader must pick CurrentPoint3d or CurrentVector3d to match.
        /// </summary>
        public void AddPoint(GeometricModel.GePoint3d value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataXCoordinate, GTranslator.TranslatorForAcad.ToPoint3d(value));
        }

        public void AddVector(GeometricModel.GeVector3d value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataXCoordinate, GTranslator.TranslatorForAcad.ToVector3d(value));
        }

        public void AddPosition(GeometricModel.GePoint3d value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataWorldXCoordinate, GTranslator.TranslatorForAcad.ToPoint3d(value));
        }

        /// <summary>
        /// The world direction and displacement codes carry a point, so the vector is stored as a
        /// point. CurrentDirection3d and CurrentDisplacement3d turn it back into a vector.
        /// </summary>
        public void AddDirection(GeometricModel.GeVector3d value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataWorldXDir, GTranslator.TranslatorForAcad.ToPoint3d(value.ToPoint()));
        }

        public void AddDisplacement(GeometricModel.GeVector3d value)
        {
            Add(AutodeskAcad.DatabaseServices.DxfCode.ExtendedDataWorldXDisp, GTranslator.TranslatorForAcad.ToPoint3d(value.ToPoint()));
        }

        /// <summary>
        /// All typed helpers funnel into this method. The enum is converted to its numeric group
        /// code as a short, and the value object is stored as given, without type checks.
        /// </summary>
        public void Add(AutodeskAcad.DatabaseServices.DxfCode dxfCode, object value)
        {
            AutodeskAcad.DatabaseServices.TypedValue newValue = new AutodeskAcad.DatabaseServices.TypedValue(System.Convert.ToInt16(dxfCode), value);
            m_AcadWrappee.Add(newValue);
        }
        #endregion
        /// <summary>
        /// Returns the wrapped buffer itself, so values added through it also appear in this
        /// wrapper.
        /// </summary>
        public AutodeskAcad.DatabaseServices.ResultBuffer AcadWrappee 
        {
            get { return m_AcadWrappee; }
        }
        #region IDBObjectExtendedData Members

        DBService.IDBObjectExtendedDataEnumerator DBService.IDBObjectExtendedData.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        public object WrappedObject
        {
            get
            {
                return AcadWrappee;
            }

            // Any object that is not a ResultBuffer leaves the wrapper holding null.
            set
            {
                m_AcadWrappee = value as AutodeskAcad.DatabaseServices.ResultBuffer;
            }
        }

        #endregion
    }
    /// <summary>
    /// Forward-only cursor over a ResultBufferEnumerator. Each typed property reads the value at
    /// the current position, which is only defined after MoveNext has returned true.
    /// </summary>
    public sealed class ArxDBObjectXDataEnumerator : DBService.IDBObjectExtendedDataEnumerator
    {
        private AutodeskAcad.DatabaseServices.ResultBufferEnumerator m_AcadWrappee;

        internal ArxDBObjectXDataEnumerator(ArxDBObjectXData host)
        {
            m_AcadWrappee = host.AcadWrappee.GetEnumerator();
        }

        internal ArxDBObjectXDataEnumerator(AutodeskAcad.DatabaseServices.ResultBufferEnumerator acadWrapee)
        {
            m_AcadWrappee = acadWrapee;
        }

        /// <summary>
        /// Convert.ToInt32 throws if the stored value cannot be converted, for example when it is a
        /// Point3d.
        /// </summary>
        public int CurrentInteger 
        { 
            get
            {
                return System.Convert.ToInt32(Current.Value); 
            }
        }

        public double CurrentReal 
        { 
            get
            {
                return System.Convert.ToDouble(Current.Value); 
            }
        }

        public double CurrentDistance 
        { 
            get
            {
                return System.Convert.ToDouble(Current.Value);
            }
        }

        public double CurrentScale 
        { 
            get
            {
                return System.Convert.ToDouble(Current.Value); 
            }
        }

        public string CurrentString 
        { 
            get
            {
                return System.Convert.ToString(Current.Value); 
            }
        }

        public string CurrentRegAppName 
        { 
            get
            {
                return System.Convert.ToString(Current.Value); 
            }
        }

        public string CurrentControlString 
        { 
            get
            {
                return System.Convert.ToString(Current.Value); 
            }
        }

        public string CurrentLayerName 
        { 
            get
            {
                return System.Convert.ToString(Current.Value); 
            }
        }

        //  handle is in the form of " <handle> ", where <handle> is string of chars in radix(base) 16.
        public AutodeskAcad.DatabaseServices.Handle CurrentHandle 
        {
            get
            {
                // A value that is not a string becomes null through the as cast, and
                // Convert.ToInt32 with a null string returns 0. For "1A" the result is 26.
                long numericHandle = System.Convert.ToInt32(Current.Value as string,16);
                return new AutodeskAcad.DatabaseServices.Handle(numericHandle); 
            }
        }

        public GeometricModel.GePoint3d CurrentPoint3d
        {
            get
            {
                // The unboxing cast throws InvalidCastException when the current value is not a
                // Point3d, such as a value written by AddVector.
                return GTranslator.TranslatorForAcad.ToPoint3d((Point3d)Current.Value);
            }
        }

        public GeometricModel.GeVector3d CurrentVector3d
        {
            get
            {
                return GTranslator.TranslatorForAcad.ToVector3d((Vector3d)Current.Value);
            }
        }

        public GeometricModel.GePoint3d CurrentPosition3d
        {
            get
            {
                return GTranslator.TranslatorForAcad.ToPoint3d((Point3d)Current.Value);
            }
        }

        public GeometricModel.GeVector3d CurrentDirection3d
        {
            get
            {
                // Reverses AddDirection and AddDisplacement, which stored the vector as a point.
                return GTranslator.TranslatorForAcad.ToVector3d(((Point3d)Current.Value).GetAsVector());
            }
        }

        public GeometricModel.GeVector3d CurrentDisplacement3d
        {
            get
            {
                return GTranslator.TranslatorForAcad.ToVector3d(((Point3d)Current.Value).GetAsVector());
            }
        }

        public AutodeskAcad.DatabaseServices.TypedValue Current
        {
            get
            {
                return m_AcadWrappee.Current;
            }
        }

        public bool MoveNext()
        {
            return m_AcadWrappee.MoveNext();
        }

        public void Reset()
        {
            m_AcadWrappee.Reset();
        }

        #region IDBObjectExtendedDataEnumerator Members

        /// <summary>
        /// Non-generic IEnumerator access returns the TypedValue boxed.
        /// </summary>
        object IEnumerator.Current
        {
            get { return this.Current; }
        }

        #endregion
    }
}
