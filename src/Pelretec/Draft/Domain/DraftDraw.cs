/*
 * Base drawable node that composes coordinate transforms up the chain of DraftDraw owners and
 * forwards show, update and erase calls down to child objects that implement IDraw. Each node
 * contributes its own local transform through GetSelfTransform, which is identity here.
 * GetTransform multiplies the owner transforms on the left, and TransformBy turns a transform
 * given in the outer frame into a new local transform. Graphics are addressed by the node's full
 * name, which GetGraphicParam also stores as Id and XData.
 */
using System;
using System.Collections.Generic;
using Pelretec.FrameWork;
using Pelretec.Graphics.GeometricModel;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.FrameWork.Config;
namespace Pelretec.Draft.Domain
{
    public class DraftDraw : NodeObject,IDraw,IHasCoordinate
    {
        #region 除类型外继承IDraw接口函数

        /// <summary>
        /// 得到变换
        /// </summary>
        public virtual Pelretec.Graphics.GeometricProcessor.GeTransformation3d GetTransform(Type type = null)
        {
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d trans = Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Identity;
            // Passing a type stops the walk: an object of exactly that type contributes identity,
            // so its own transform and everything above it are left out. For owners A > B > C,
            // C.GetTransform(null) is A·B·C of their self transforms, while
            // C.GetTransform(typeof(B)) is just C's.
            if (this.GetType() != type)
            {
                trans = this.GetSelfTransform();
                DraftDraw dd = this.Owner as DraftDraw;
                if (dd != null)
                {
                    // The owner's transform goes on the left, so the owner's frame is applied
                    // after this node's own.
                    trans = dd.GetTransform(type) * trans;
                }
            }
            return trans;
        }
        /// <summary>
        /// 变换
        /// </summary>
        /// <param name="trans"></param>
        public virtual void TransformBy(GeTransformation3d trans)
        {
            DraftDraw dd = this.Owner as DraftDraw;
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d ownerTrans =Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Identity;
            if (dd != null)
            {
                ownerTrans = dd.GetTransform(null);
            }
            // The inverse is taken before ownerTrans is extended with the local transform, so it
            // undoes only the owners' part.
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d inverseOwnerTrans = ownerTrans.Inverted();
            ownerTrans *= this.GetSelfTransform();
            // The result satisfies owner × new = trans × owner × self, so trans is applied on top
            // of the current placement in the outer frame. The base SetSelfTransform ignores the
            // value, so only types that override both self-transform methods actually move.
            Pelretec.Graphics.GeometricProcessor.GeTransformation3d newTrans = inverseOwnerTrans * trans * ownerTrans;
            this.SetSelfTransform(newTrans);
        }
        protected virtual void SetSelfTransform(GeTransformation3d form)
        {
        }
        protected virtual GeTransformation3d GetSelfTransform()
        {
            return GeTransformation3d.Identity;
        }
        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="vOffset"></param>
        public virtual void TransformBy(Pelretec.Graphics.GeometricProcessor.GeVector3d vOffset)
        {
            // A pure offset is applied as a translation through the same frame conversion.
            this.TransformBy(Pelretec.Graphics.GeometricProcessor.GeTransformation3d.Translation(vOffset));
        }
        /// <summary>
        /// 得到连接的IDraw对象
        /// </summary>
        public virtual IList<IDraw> GetLink()
        {
            return null;
        }
        #endregion

        /// <summary>
        /// 得到颜色
        /// </summary>
        public virtual Pelretec.Graphics.GeometricModel.Color GetColor()
        {
            return GlobalConfig.Instance.ColorConfig.DefaultColor;
        }
        /// <summary>
        /// 高亮
        /// </summary>
        public virtual void Highlight( Pelretec.Graphics.GeometricModel.IGraphicSpace gr,Pelretec.Graphics.GeometricModel.Color color )
        {
            // A null color falls back to GetColor, which here returns the configured default.
            if (color == null)
            {
                color = GetColor();
            }
            gr.Highlight(this.GetFullName(), color);
        }
        /// <summary>
        /// 擦除
        /// </summary>
        /// <param name="gr"></param>
        public virtual void Erase(IGraphicSpace gr)
        {
            // Children are erased first, then this node's own graphics by full name.
            foreach (object o in this.SubObjects)
            {
                if ((o is IDraw))
                {
                    (o as IDraw).Erase(gr);
                }
            }
            gr.Erase(this.GetFullName());
        }
        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="gr"></param>
        public virtual void Update(IGraphicSpace gr)
        {
            // The base class updates only its children; it has no graphics of its own to refresh.
            this.UpdateChild(gr);
        }

        #region 实现IDraw 
        // 得到图元一些图形属性


        public virtual Pelretec.Graphics.GeometricModel.GraphicParam GetGraphicParam()
        {
            Pelretec.Graphics.GeometricModel.GraphicParam p = new Pelretec.Graphics.GeometricModel.GraphicParam();

            // Id and XData both hold the full name, which is how graphics are matched back to this
            // node.
            p.Id = this.GetFullName();
            p.XData = p.Id;

            return p;
        }
       

       
        /// <summary>
        /// 重写至设计区
        /// </summary>
        /// <param name="gr"></param>
        public virtual void Show(IGraphicSpace gr)
        {
            // The base class draws nothing itself and only shows its IDraw children.
            this.ShowChild(gr);
        }
        /// <summary>
        /// 重写至设计区
        /// </summary>
        /// <param name="gr"></param>
        protected virtual void ShowChild(IGraphicSpace gr)
        {
            foreach (object o in this.SubObjects)
            {
                if ((o is IDraw))
                {
                    (o as IDraw).Show(gr);
                }
            }
        }
        /// <summary>
        /// 更新至设计区
        /// </summary>
        /// <param name="gr"></param>
        protected virtual void UpdateChild(IGraphicSpace gr)
        {
            foreach (object o in this.SubObjects)
            {
                if ((o is IDraw))
                {
                    (o as IDraw).Update(gr);
                }
            }
        }
        #endregion

        /// <summary>
        /// Returns null here and is not virtual.
        /// </summary>
        public Pelretec.Graphics.Interface.IGrEntity GetGraphicRepresentation(Pelretec.Graphics.GeometricModel.IPrimitiveFilter thePrimitiveFilter)
        {
            return null;
        }
        #region IMultiXData 成员

        /// <summary>
        /// Returns null unless a derived class overrides it.
        /// </summary>
        public virtual Pelretec.Graphics.Interface.IGrEntity Create(IGraphicSpace space)
        {
            return null;
        }

        #endregion
    }
}
