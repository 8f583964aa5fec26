/*
 * Runtime object that exposes a read-only SignificantName string.
 */
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface.DatabaseServices
{
    public interface IIdEntity : IRXObject
    {
        string SignificantName { get; }
    }
}
