/*
 * Wraps the AutoCAD editor's entity and selection prompt events: Start subscribes a private
 * handler to each of the ten events, and End unsubscribes them. Each private handler forwards to a
 * protected virtual hook, empty by default, inside a try block that writes the exception to the
 * editor, so subclass errors stay inside the handler. The selection handlers also keep a flag that
 * is true from PromptingForSelection until the selection prompt ends or returns its result.
 * SelectionAdded and SelectionRemoved reach their hooks only while that flag is set.
 */
using System;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcEd = Autodesk.AutoCAD.EditorInput;
using AcDb = Autodesk.AutoCAD.DatabaseServices;

namespace Pelretec.Graphics.AcadImplement.Assistant
{
	/// <summary>
	/// 实体选择事件处理
	/// </summary>
	public class  ObjectSelectionFilter: EditorInputFilter
	{
		/// <summary>
		/// True only between the start of a selection prompt and its ending or result event. It
		/// starts false, so set changes seen before any selection prompt are ignored.
		/// </summary>
		private bool IsSelectionActive;

		/// <summary>
		/// 默认构造函数
		/// </summary>
		public ObjectSelectionFilter() : base() { }

		/// <summary>
		/// 利用编辑器对象进行构造
		/// </summary>
		/// <param name="aAcadEditor"></param>
		public ObjectSelectionFilter(AcEd.Editor aAcadEditor)
			: base(aAcadEditor) { }

		/// <summary>
		/// Overridable hooks, one per editor event; each is called only from its matching private
		/// handler.
		/// </summary>
		protected virtual void OnPromptingForEntity(object sender, AcEd.PromptEntityOptionsEventArgs e) { }
		protected virtual void OnPromptingForNestedEntity(object sender, AcEd.PromptNestedEntityOptionsEventArgs e) { }
		protected virtual void OnPromptingForSelection(object sender, AcEd.PromptSelectionOptionsEventArgs e) { }
		protected virtual void OnPromptForEntityEnding(object sender, AcEd.PromptForEntityEndingEventArgs e) { }
		protected virtual void OnPromptForSelectionEnding(object sender, AcEd.PromptForSelectionEndingEventArgs e) { }
		protected virtual void OnPromptedForEntity(object sender, AcEd.PromptEntityResultEventArgs e) { }
		protected virtual void OnPromptedForNestedEntity(object sender, AcEd.PromptNestedEntityResultEventArgs e) { }
		protected virtual void OnPromptedForSelection(object sender, AcEd.PromptSelectionResultEventArgs e) { }
		protected virtual void OnSelectionAdded(object sender, AcEd.SelectionAddedEventArgs e) { }
		protected virtual void OnSelectionRemoved(object sender, AcEd.SelectionRemovedEventArgs e) { }


		/// <summary>
		/// The exception is reported, not rethrown, so AutoCAD's event call returns normally. The
		/// event arguments keep whatever the hook set before it threw.
		/// </summary>
		private void Private_OnPromptingForEntity(object sender, AcEd.PromptEntityOptionsEventArgs e)
		{
			try
			{
				// 底层包装时，对所有暴露的事件进行异常捕获，防止CAD平台崩溃
				this.OnPromptingForEntity(sender, e);
			}
			catch (Exception ex)
			{
				ResidentEditor.WriteMessage("\n" + ex.Message);
			}
		}

		private void Private_OnPromptingForNestedEntity(object sender, AcEd.PromptNestedEntityOptionsEventArgs e)
		{
			try { this.OnPromptingForNestedEntity(sender, e); }
			catch (Exception ex) { ResidentEditor.WriteMessage("\n" + ex.Message); }
		}

		private void Private_OnPromptingForSelection(object sender, AcEd.PromptSelectionOptionsEventArgs e)
		{
			try
			{
				// Set before the hook runs, so the flag is raised even if the hook throws.
				this.IsSelectionActive = true;
				this.OnPromptingForSelection(sender, e);
			}
			catch (Exception ex)
			{
				ResidentEditor.WriteMessage("\n" + ex.Message);
			}
		}

		private void Private_OnPromptForEntityEnding(object sender, AcEd.PromptForEntityEndingEventArgs e)
		{
			try { this.OnPromptForEntityEnding(sender, e); }
			catch (Exception ex) { ResidentEditor.WriteMessage("\n" + ex.Message); }
		}

		private void Private_OnPromptForSelectionEnding(object sender, AcEd.PromptForSelectionEndingEventArgs e)
		{
			try
			{
				// Cleared here and again in the result handler, so either event alone closes the
				// window in which added and removed items are passed on.
				this.IsSelectionActive = false;
				this.OnPromptForSelectionEnding(sender, e);
			}
			catch (Exception ex)
			{
				ResidentEditor.WriteMessage("\n" + ex.Message);
			}
		}

		private void Private_OnPromptedForEntity(object sender, AcEd.PromptEntityResultEventArgs e)
		{
			try { this.OnPromptedForEntity(sender, e); }
			catch (System.Exception ex) { ResidentEditor.WriteMessage("\n" + ex.Message); }
		}

