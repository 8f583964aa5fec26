namespace Pelretec.Graphics.AcadImplement.Assistant
{
	/// <summary>
	/// This is the link from an assistant owner to its locator handle. RemoveAssistant detaches an
	/// assistant from the graphic documents.
	/// </summary>
	public interface IAssistantContext
	{
		/// <summary>
		/// Reference to the GraphicAssistant on the UI
		/// </summary>
		 IGraphicAssistant LocatorHandle { get; }
		 
		/// <summary>
		/// Allow the locator handle removal as Assistant from graphic documents.
		/// </summary>
		/// <param name="aAssistant">IGraphicAssistant object to remove</param>
		void RemoveAssistant(IGraphicAssistant aAssistant);
	}
}
