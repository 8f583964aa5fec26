/*
 * Loads layout settings from a compressed Base64 string into the PlotAndLayoutSpec of a DraftSpec.
 * TranslatSpec stores that target in a static field, and then Parse clears it, decompresses the
 * text to XML and walks every Property element. Each element becomes an object named by its Type
 * attribute, is filled by reflection from its child elements, and is filed into a list or slot by
 * its type. Because the target lives in a static field, parsing must start from TranslatSpec, and
 * two runs at once would share that field.
 */
using System;
using Pelretec.Draft.DraftCommon;
using Pelretec.FrameWork;
using System.Xml.XPath;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;

namespace Pelretec.Draft.Specification
{
    static class SpecTranslator
    {
        /// <summary>
        /// 转化标注样式。
        /// </summary>
        /// <param name="strBase64String">标注格式字符串的 Base64 编码。</param>
        public static void TranslatSpec(string strBase64String, DraftSpec spec)
        {
            // Null input leaves the existing spec untouched; it is not cleared.
            if (strBase64String == null || spec == null)
            {
                return;
            }
            PoltAndLayoutSpec = spec.PlotAndLayoutSpec;
            Parse(strBase64String);
        }

        private static void Parse(string strBase64String)
        {
            try
            {
                // Clearing first means the string replaces any earlier content. Any exception is
                // reported and swallowed, leaving whatever was added before it.
                PoltAndLayoutSpec.Clear();
                ParseLayoutBase64String(strBase64String);
            }
            catch (Exception exp)
            {
                ErrorManager.Error(exp);
            }
        }


        static PlotAndLayoutSpec PoltAndLayoutSpec;

        private static void ParseLayoutBase64String(string strValue)
        {
            string xml = StringOperation.Decompress(strValue);

            System.IO.StringReader sr = new System.IO.StringReader(xml);
            XPathDocument doc = new XPathDocument(sr);
            // XPathDocument reads the whole text when it is built, so the reader can be disposed
            // before navigating.
            sr.Dispose();

            XPathNavigator nav = doc.CreateNavigator();
            // Matches Property elements at any depth in the document.
            XPathNodeIterator nodeIter = nav.Select("//Property");
            CreateFromXmlNode(nodeIter);
        }

        private static void CreateFromXmlNode(XPathNodeIterator iterator)
        {
            if (iterator == null || iterator.Count == 0) return;
            while (iterator.MoveNext())//遍历所有属性的字节点
            {

                string typeName = iterator.Current.CreateNavigator().GetAttribute("Type", "");
                if (typeName.IndexOf("PropertyForPaintAera") >= 0 || typeName.IndexOf("PropertyForContianer") >= 0)
                    continue;
                // Maps the stored namespace onto this one; for example,
                // Pelretec.Layout.Propertys.PropertyForPaper becomes
                // Pelretec.Draft.Specification.PropertyForPaper.
                typeName = typeName.Replace("Pelretec.Layout.Propertys", "Pelretec.Draft.Specification");//路径都需要重新定义

                System.Type t = System.Type.GetType(typeName);


                object instance = Assembly.GetExecutingAssembly().CreateInstance(typeName);
                // A type name that does not resolve is skipped without an error.
                if (instance == null || t == null)
                    continue;
                try
                {
                    FillPropertys(iterator, instance);
                }
                catch (Exception exp)
                {
                    ErrorManager.Error(exp);
                }
                finally
                {

                    // Runs even when filling throws, so the instance is kept with whatever
                    // properties were set before the failure.
                    AddInstance(instance);
                }

            }
        }

        private static void FillPropertys(XPathNodeIterator iterator, object instance)
        {
            if (iterator == null || instance == null) return;
            // Every public property is a candidate. Its value comes from the first child element
            // with the same name, and a property with no such element keeps its default.
            PropertyInfo[] ps = instance.GetType().GetProperties();

            foreach (PropertyInfo p in ps)
            {
                //分析序列化属性
                object[] noserializable = p.GetCustomAttributes(typeof(NoSerializeAttribute), true);
                // Properties marked NoSerialize are never read from the XML.
                if (noserializable != null && noserializable.Length > 0)
                    continue;

                //分析查找属性节点
                XPathNavigator nav = iterator.Current.CreateNavigator();

                XPathNodeIterator it = nav.Select("./" + p.Name);
                if (it.Count == 0)
                    continue;

                // Only the first matching child is used; any duplicates are ignored.
                it.MoveNext();


                string value = it.Current.Value;

                //特殊类型对象按指定格式进行转换
                Type propType = p.PropertyType;
                if (propType == typeof(string))
                {
                    p.SetValue(instance, value, null);
                    continue;
                }
                if (propType == typeof(Point))
                {
                    // Text such as "10,20" becomes Point(10, 20); double.Parse uses the current
                    // culture.
                    string[] gridPoints = value.Split(',');

                    object v1 = new Point(double.Parse(gridPoints[0]), double.Parse(gridPoints[1]));
                    p.SetValue(instance, v1, null);
                    continue;
                }

                if (propType == typeof(Size))
                {
                    string[] gridAreas = value.Split(',');
                    object v2 = new Size(double.Parse(gridAreas[0]), double.Parse(gridAreas[1]));
                    p.SetValue(instance, v2, null);
                    continue;
                }

                // Other types go through their TypeConverter, so an enum takes a member name and a
                // bool takes "True" or "False". A conversion or setter failure throws and stops
                // filling the rest of this instance.
                TypeConverter converter = TypeDescriptor.GetConverter(p.PropertyType);
                object v = converter.ConvertFromString(value);
                p.SetValue(instance, v, null);

            }
        }

        private static void AddInstance(object instance)
        {
            // There is no return here: a component is added to ListAllComponentViews and is then
            // also checked against the types below.
            if (instance is PropertyForComponent)
                PoltAndLayoutSpec.ListAllComponentViews.Add(instance as PropertyForComponent);

            // Only one paper property is kept; a later one replaces an earlier one.
            if (instance is PropertyForPaper)
            {
                PoltAndLayoutSpec.PaperProperty = (PropertyForPaper)instance;
                return;
            }
            if (instance is PropertyForViewOfModel)
            {
                PoltAndLayoutSpec.ListModelViews.Add((PropertyForViewOfModel)instance);
                return;
            }
            if (instance is PropertyForViewOfTable)
            {
                PoltAndLayoutSpec.ListTableViews.Add((PropertyForViewOfTable)instance);
                return;
            }
            if (instance is PropertyForViewOfNorthArrow)
            {
                PoltAndLayoutSpec.ListNorthArrows.Add((PropertyForViewOfNorthArrow)instance);
                return;
            }
            // An instance that matches none of these types is not stored.
            if (instance is PropertyForDWGBlock)
            {
                PoltAndLayoutSpec.ListDWGBlockViews.Add((PropertyForDWGBlock)instance);
                return;
            }

        }

    }
}
