/*
 * Wraps a native AcGsManager pointer as a managed DisposableWrapper and hands out View wrappers by
 * viewport number. It exposes four events that share one pattern: a private delegate field,
 * synchronized add and remove accessors that rebuild the field with Delegate.Combine and
 * Delegate.Remove, and a protected raise method that invokes it. Instances come from the pointer
 * constructors, for example through GraphicsWrapper.GetGraphicsManager, and cleanup runs through
 * the Dispose override.
 */
using System;
using System.Runtime.InteropServices;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;

namespace Pelretec.AutoCAD.GraphicsSystem
{
    [Wrapper("AcGsManager")]
    public class Manager : DisposableWrapper
    {
        /// <summary>
        /// Returns the stored UnmanagedObject address reinterpreted as a typed native pointer, so
        /// it is zero whenever that handle is zero.
        /// </summary>
        protected unsafe AcGsManager *GetImp()
        {
            unsafe
            {
                IntPtr intPtr = base.UnmanagedObject;
                return (AcGsManager *)((void *)intPtr);
            }
        }

        // Constructors
        public Manager(IntPtr unmanagedPointer) : base(unmanagedPointer, false)
        {
        }

        /// <summary>
        /// bAtuoDelete is passed to the base as autoDelete, which decides whether disposal also
        /// deletes the native object; the one-argument constructor always passes false.
        /// </summary>
        public Manager(IntPtr unmanagedPointer, [MarshalAs(UnmanagedType.U1)] bool bAtuoDelete) : base(unmanagedPointer, autoDelete: bAtuoDelete)
        {
        }

        private unsafe void CMgd_AcGsManager_Destroy()
        {
        }

        public View CreateAutoCADViewport(ViewportTableRecord tableRecord)
        {
            return null;
        }

        /// <summary>
        /// Asks the native layer for the view of viewportNumber, passing createIfNone through, and
        /// wraps the returned address in a new View on every call, so two calls for the same
        /// viewport give distinct managed objects.
        /// </summary>
        public unsafe View GetGsView(int viewportNumber, [MarshalAs(UnmanagedType.U1)] bool createIfNone)
        {
            return new View((IntPtr)(void*)Module1.acgsGetGsView(viewportNumber, createIfNone), false, true);
        }

        // events
        private ConfigWasModifiedEventHandler _ConfigWasModified;

        /// <summary>
        /// Synchronized accessors lock on this instance, so concurrent subscribe and unsubscribe
        /// calls cannot overwrite each other's update; Combine with a null field yields just the
        /// new handler, and removing the last handler sets the field back to null.
        /// </summary>
        public event ConfigWasModifiedEventHandler ConfigWasModified
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _ConfigWasModified = (ConfigWasModifiedEventHandler)System.Delegate.Combine(_ConfigWasModified, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _ConfigWasModified = (ConfigWasModifiedEventHandler)System.Delegate.Remove(_ConfigWasModified, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected void raise_ConfigWasModified(object sender, ViewEventArgs e)
        {
            ConfigWasModifiedEventHandler handler;
            // The field is copied to a local first, so an unsubscribe on another thread between
            // the null check and the call cannot leave the invocation with a null delegate; with
            // no subscribers nothing runs.
            handler = _ConfigWasModified;
            if ((handler != null))
            {
                handler(sender, e);
            }
        }
        /// <summary>
        /// Follows the same field, accessor and raise pattern as ConfigWasModified.
        /// </summary>
        private GsToBeUnloadedEventHandler _GsToBeUnloaded;

        public event GsToBeUnloadedEventHandler GsToBeUnloaded
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _GsToBeUnloaded = (GsToBeUnloadedEventHandler)System.Delegate.Combine(_GsToBeUnloaded, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _GsToBeUnloaded = (GsToBeUnloadedEventHandler)System.Delegate.Remove(_GsToBeUnloaded, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected void raise_GsToBeUnloaded(object sender, ViewEventArgs e)
        {
            GsToBeUnloadedEventHandler handler;
            handler = _GsToBeUnloaded;
            // The null check matters because the field returns to null once every handler has been
            // removed.
            if ((handler != null))
            {
                handler(sender, e);
            }
        }
        private ViewToBeDestroyedEventHandler _ViewToBeDestroyed;

        public event ViewToBeDestroyedEventHandler ViewToBeDestroyed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _ViewToBeDestroyed = (ViewToBeDestroyedEventHandler)System.Delegate.Combine(_ViewToBeDestroyed, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _ViewToBeDestroyed = (ViewToBeDestroyedEventHandler)System.Delegate.Remove(_ViewToBeDestroyed, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected void raise_ViewToBeDestroyed(object sender, ViewEventArgs e)
        {
            ViewToBeDestroyedEventHandler handler;
            handler = _ViewToBeDestroyed;
            if ((handler != null))
            {
                handler(sender, e);
            }
        }
        private ViewWasCreatedEventHandler _ViewWasCreated;

        public event ViewWasCreatedEventHandler ViewWasCreated
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                _ViewWasCreated = (ViewWasCreatedEventHandler)System.Delegate.Combine(_ViewWasCreated, value);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                _ViewWasCreated = (ViewWasCreatedEventHandler)System.Delegate.Remove(_ViewWasCreated, value);
            }
        }

        [System.Runtime.CompilerServices.SpecialName()]
        protected void raise_ViewWasCreated(object sender, ViewEventArgs e)
        {
            ViewWasCreatedEventHandler handler;
            handler = _ViewWasCreated;
            if ((handler != null))
            {
                handler(sender, e);
            }
        }

        /// <summary>
        /// When disposing is true, the native teardown step runs first and base.Dispose(true)
        /// follows in finally, so base cleanup still happens if that step throws; when disposing is
        /// false, only the base cleanup runs.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    CMgd_AcGsManager_Destroy();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
