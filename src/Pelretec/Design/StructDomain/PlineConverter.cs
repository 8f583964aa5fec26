/*
 * Property-grid converter that offers profile line names in a drop-down while still allowing free
 * text. GetStandardValues looks at the edited object. A single StructSectionBase or Fitting yields
 * its own GetPLines list. An array from a multi-selection starts from the first item's lines and
 * prunes entries missing from the other items. GetLinesOf returns the lines of one selected item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pelretec.FrameWork;

namespace Pelretec.Design.StructDomain
{
    class PlineConverter : StringConverter
    {
        #region TypeConverter 重写方法

        //设为 true 将可以在属性内右边的下拉页
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        //设为 false 属性将变成可修改的
        //如设为 true 属性将变成不可修改的
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }
        //此方法将返回你想放在下拉页的值
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // The edited object arrives through the descriptor context and is handled either as a
            // single component or as an array of selected objects.
            object component = context.Instance;

            if (component is StructSectionBase)
            {
                StructSectionBase ss = component as StructSectionBase;

                List<String> lines = ss.GetPLines() as List<String>;

                return new StandardValuesCollection(lines);
            }
            else if (component is Fitting)
            {
                Fitting ft = component as Fitting;

                List<String> lines = ft.GetPLines() as List<String>;

                return new StandardValuesCollection(lines);
            }
            else if (component is Array)
            {
                #region 针对界面多选管件相同属性的处理

                Array selects = component as Array;

                int count = selects.Length;

                // An empty array falls through to the null return, as does any object that is not
                // a section, a fitting or an array.
                if (count > 0)
                {
                    NodeObject tempComponent = selects.GetValue(0) as NodeObject;

                    StructSectionBase first = tempComponent as StructSectionBase;

                    List<String> lines = GetLinesOf(tempComponent);

                    for (int i = 1; i < count; i++)
                    {
                        StructSectionBase ss = selects.GetValue(i) as StructSectionBase;
                        List<String> others = GetLinesOf(selects.GetValue(i));

                        int len = lines.Count;

                        // The walk runs from the end so that RemoveAt does not shift entries still
                        // to be visited.
                        for (int j = len - 1; j > 0; j--)
                        {
                            string line = lines[j];

                            // An entry is removed as soon as one other selected item lacks it.
                            if (others.IndexOf(line) == -1)
                            {
                                lines.RemoveAt(j);
                            }
                        }
                    }

                    return new StandardValuesCollection(lines);
                }

                #endregion
            }

            return null;
        }

        // Profile lines of a selected section or fitting; null for any other object.
        private static List<String> GetLinesOf(object item)
        {
            if (item is StructSectionBase)
                return (item as StructSectionBase).GetPLines() as List<String>;
            if (item is Fitting)
                return (item as Fitting).GetPLines() as List<String>;
            return null;
        }

        #endregion
    }

}
