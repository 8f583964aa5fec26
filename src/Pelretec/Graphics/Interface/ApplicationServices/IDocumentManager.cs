/*
 * Contract for the collection of open documents: it is enumerable, exposes the ICollection count
 * and synchronization members, tracks the active document and declares thirteen events around
 * creation, activation, locking and destruction. Documents come from Add with a template file name
 * or from Open, whose three overloads add a read-only flag and then a password.
 */
using System;
using System.Collections.Generic;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.Interface.ApplicationServices
{
    public interface IDocumentManager : System.Collections.IEnumerable, System.Collections.ICollection
    {
        IDocument ActiveDocument { get; set; }
        bool DocumentActivationEnabled { get; set; }
        bool IsApplicationContext { get; }

        event DocumentManagerEventHandler DocumentActivated;
        event DocumentActivationChangedEventHandler DocumentActivationChanged;
        event DocumentManagerEventHandler DocumentBecameCurrent;
        event DocumentManagerEventHandler DocumentCreated;
        event DocumentManagerEventHandler DocumentCreateStarted;
        event DocumentManagerEventHandler DocumentCreationCanceled;
        event DocumentDestroyedEventHandler DocumentDestroyed;
        event DocumentLockModeChangedEventHandler DocumentLockModeChanged;
        event DocumentLockModeChangeVetoedEventHandler DocumentLockModeChangeVetoed;
        event DocumentLockModeWillChangeEventHandler DocumentLockModeWillChange;
        event DocumentManagerEventHandler DocumentToBeActivated;
        event DocumentManagerEventHandler DocumentToBeDeactivated;
        event DocumentManagerEventHandler DocumentToBeDestroyed;

        IDocument Add(string templateFileName);
        void CloseAll();
        /// <summary>
        /// Typed CopyTo alongside the untyped ICollection.CopyTo(Array, int) that implementers must
        /// also supply.
        /// </summary>
        void CopyTo(IDocument[] array, int index);
        /// <summary>
        /// The data argument is typed to match the callback's single userData parameter.
        /// </summary>
        void ExecuteInApplicationContext(ExecuteInApplicationContextCallback callback, Object data);
        /// <summary>
        /// Maps an IDatabase back to an IDocument.
        /// </summary>
        IDocument GetDocument(IDatabase db);
        IDocument Open(string fileName);
        IDocument Open(string fileName, bool forReadOnly);
        IDocument Open(string fileName, bool forReadOnly, string password);
    }
}
