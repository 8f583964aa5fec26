/*
 * Wraps an existing IDocument and passes nearly every property, method and event straight through
 * to it. The one addition is a database wrapper. The constructor builds a CfDatabase around the
 * wrapped document's database once. Both the public Database property and the explicit
 * IDocument.Database return that wrapper rather than the raw database. Event handlers are attached
 * to and removed from the wrapped document itself, and disposing this object disposes the wrapped
 * document.
 */
using System;
using Pelretec.Graphics.CadFacade.DatabaseServices;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.Runtime;
using Pelretec.Graphics.EditorInput;

namespace Pelretec.Graphics.CadFacade.ApplicationServices
{
	public class CfDocument : IDocument
	{
		private IDocument m_WrappedDocument;
		private CfDatabase m_Database;
		
		internal CfDocument(IDocument theWrappedDocument)
		{
			m_WrappedDocument = theWrappedDocument;
			// The database wrapper is built once, from whatever database the wrapped document
			// holds at construction, so every later Database call returns this same CfDatabase
			// instance.
			m_Database = new CfDatabase(m_WrappedDocument.Database);
		}

		public CfDatabase Database
		{
			get { return m_Database; }
		}

		public IDocument WrappedDocument
		{
			get { return m_WrappedDocument; }
		}

		public string CommandInProgress
		{
			get { return WrappedDocument.CommandInProgress; }
		}

		public bool IsActive
		{
			get { return WrappedDocument.IsActive; }
		}

		public bool IsReadOnly
		{
			get { return WrappedDocument.IsReadOnly; }
		}

		public string Name
		{
			get { return WrappedDocument.Name; }
		}

		#region IDocument Members

		Interface.DatabaseServices.IDatabase IDocument.Database
		{
			// Interface callers get the CfDatabase wrapper here, not WrappedDocument.Database, so
			// they also go through the facade's database objects.
			get { return Database; }
		}

		IDocumentTransactionManager IDocument.TransactionManager
		{
			get { return WrappedDocument.TransactionManager; }
		}

		IEditor IDocument.Editor
		{
			get { return WrappedDocument.Editor; }
		}

		IDocumentLock IDocument.LockDocument()
		{
			return WrappedDocument.LockDocument();
		}

		IDocumentLock IDocument.LockDocument(Interface.ApplicationServices.DocumentLockMode lockMode, string globalCommandName, string localCommandName, bool promptIfFails)
		{
			return WrappedDocument.LockDocument(lockMode, globalCommandName, localCommandName, promptIfFails);
		}

		#endregion

		public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand)
		{
			WrappedDocument.SendStringToExecute(command, activate, wrapUpInactiveDoc, echoCommand);
		}
	
		#region IObjectWrapper Members

		public object WrappedObject
		{
			get { return WrappedDocument; }
			// The setter always throws, so the wrapped document stays the one passed to the
			// constructor.
			set { throw new Exception("The method or operation is not implemented."); }
		}

		#endregion

		#region IDisposable Members

 		public void Dispose()
		{
			// Only the wrapped document is disposed; the CfDatabase wrapper held in m_Database is
			// left as it is.
			WrappedDocument.Dispose();
		}

		#endregion

		#region IDocument Members

		public event CommandEventHandler CommandCancelled
		{
			// No handler list is kept on this side: adding and removing go directly to the wrapped
			// document's event, so removal must pass the same delegate that was added.
			add { WrappedDocument.CommandCancelled += value; }
			remove { WrappedDocument.CommandCancelled	-= value; }
		}

		public event CommandEventHandler CommandEnded
		{
			add { WrappedDocument.CommandEnded += value; }
			remove { WrappedDocument.CommandEnded -= value; }
		}

		public event CommandEventHandler CommandFailed
		{
			add { WrappedDocument.CommandFailed += value; }
			remove { WrappedDocument.CommandFailed -= value; }
		}

		public event CommandEventHandler CommandWillStart
		{
			add { WrappedDocument.CommandWillStart += value; }
			remove { WrappedDocument.CommandWillStart -= value; }
		}

		public event UnknownCommandEventHandler UnknownCommand
		{
			add { WrappedDocument.UnknownCommand += value; }
			remove { WrappedDocument.UnknownCommand -= value; }
		}

		#endregion
	}
}
