/*
 * Contract for drawable model objects: each can build a graphic entity, optionally through an
 * IPrimitiveFilter, and can show, update, erase or highlight itself in a given IGraphicSpace.
 */
using System.Collections;
using System.Collections.Generic;
using Pelretec.Graphics.Interface;

namespace Pelretec.Graphics.GeometricModel
{
    public interface IDraw
    {
        IGrEntity GetGraphicRepresentation(IPrimitiveFilter thePrimitiveFilter);
        IGrEntity Create(IGraphicSpace space);
        void Show(IGraphicSpace space);
        void Update(IGraphicSpace space);
        void Erase(IGraphicSpace space);
        void Highlight(IGraphicSpace space, Color color);
        /// <summary>
        /// Returns further IDraw objects, so links can be followed from one drawable to the next.
        /// </summary>
        IList<IDraw> GetLink();
    }
}
