/*
 * Builds geometry for a structural joint from two sources: its DesTemplate children and the
 * catalogue StruJoint returned by GetScom. CreateNEntity gathers both into one GmSet, and GetPLine
 * resolves a named point of the catalogue joint's PlineSet. Both log exceptions through
 * ErrorManager instead of letting them escape.
 */
using System;
using System.Xml.Serialization;
using Pelretec.Catalogue.CatalogueDomain;
using Pelretec.Catalogue.CatalogueDomain.Factory;
using Pelretec.Catalogue.CatalogueDomain.GM;
using Pelretec.Catalogue.CatalogueDomain.PT;
using Pelretec.FrameWork;
using RalriNo;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Design.StructDomain
{
    public class StructJoint : StructComponent
    {
        protected GePoint3d m_ptDelPosition;

        public StructJoint()
        {
        }

        public virtual GePoint3d DelPosition
        {
            get { return m_ptDelPosition; }
            set { m_ptDelPosition = value; }
        }

        protected virtual GmPPoint GetPLine(string strJustline)
        {
            try
            {
                // A null name, or a catalogue object that is not a StruJoint, yields null. Any
                // exception from the lookup or the factory is logged, and null is returned.
                StruJoint scr = GetScom() as StruJoint;
                if (strJustline == null || scr == null)
                {
                    return null;
                }
                GTPortSet scrJline = scr.PlineSet;
                GTPPoint gtppoint = scrJline[strJustline];
                return GeometryFactory.CreatePoint(gtppoint, scrJline, GetContext());
            }
            catch (Exception ex)
            {
                ErrorManager.Error(ex);
            }
            return null;
        }

        public virtual GmEntity CreateNEntity()
        {
            GmSet newEntity = new GmSet();
            newEntity.IsPlus = false; // 设计库的图素默认是实体的
            foreach (NodeObject child in SubObjects)
            {
                if (child is Template.DesTemplate)
                {
                    Template.DesTemplate des = child as Template.DesTemplate;
                    GmEntity entity = des.CreateNEntity();
                    if (entity != null)
                    {
                        // Each template entity is moved by its template's own transform before it
                        // joins the set.
                        entity.TransformBy(des.GetTransform(this.GetType()));
                        newEntity.Add(entity);
                    }
                }
            }
            StruJoint stru = GetScom() as StruJoint;
            // Without a catalogue joint or its NGeometrySet, only the template entities are
            // returned, possibly as an empty set.
            if (stru == null)            
                return newEntity;
            GeometrySet gset = stru.NGeometrySet;
            if (gset == null)
                return newEntity;
            foreach (GTPrimitive prm in gset.SubObjects)            
            {
                // Failures are caught per primitive, so one bad primitive is logged and skipped
                // while the rest still join the set.
                try
                {
                    GmEntity entity = GeometryFactory.CreateEntity(prm, stru.PortSet, GetContext());
                    if (entity != null)
                        newEntity.Add(entity);
                }
                catch (Exception ex)
                {
                    ErrorManager.Error(ex);
                }
            }
            return newEntity;
        }

    }
}
