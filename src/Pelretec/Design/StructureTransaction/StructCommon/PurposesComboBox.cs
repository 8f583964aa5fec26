/*
 * Drop-down list of purpose codes for structure nodes. Init fills it according to the node's
 * runtime type, and selectType reads back the short code of the chosen entry. Each entry is an
 * ItemClass whose display text pairs a code with a label, while the bare code is stored on its own
 * under the "Type" key.
 */
using System.Windows.Forms;
using System;

namespace Pelretec.Design.StructureTransaction.StructCommon{
    /// <summary>
    /// Purpose属性的下拉列表
    /// </summary>
    class PurposesComboBox : ComboBox
    {
        /// <summary>
        /// Stores the code under "Type" so selectType can return it apart from the display text.
        /// </summary>
        private void AddItem(string strText, string strType)
        {
            ItemClass item = new ItemClass(strText);
            item.Add("Type", strType);
            Items.Add(item);
        }

        public void Init(Type nodeType)
        { 
            // Added first for every node type, so an unmatched type still yields one entry, whose
            // code is empty. Items is not cleared here, so each call appends the entries again.
            AddItem("未命名", "");

            if(nodeType==typeof(Design.StructDomain.Struct))
            {
                AddItem("HS    Hangers & Supports", "HS");
                AddItem("LEVL  Building Level", "LEVL");
                AddItem("STL   Area", "STL");
            }
            else if(nodeType == typeof(Design.StructDomain.SubStruct))
            {
                AddItem("HS    Hangers & Supports", "HS");
                AddItem("STRU  Support Structures", "STRU");
            }
            else if(nodeType == typeof(Design.StructDomain.FrameWork))
            {
                AddItem("FLOO  Floors", "FLOO");
                AddItem("HS    Hangers & Supports", "HS");
                AddItem("LADD  Ladders", "LADD");
                AddItem("RAMP  Ramps", "RAMP");
                AddItem("STAI  Stairs", "STAI");
                AddItem("WALK  Walkways", "WALK");
                AddItem("WALL  Walls", "WALL");
            }
            else if(nodeType == typeof(Design.StructDomain.SubFrameWork))
            {
                AddItem("LADD  Ladder Assembly", "LADD");
                AddItem("NODE  Node", "NODE");
                AddItem("RAIL  Handrail Lengths", "RAIL");
                AddItem("RAMP  Ramp Assembly", "RAMP");
                AddItem("STAI  Stair Assembly", "STAI");
                AddItem("STRU  Support Structures", "STRU");
                AddItem("WALK  Walkway Assembly", "WALK");
            }

            if (Items.Count > 0)
            {
                // Selects the leading empty-code entry by default.
                this.SelectedIndex = 0;
            }

        }

        public string selectType()
        {
            ItemClass item = this.SelectedItem as ItemClass;
            // When nothing is selected the result is an empty code, the same as for the leading
            // entry.
            if (item == null)
            {
                return "";
            }
            return item["Type"].ToString();
        }
    }
}
