/*
 * Contract for loading a model from a source and saving it to a destination.
 */
using System.Windows.Forms;

namespace Pelretec.Forms
{
	public interface IPersistModel
	{
		object Model{get;}
		void LoadModel(object theModelSource);
		void SaveModel(object theModelDestination);
	}
}
