/*
 * Declares a node type with no data of its own; it adds only a display name to what NodeObject
 * provides.
 */
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

namespace Pelretec.Propcon.PropconDomain {
    /// <summary>
    /// SPX 属性名：MaterialWorld
    /// </summary>
    [DisplayName("材料世界（Material World）")]
    public class MaterialWorld : NodeObject {
        public MaterialWorld() {
        }
    }
}
