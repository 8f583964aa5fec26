/*
 * Declares the project window that callers drive: show, hide and close, navigation per module, a
 * Text title, GotoRefrence by ObjectId, and showing or browsing one NodeObject or a list of them.
 */
using System.Collections.Generic;

namespace Pelretec.FrameWork
{
	public interface IProjectWindow
	{
		void Show();
		void Close();
		void Hide();
		/// <summary>
		/// Navigation is shown and hidden per PelretecEnum module.
		/// </summary>
		void ShowNavigation(PelretecEnum module);
		void HideNavigation(PelretecEnum module);
		string Text { get; set; }
		void GotoRefrence(ObjectId id);
		void ShowAttribute(IList<NodeObject> nodes);
		void OnObjectActivedPropertyEditor(NodeObject node);
		void OnObjectActivedPropertyEditor(IList<NodeObject> nodes);
		void Browse(NodeObject node);
	}
}
