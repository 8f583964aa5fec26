/*
 * Two deprecated contracts: one for adding to model space, deleting and an erased flag, the other
 * for opening for read or write and closing.
 */
using System;
using Pelretec.Graphics.Interface.DatabaseServices;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.Interface.Runtime;

namespace Pelretec.Graphics.Interface
{
    [Obsolete]
    public interface IDatabaseResident {
        void AddToModelSpace();
        void Delete();
        bool IsErased { get; set; }
    }

    [Obsolete]
    public interface IModelSpaceResident {
        void OpenForRead();
        void OpenForWrite();
        void Close();
    }
}
