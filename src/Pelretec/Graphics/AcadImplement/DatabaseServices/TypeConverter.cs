/*
 * Converts typed values between AutoCAD's TypedValue and ResultBuffer and the interface's
 * TypedValue and TypedValueList. Each type code and value object is kept as it is. The list
 * converters call the single-value converters for each item in order.
 */
using System;
using AutodeskAcad = Autodesk.AutoCAD;
using Autodesk.AutoCAD.ApplicationServices;
using GTranslator = Pelretec.Graphics.GeometricTranslator;
using GeometricModel = Pelretec.Graphics.GeometricProcessor;
using DBService = Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.DatabaseServices
{
    public static class TypeConverter
    {
        static public DBService.TypedValue Convert(AutodeskAcad.DatabaseServices.TypedValue source) 
        {
            return new DBService.TypedValue(source.TypeCode, source.Value);
        }

        static public AutodeskAcad.DatabaseServices.TypedValue Convert(DBService.TypedValue source)
        {
            return new AutodeskAcad.DatabaseServices.TypedValue(source.TypeCode, source.Value);
        }

        static public DBService.TypedValueList Convert(AutodeskAcad.DatabaseServices.ResultBuffer source)
        {
            DBService.TypedValueList retList = new DBService.TypedValueList();
            // AsArray gives the values in buffer order, and an empty buffer yields an empty list.
            AutodeskAcad.DatabaseServices.TypedValue[] arrTypedVal = source.AsArray();

            for (int tIdx = 0; tIdx < arrTypedVal.Length; tIdx++)
            {
                retList.Add(Convert(arrTypedVal[tIdx]));
            }
            return retList;
        }

        static public AutodeskAcad.DatabaseServices.ResultBuffer Convert(DBService.TypedValueList source)
        {
            // Returns a new ResultBuffer that the caller must dispose. An empty list yields an
            // empty buffer.
            AutodeskAcad.DatabaseServices.ResultBuffer retResultBuffer = new AutodeskAcad.DatabaseServices.ResultBuffer();
            foreach (DBService.TypedValue typedVal in source)
            {
                retResultBuffer.Add(Convert(typedVal));
            }
            return retResultBuffer;
        }

    }
}
