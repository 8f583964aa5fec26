// Reads a [MODEL] line "TYPE:Property=Value:Property=Value..." (',' counts as ':'), e.g. "SBOX:Pxlength=RPRO A:Pylength=H".
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Text.RegularExpressions;
using Pelretec.FrameWork;
using Pelretec.Catalogue.CatalogueDomain.GM;

namespace Pelretec.PelretecImportTmpl.Elements
{
    /// <summary>
    /// Makes the catalogue geometry primitive that the reader's last line names by its catalogue
    /// type (SBOX, SCYL, LCYL ...), with the property values the line gives. A word of a value
    /// that names a local variable (":NAME=VALUE") takes that variable's value, in parentheses
    /// when it is only part of the value.
    /// </summary>
    public class GeometryProcessor
    {
        private static GeometryProcessor ms_Instance = new GeometryProcessor();

        public static GeometryProcessor Instance
        {
            get { return ms_Instance; }
        }

        /// <summary>
        /// Returns null when the line's first field is not a catalogue primitive type; a property
        /// the primitive does not have, or a field with no '=', throws.
        /// </summary>
        public NodeObject Process(PelretecReader reader, Dictionary<string, string> localVariables)
        {
            string[] strArr = reader.LastString.Trim().Replace(",", ":").Split(':');
            GTPrimitive primitive = NodeObject.CreateInstance(strArr[0].Trim()) as GTPrimitive;
            if (primitive == null)
            {
                return null;
            }

            for (int i = 1; i < strArr.Length; i++)
            {
                if (strArr[i].Trim().Length == 0)
                {
                    continue;
                }

                int nPos = strArr[i].IndexOf('=');
                if (nPos < 0)
                {
                    throw new Exception(string.Format("模型行{0}的第{1}项没有'='", reader.LastString, i + 1));
                }

                string strProp = strArr[i].Substring(0, nPos).Trim();
                string strValue = strArr[i].Substring(nPos + 1).Trim();
                strValue = Regex.Replace(strValue, @"\w+", delegate(Match m)
                {
                    if (!localVariables.ContainsKey(m.Value))
                        return m.Value;
                    return m.Length == strValue.Length ? localVariables[m.Value] : "(" + localVariables[m.Value] + ")";
                });

                PropertyInfo propInfo = primitive.GetProperty(strProp);
                if (propInfo == null)
                {
                    throw new Exception(string.Format("{0}没有属性{1}", primitive.Type, strProp));
                }

                PropertyDescriptor desc = TypeDescriptor.GetProperties(primitive)[propInfo.Name];
                desc.SetValue(primitive, desc.Converter.ConvertFromInvariantString(strValue));
            }

            return primitive;
        }
    }
}