		private void Private_OnPromptedForNestedEntity(object sender, AcEd.PromptNestedEntityResultEventArgs e)
		{
			try { this.OnPromptedForNestedEntity(sender, e); }
			catch (System.Exception ex) { ResidentEditor.WriteMessage("\n" + ex.Message); }
		}

		private void Private_OnPromptedForSelection(object sender, AcEd.PromptSelectionResultEventArgs e)
		{
			try
			{
				this.IsSelectionActive = false;
				this.OnPromptedForSelection(sender, e);
			}
			catch (Exception ex)
			{
				ResidentEditor.WriteMessage("\n" + ex.Message);
			}
		}

		private void Private_OnSelectionAdded(object sender, AcEd.SelectionAddedEventArgs e)
		{
			try
			{
				// Outside a selection prompt the event is dropped before the hook is reached.
				if (!this.IsSelectionActive)
					return;

				this.OnSelectionAdded(sender, e);
			}
			catch (Exception ex)
			{
				// Unlike the other handlers, this one writes the full exception text, including
				// its stack trace.
				ResidentEditor.WriteMessage("\n发生了异常:\n" + ex.ToString() + "\n");
			}
		}

		private void Private_OnSelectionRemoved(object sender, AcEd.SelectionRemovedEventArgs e)
		{
			try
			{
				// As with additions, removals outside a selection prompt never reach the hook.
				if (!this.IsSelectionActive)
					return;

				this.OnSelectionRemoved(sender, e);
			}
			catch (Exception ex)
			{
				ResidentEditor.WriteMessage("\n" + ex.Message);
			}
		}


		/// <summary>
		/// Sealed, so subclasses change behaviour only through the hooks. Calling Start twice would
		/// add each handler twice, since += does not check for an existing subscription.
		/// </summary>
		protected sealed override void Start()
		{
			ResidentEditor.PromptingForEntity += new AcEd.PromptEntityOptionsEventHandler(Private_OnPromptingForEntity);
			ResidentEditor.PromptingForNestedEntity += new AcEd.PromptNestedEntityOptionsEventHandler(Private_OnPromptingForNestedEntity);
			ResidentEditor.PromptingForSelection += new AcEd.PromptSelectionOptionsEventHandler(Private_OnPromptingForSelection);
			ResidentEditor.PromptForEntityEnding += new AcEd.PromptForEntityEndingEventHandler(Private_OnPromptForEntityEnding);
			ResidentEditor.PromptForSelectionEnding += new AcEd.PromptForSelectionEndingEventHandler(Private_OnPromptForSelectionEnding);
			ResidentEditor.PromptedForEntity += new AcEd.PromptEntityResultEventHandler(Private_OnPromptedForEntity);
			ResidentEditor.PromptedForNestedEntity += new AcEd.PromptNestedEntityResultEventHandler(Private_OnPromptedForNestedEntity);
			ResidentEditor.PromptedForSelection += new AcEd.PromptSelectionResultEventHandler(Private_OnPromptedForSelection);
			ResidentEditor.SelectionAdded += new AcEd.SelectionAddedEventHandler(Private_OnSelectionAdded);
			ResidentEditor.SelectionRemoved += new AcEd.SelectionRemovedEventHandler(Private_OnSelectionRemoved);
		}
		/// <summary>
		/// Each -= removes one matching subscription; a fresh delegate matches because delegates
		/// compare by target and method.
		/// </summary>
		protected sealed override void End()
		{
			ResidentEditor.PromptingForEntity -= new AcEd.PromptEntityOptionsEventHandler(Private_OnPromptingForEntity);
			ResidentEditor.PromptingForNestedEntity -= new AcEd.PromptNestedEntityOptionsEventHandler(Private_OnPromptingForNestedEntity);
			ResidentEditor.PromptingForSelection -= new AcEd.PromptSelectionOptionsEventHandler(Private_OnPromptingForSelection);
			ResidentEditor.PromptForEntityEnding -= new AcEd.PromptForEntityEndingEventHandler(Private_OnPromptForEntityEnding);
			ResidentEditor.PromptForSelectionEnding -= new AcEd.PromptForSelectionEndingEventHandler(Private_OnPromptForSelectionEnding);
			ResidentEditor.PromptedForEntity -= new AcEd.PromptEntityResultEventHandler(Private_OnPromptedForEntity);
			ResidentEditor.PromptedForNestedEntity -= new AcEd.PromptNestedEntityResultEventHandler(Private_OnPromptedForNestedEntity);
			ResidentEditor.PromptedForSelection -= new AcEd.PromptSelectionResultEventHandler(Private_OnPromptedForSelection);
			ResidentEditor.SelectionAdded -= new AcEd.SelectionAddedEventHandler(Private_OnSelectionAdded);
			ResidentEditor.SelectionRemoved -= new AcEd.SelectionRemovedEventHandler(Private_OnSelectionRemoved);
		}

		/// <summary>
		/// 指示命令是否正在进行,如果返回false,则正在命令执行中(类似CAD系统的Silent Mode)
		/// </summary>
		private bool IsQuiescent { get { return (ResidentEditor.Document.CommandInProgress == string.Empty); } }
	}
}
