/*
 * Holds a catalogue node with two free-text properties, Description and Purpose, each a virtual
 * wrapper over a protected field that starts null. Unlike Spwl, it sets no Type in its constructor
 * and carries no display attributes.
 */
using System;
using Pelretec.PropertyEditor.Attributes;
using Pelretec.FrameWork;

namespace Pelretec.Catalogue.CatalogueDomain
{
	/// <summary>
	/// XLBK 属性名：-ServicprimReLevel Bank
	/// </summary>
	public class Nbrwlb : NodeObject
	{
        protected String m_strDescription; 
        protected String m_strPurpose; 
        public Nbrwlb() {
        }

        /// <summary>
        /// 描述
        /// </summary>
        public virtual String Description {
            get { return this.m_strDescription; }
            set { m_strDescription = value; }
        }

        /// <summary>
        /// 目的
        /// </summary>
        public virtual String Purpose {
            get { return this.m_strPurpose; }
            set { m_strPurpose = value; }
        }
    };
}
