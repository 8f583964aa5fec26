/*
 * Design component data exposing a read-only IdDesc string.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.Interface
{
    public interface IDesignComponentData
    {
        String IdDesc { get; }
    }
}
