/*
 * Holds a catalogue node with Description and Purpose text properties over protected fields, both
 * null until set. Its display attributes give them Chinese captions in a property grid.
 */
using System;
using System.ComponentModel;

using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
	/// <summary>
	/// SPWL 属性名：-ServicprimReLevel
	/// </summary>
	public class Spwl : NodeObject
	{
        protected String m_strDescription; 
        protected String m_strPurpose; 

        public Spwl() {
            // Assigns "SPWL" to the inherited Type property during construction, before any caller
            // sees the object.
            Type = "SPWL";
        }

        /// <summary>
        /// 描述
        /// </summary>
        [DisplayName("描述")]
        public virtual String Description {
            get { return this.m_strDescription; }
            set { m_strDescription = value; }
        }

        /// <summary>
        /// 目的
        /// </summary>
        [DisplayName("目的")]
        [Description("决定等级库的类型")]
        public virtual String Purpose {
            get { return this.m_strPurpose; }
            set { m_strPurpose = value; }
        }
	}
}
