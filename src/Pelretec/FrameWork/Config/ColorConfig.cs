/*
 * Holds the display colour for each category of model node: pipes, equipment, steel, civil,
 * supports, panels, connection points, highlight and a fallback default. Each property carries a
 * display name and description attribute, so a property grid can list it. Every getter returns a
 * newly constructed Color built from the stored field, while every setter stores the passed object
 * itself. All starting colours are given as explicit RGB components with ColorMethod.ByColor.
 */
namespace Pelretec.FrameWork.Config
{
    using System;

    [Serializable]
    public class ColorConfig
    {
        /// <summary>
        /// Starting colours for each category. Each constructor call takes three RGB components
        /// followed by the colour method.
        /// </summary>
        private Pelretec.Graphics.GeometricModel.Color m_PipeColor = new Pelretec.Graphics.GeometricModel.Color(230, 230, 0, Pelretec.Graphics.GeometricModel.ColorMethod.ByColor);
        private Pelretec.Graphics.GeometricModel.Color m_EquipColor = new Pelretec.Graphics.GeometricModel.Color(0xd9, 0x87, 0x35, Pelretec.Graphics.GeometricModel.ColorMethod.ByColor);
        private Pelretec.Graphics.GeometricModel.Color m_SteelColor = new Pelretec.Graphics.GeometricModel.Color(0x74, 0xb5, 0xeb, Pelretec.Graphics.GeometricModel.ColorMethod.ByColor);
        private Pelretec.Graphics.GeometricModel.Color m_DefaultColor = new Pelretec.Graphics.GeometricModel.Color(250, 250, 250, Pelretec.Graphics.GeometricModel.ColorMethod.ByColor);
        /// <summary>
        /// The civil (struct) colour and the panel colour start with identical components but are
        /// stored and edited independently.
        /// </summary>
        private Pelretec.Graphics.GeometricModel.Color m_StructColor = new Pelretec.Graphics.GeometricModel.Color(230, 230, 230, Pelretec.Graphics.GeometricModel.ColorMethod.ByColor);
        private Pelretec.Graphics.GeometricModel.Color m_SupportColor = new Pelretec.Graphics.GeometricModel.Color(0x45, 0xd3, 0xed, Pelretec.Graphics.GeometricModel.ColorMethod.ByColor);
        private Pelretec.Graphics.GeometricModel.Color m_PanelColor = new Pelretec.Graphics.GeometricModel.Color(230, 230, 230, Pelretec.Graphics.GeometricModel.ColorMethod.ByColor);
        /// <summary>
        /// The highlight colour is used when a 3D model node is selected, per its attribute
        /// description, so it starts with its own components.
        /// </summary>
        private Pelretec.Graphics.GeometricModel.Color m_HighlightColor = new Pelretec.Graphics.GeometricModel.Color(0xff, 0, 0xff, Pelretec.Graphics.GeometricModel.ColorMethod.ByColor);
        private Pelretec.Graphics.GeometricModel.Color m_NodeColor = new Pelretec.Graphics.GeometricModel.Color(0xed, 200, 0x31, Pelretec.Graphics.GeometricModel.ColorMethod.ByColor);

        [System.ComponentModel.Description("平板类型节点模型的显示颜色"), System.ComponentModel.DisplayName("平板颜色")]
        public Pelretec.Graphics.GeometricModel.Color PanelColor
        {
            // The getter builds a fresh Color from the field on every read, so two reads do not
            // return the same instance.
            get
            {
                return new Pelretec.Graphics.GeometricModel.Color(this.m_PanelColor);
            }
            set
            {
                // The setter keeps the caller's object as given; only reads go through the Color
                // constructor.
                this.m_PanelColor = value;
            }
        }

