/*
 * Plane prompt options add nothing to the base options, and both constructors pass their strings
 * straight to the base.
 */
using Pelretec.Graphics.GeometricProcessor;

namespace Pelretec.Graphics.EditorInput
{
    public class PromptPlaneOptions 
		: PromptOptions
	{
        public PromptPlaneOptions(string message)
            : base(message)
        {
        }

        public PromptPlaneOptions(string messageAndKeywords, string globalKeywords)
            : base(messageAndKeywords, globalKeywords)
        {
        }
	}
}
