/*
 * Adds to PropertyForComponent a ModelName string naming the model view this view is linked to;
 * its Description text is what property editors show as help for it.
 */
using System.ComponentModel;
using Pelretec.Draft.DraftCommon;

namespace Pelretec.Draft.Specification
{
    public class PropertyForModelContacted : PropertyForComponent
    {
        string m_strModelName;
        [Description("本视图关联的模型视图。如果本视图的内容取决于某个模型视图的内容，请将本属性设置为该模型视图。\n如果确定本视图(比如'图签')不需要关联模型视图，可不设置此属性。\n但如果本视图需关联到模型视图，而又未设置此属性，出图时本视图将不被生成。")]
        public string ModelName
        {
            get
            {
                return m_strModelName;
            }
            set
            {
                m_strModelName = value;
            }
        }
    }
}
