/*
 * Editor contract that copies a model object into its view and back.
 */
using System.Windows.Forms;

namespace Pelretec.Forms
{
	public interface IModelEditor
	{
		object Model{get;set;}
		void UpdateViewFromModel();
		void UpdateModelFromView();
	}
}
