// Stand-in for the CAD system's managed API (Autodesk.AutoCAD.EditorInput.Jig): the base of jigs: the editor drags one with Editor.Drag.
namespace Autodesk.AutoCAD.EditorInput
{
    public abstract class Jig
    {
        protected Jig() { }

        protected abstract SamplerStatus Sampler(JigPrompts prompts);

        internal SamplerStatus CallSampler(JigPrompts prompts) { return Sampler(prompts); }

        internal abstract void Draw(GraphicsInterface.WorldDraw draw);
    }
}
