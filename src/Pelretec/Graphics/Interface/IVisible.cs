/*
 * Deprecated visibility contract with visibility, color, transparency and a refresh hook.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricModel;

namespace Pelretec.Graphics.Interface
{
    [Obsolete]
    public interface IVisible
    {
        bool Visible { get; set; }
        /// <summary>
        /// Color is write-only: it has a setter but no getter.
        /// </summary>
        Pelretec.Graphics.GeometricModel.Color Color { set; }
        double Transparency { get; set; }
        void UpdateRepresentationOnDataChanged();
    }
}
