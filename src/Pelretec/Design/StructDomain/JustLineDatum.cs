/*
 * Design node for a line datum that stores descriptive text, two object-id references (Hpref and
 * Tpref), a level list and distance values. GetTransform(Type) walks up the owner chain and stops
 * at the object whose runtime type matches the requested type. Below that point it combines each
 * object's local transform with its owner's. The local part needs the spine of an owning
 * GenSection and resolves the Hpref and Tpref objects through Accessor.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.FrameWork.BaseType;

using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Design;


namespace Pelretec.Design.StructDomain
{
	public class JustLineDatum : DesignNodeObject
	{
		#region å±æ§

		protected string m_strDescription;

        /// <summary>
        /// Description å±æ§
        /// </summary>
        public virtual string Description
		{
			get{ return m_strDescription;}
			set{ m_strDescription = value;}
		}


		protected string m_strFunction;

        /// <summary>
        /// Function å±æ§
        /// </summary>
        public virtual string Function
		{
			get{ return m_strFunction;}
			set{ m_strFunction = value;}
		}


		/// <summary>
		/// Hpref and Tpref are object ids, not objects; they are resolved through Accessor when the
		/// local transform is built.
		/// </summary>
		protected ObjectId m_strHpref;

        /// <summary>
        /// Hpref å±æ§
        /// </summary>
        public virtual ObjectId Hpref
		{
			get{ return m_strHpref;}
			set{ m_strHpref = value;}
		}


		/// <summary>
		/// The level list stays null until assigned, and the setter keeps the caller's reference.
		/// </summary>
		protected StdArrayList m_strLevelArray;

        /// <summary>
        /// LevelArray å±æ§
        /// </summary>
        public virtual StdArrayList Level
		{
			get{ return m_strLevelArray;}
			set{ m_strLevelArray = value;}
		}


		protected double m_dbNumber;

        /// <summary>
        /// Number å±æ§
        /// </summary>
        public virtual double Number
		{
			get{ return m_dbNumber;}
			set{ m_dbNumber = value;}
		}


		protected double m_dbPkdistance;

        /// <summary>
        /// Pkdistance å±æ§
        /// </summary>
        public virtual double Pkdistance
		{
			get{ return m_dbPkdistance;}
			set{ m_dbPkdistance = value;}
		}


		protected string m_strPurpose;

        /// <summary>
        /// Purpose å±æ§
        /// </summary>
        public virtual string Purpose
		{
			get{ return m_strPurpose;}
			set{ m_strPurpose = value;}
		}


		protected ObjectId m_strTpref;

        /// <summary>
        /// Tpref å±æ§
        /// </summary>
        public virtual ObjectId Tpref
		{
			get{ return m_strTpref;}
			set{ m_strTpref = value;}
		}


		protected double m_dbZdistance;

        /// <summary>
        /// Zdistance å±æ§
        /// </summary>
        public virtual double Zdistance
		{
			get{ return m_dbZdistance;}
			set{ m_dbZdistance = value;}
		}

		#endregion
        

        #region åæå½æ°

        /// <summary>
        /// JustLineDatum åæå½æ°
        /// </summary>
        public JustLineDatum()
		{
		}

        /// <summary>
        /// Returns null when there is no owner or the owner is not a GenSection, so callers have to
        /// handle a missing spine.
        /// </summary>
        private Spine GetSpine()
        {
            GenSection owner = Owner as GenSection;


            if (owner == null)
            {
                return null;
            }

            return owner.GetSpine();
        }


        /// <summary>
        /// Returns identity when this object's runtime type equals the requested type, which ends
        /// the walk. Otherwise the local transform is computed and, if the owner is a
        /// DesignNodeObject, multiplied on the left by the owner's transform for the same type. An
        /// owner of any other kind leaves the local transform as the result.
        /// </summary>
        public override GeTransformation3d GetTransform(Type type)
        {
            GeTransformation3d trans = GeTransformation3d.Identity;

            if (this.GetType() != type)
            {
                trans = this.GetTransform();

                DesignNodeObject node = Owner as DesignNodeObject;

                if (node != null)
                {
                    trans = node.GetTransform(type) * trans;
                }
            }

            return trans;
        }

        private GeTransformation3d GetTransform()
        {
            GeTransformation3d trans= GeTransformation3d.Identity;


            Spine spine = this.GetSpine();

            // Without a spine, the result stays identity and the references are not looked up.
            if (spine == null)
            {
                return trans;
            }

            NodeObject tempHpObj = Accessor.Get(this.Hpref);

            SpinePoint hp = tempHpObj as SpinePoint;

            NodeObject tempTpObj = Accessor.Get(this.Tpref);

            return trans;
        }

        #endregion
    }
}
