/*
 * Base class whose virtual Run and Dispose do nothing until a subclass overrides them.
 */
using System;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
    public class Assistant : IDisposable
    {

        public virtual void Run()
        {
        }

        #region IDisposable 成员

        public virtual void Dispose()
        {
        }

        #endregion
    }
}
