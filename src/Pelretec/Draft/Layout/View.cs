/*
 * Holds one geometric entity per CAD layer name and draws them shifted so that EntityPoint lands
 * on the Point property. Entities arrive through the per-layer setters or Add into a dictionary
 * keyed by layer name. Show walks that dictionary: it makes each entity's layer current when the
 * space has it, moves and draws the entity, and finally restores the default layer. Because the
 * entities themselves are moved, the offset already applied is kept between calls.
 */
using System.Collections.Generic;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Draft.DraftCommon;
using Pelretec.Draft.Specification;

namespace Pelretec.Draft.Layout
{
    /// <summary>
    /// 图区
    /// </summary>
    public class View : Cell
    {
        #region 构造函数
        public View()
        {
            HorizontalAligment = Pelretec.Draft.DraftCommon.HorizontalAligment.Center;
            VerticalAligment = Pelretec.Draft.DraftCommon.VerticalAligment.Middle;
        }
        #endregion // 构造函数


        public override void Show(IGraphicSpace space)
        {
            Point pt = Point;
            // For example, Point (100, 50) and EntityPoint (10, 5) give (90, 45, 0). The first
            // Show moves each entity by that amount, a repeated Show moves it by zero, and after
            // Point moves to (120, 50) the next Show moves it by (20, 0).
            GeVector3d offsetPoint = new GeVector3d(pt.X - EntityPoint.X, Point.Y - EntityPoint.Y, 0);
            Dictionary<string, GmEntity>.Enumerator eunm = m_Entitys.GetEnumerator();
            while (eunm.MoveNext())
            {
                GmEntity entity = eunm.Current.Value;
                if (entity != null)
                {
                    ILayerTableRecord lay = space.GetLayerTableRecord(eunm.Current.Key, false);
                    // When the space has no layer of this name, the current layer stays as it was,
                    // so the entity is drawn on whichever layer was current before.
                    if (lay != null)
                    {
                        space.CurrentLayer = eunm.Current.Key;
                    }
                    // TransformBy moves the stored entity itself, so only the part of the offset
                    // not yet applied is moved on each call to Show.
                    entity.TransformBy(GeTransformation3d.Translation(offsetPoint - m_AppliedOffset));
                    space.Show(entity, null);
                }
            }
            // Restored after the loop so that later drawing into the space does not stay on the
            // last entity's layer.
            space.CurrentLayer = Specification.CadLayer.Default.ToString();
            m_AppliedOffset = offsetPoint;
        }
        //已施加到图元的偏移
        private GeVector3d m_AppliedOffset = new GeVector3d(0, 0, 0);

        #region 属性
        public Point EntityPoint
        {
            get { return m_EntityPoint; }
            set { m_EntityPoint = value; }
        }

        public GmEntity Entity
        {
            set
            {
                // These setters use Dictionary.Add, which throws ArgumentException when the layer
                // already holds an entity; use Add to replace one. Only the tag and dimension
                // layers also have a getter.
                m_Entitys.Add(CadLayer.Default.ToString(), value);
            }
        }
        public GmEntity BackEntity
        {
            set
            {
                m_Entitys.Add(CadLayer.Backing.ToString(), value);
            }
        }
        public GmEntity FittingEntity
        {
            set
            {
                m_Entitys.Add(CadLayer.Fittings.ToString(), value);
            }
        }
        public GmEntity PipeEntity
        {
            set
            {
                m_Entitys.Add(CadLayer.Pipes.ToString(), value);
            }
        }
        public GmEntity WeldsEntity
        {
            set
            {
                m_Entitys.Add(CadLayer.Welds.ToString(), value);
            }
        }
        public GmEntity TagEntity
        {
            get
            {
                GmEntity entity = null;
                // TryGetValue leaves entity null when the layer has no entry, so the getter
                // returns null instead of throwing.
                m_Entitys.TryGetValue(CadLayer.Tag.ToString(), out entity);
                return entity;
            }
            set
            {
                m_Entitys.Add(CadLayer.Tag.ToString(), value);
            }
        }
        public GmEntity DimEntity
        {
            get
            {
                GmEntity entity = null;
                m_Entitys.TryGetValue(CadLayer.Dim.ToString(), out entity);
                return entity;
            }
            set
            {
                m_Entitys.Add(CadLayer.Dim.ToString(), value);
            }
        }
        public GmEntity SkewDimEntity
        {
            get
            {
                GmEntity entity = null;
                m_Entitys.TryGetValue(CadLayer.SkewDim.ToString(), out entity);
                return entity;
            }
            set
            {
                m_Entitys.Add(CadLayer.SkewDim.ToString(), value);
            }
        }
        public void Add(string strLayer, GmEntity entity)
        {
            // A null layer name or entity is ignored. An existing entry for the layer is removed
            // first, so Add replaces it instead of throwing as the setters do.
            if (strLayer != null && entity != null)
            {
                if (m_Entitys.ContainsKey(strLayer))
                {
                    m_Entitys.Remove(strLayer);
                }
                m_Entitys.Add(strLayer, entity);
            }
        }
        #endregion
        private Point m_EntityPoint;
        private Dictionary<string, GmEntity> m_Entitys = new Dictionary<string, GmEntity>();
    }
}