        /// <summary>
        /// The attribute description scopes this colour to PIPE nodes and their child nodes.
        /// </summary>
        [System.ComponentModel.Description("影响管道(PIPE)及其子节点的颜色"), System.ComponentModel.DisplayName("管道颜色")]
        public Pelretec.Graphics.GeometricModel.Color PipeColor
        {
            get
            {
                return new Pelretec.Graphics.GeometricModel.Color(this.m_PipeColor);
            }
            set
            {
                this.m_PipeColor = value;
            }
        }

        /// <summary>
        /// The attribute description scopes this colour to SCTN steel nodes.
        /// </summary>
        [System.ComponentModel.Description("影响钢结构(SCTN)的颜色"), System.ComponentModel.DisplayName("钢结构颜色")]
        public Pelretec.Graphics.GeometricModel.Color SteelColor
        {
            get
            {
                return new Pelretec.Graphics.GeometricModel.Color(this.m_SteelColor);
            }
            set
            {
                this.m_SteelColor = value;
            }
        }

        /// <summary>
        /// The attribute description scopes this colour to EQUI nodes and their child nodes.
        /// </summary>
        [System.ComponentModel.Description("影响设备(EQUI)及其子节点的颜色"), System.ComponentModel.DisplayName("设备颜色")]
        public Pelretec.Graphics.GeometricModel.Color EquipColor
        {
            get
            {
                return new Pelretec.Graphics.GeometricModel.Color(this.m_EquipColor);
            }
            set
            {
                this.m_EquipColor = value;
            }
        }

        /// <summary>
        /// The attribute description scopes this colour to SUBS civil nodes and their child nodes.
        /// </summary>
        [System.ComponentModel.Description("影响土建节点(SUBS)及其子节点的颜色"), System.ComponentModel.DisplayName("土建颜色")]
        public Pelretec.Graphics.GeometricModel.Color StructColor
        {
            get
            {
                return new Pelretec.Graphics.GeometricModel.Color(this.m_StructColor);
            }
            set
            {
                this.m_StructColor = value;
            }
        }

        /// <summary>
        /// The attribute description scopes this colour to REST support nodes and their child
        /// nodes.
        /// </summary>
        [System.ComponentModel.Description("影响支吊架(REST)及其子节点的颜色"), System.ComponentModel.DisplayName("支吊架颜色")]
        public Pelretec.Graphics.GeometricModel.Color SupportColor
        {
            get
            {
                return new Pelretec.Graphics.GeometricModel.Color(this.m_SupportColor);
            }
            set
            {
                this.m_SupportColor = value;
            }
        }

        /// <summary>
        /// The fallback colour for nodes that no other option covers.
        /// </summary>
        [System.ComponentModel.Description("其它未指定颜色选项节点的默认模型显示颜色"), System.ComponentModel.DisplayName("默认颜色")]
        public Pelretec.Graphics.GeometricModel.Color DefaultColor
        {
            get
            {
                return new Pelretec.Graphics.GeometricModel.Color(this.m_DefaultColor);
            }
            set
            {
                this.m_DefaultColor = value;
            }
        }

        /// <summary>
        /// Applies to both the first and second kinds of connection point, per the attribute
        /// description.
        /// </summary>
        [System.ComponentModel.Description("第一类/第二类连接点的显示颜色"), System.ComponentModel.DisplayName("连接点颜色")]
        public Pelretec.Graphics.GeometricModel.Color NodeColor
        {
            get
            {
                return new Pelretec.Graphics.GeometricModel.Color(this.m_NodeColor);
            }
            set
            {
                this.m_NodeColor = value;
            }
        }

        [System.ComponentModel.Description("选中三维模型节点时，三维模型高亮显示的颜色"), System.ComponentModel.DisplayName("高亮颜色")]
        public Pelretec.Graphics.GeometricModel.Color HighlightColor
        {
            get
            {
                return new Pelretec.Graphics.GeometricModel.Color(this.m_HighlightColor);
            }
            set
            {
                this.m_HighlightColor = value;
            }
        }
    }
}
