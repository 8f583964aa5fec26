/*
 * Wraps one graphic entity for clash testing and caches its geometric extents at construction, so
 * the box tests and Volume never re-read the entity. A pair is tested first by extents overlap and
 * only then by the entity's own interference check, and CompareTo puts larger volumes first.
 * AddToModelSpace, Dispose and the Color, IsErased and Visible setters pass through to the entity
 * and do nothing when it is null.
 */
using System;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.CADExtensions;
using Pelretec.Graphics.CADExtensions.DatabaseServices;


using AcadSys = Pelretec.Graphics.Interface.Runtime;

using AcadDB = Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Design.DesignClashDetection
{
    public sealed class CDEntity : IDisposable, IComparable<CDEntity>
    {
        private IGrEntity m_Entity;

        /// <summary>
        /// Stays Empty when the constructor receives null, and is not refreshed if Entity is
        /// reassigned later.
        /// </summary>
        public GeExtents3d GeometricExtents = GeExtents3d.Empty;
        public CDEntity (IGrEntity theEntity)
        {
            Entity = theEntity;

            if (Entity != null)
            {
                GeometricExtents = Entity.GeomExtents;
            }
        }

        public void Dispose()
        {
            if (Entity != null)
                Entity.Delete();
        }

        public void AddToModelSpace(PELRETECObjectData objectData)
        {
            if (Entity != null)
            {
                Entity.DesignData = objectData;
                Entity.AddToModelSpace();
            }
        }

        /// <summary>
        /// Returns true only when both sides hold an entity and their extents intersect without
        /// merely touching; no geometry test is made.
        /// </summary>
        public bool IsBoundBoxInterfereWith(CDEntity that)
        {
            if (Entity != null
                && that != null
                && that.Entity != null)
            {
                if(GeometricExtents.IsIntersectedButNontangentialWith(that.GeometricExtents))
                    return true;
            }

            return false;
        }

        public bool IsInterferenceWith(CDEntity that)
        {
            if (Entity != null
                && that != null
                && that.Entity != null)
            {
                // Any exception from the extents or interference test is reported as a clash, so a
                // failing check is treated as interference.
                try
                {
                    if (!GeometricExtents.IsIntersectedButNontangentialWith(that.GeometricExtents))
                        return false;

                    return Entity.CheckInterference(that.Entity);
                                       
                }
                catch(Exception)
                {
                    return true;
                }
                           
            }
            return false;
        }

        public Color Color
        {
            set
            {
                if (Entity != null)
                    Entity.Color = value;
            }
        }

        public IGrEntity Entity
        {
            get { return m_Entity; }
            set { m_Entity = value; }
        }

        /// <summary>
        /// -1 marks a missing entity, so CompareTo places such wrappers after any wrapper with a
        /// larger volume.
        /// </summary>
        public double Volume
        {
            get 
            {
                if (m_Entity == null)
                    return -1;
                return GeometricExtents.Volume;
            }
        }

        public bool IsErased
        {
            set
            {
                if (m_Entity != null)
                    m_Entity.IsErased = value;
            }
        }

        public bool Visible
        {
            set
            {
                if (m_Entity != null)
                    m_Entity.Visible = value;
            }
        }

        #region IComparable Members

        /// <summary>
        /// Sorts by descending volume: volumes 8 and 2 give -1, which places the 8 first. The same
        /// entity or equal volumes give 0, and a null other gives -1.
        /// </summary>
        public int CompareTo(CDEntity other)
        {
            if (other == null)
                return -1;

            if (Entity == other.Entity)
                return 0;

            double VolumeMe = this.Volume;
            double VolumeOther = other.Volume;

            if (VolumeMe == VolumeOther)
                return 0;

            if (VolumeMe > VolumeOther)
                return -1;

            return 1;
        }
        #endregion
    }
}
