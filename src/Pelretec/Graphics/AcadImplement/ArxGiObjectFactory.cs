/*
 * Maps the platform-neutral graphics-interface factory onto AutoCAD-backed wrappers for colors and
 * for vertex, edge and face data. It keeps no state, and each call returns a new wrapper built by
 * a direct constructor call with its arguments passed through unchanged.
 */
using ArxGraphics = Pelretec.Graphics;
using Pelretec.Graphics.GeometricProcessor;
using Pelretec.Graphics.AcadImplement.GraphicsInterface;
using Pelretec.Graphics.Interface.ApplicationServices;
using Pelretec.Graphics.Interface.GraphicsInterface;
using Pelretec.Graphics.EditorInput;
using Pelretec.Graphics.GeometricModel;
using ACDB = Autodesk.AutoCAD.DatabaseServices;
using ARX = Autodesk.AutoCAD.Runtime;

namespace Pelretec.Graphics.AcadImplement
{
	public class ArxGiObjectFactory : IGiObjectFactory
	{
		#region IGiEntityObjectFactory Members

		/// <summary>
		/// The four color overloads differ only in how the color is given: as a color method alone,
		/// as one true-color integer, as a method plus a color index, or as red, green and blue
		/// bytes. Each is forwarded to the matching ArxEntityColor constructor, which decides how
		/// the value is read.
		/// </summary>
		public IEntityColor CreateEntityColor(Pelretec.Graphics.Interface.GraphicsInterface.ColorMethod value)
		{
			return new ArxGraphics.AcadImplement.GraphicsInterface.ArxEntityColor(value);
		}

		public IEntityColor CreateEntityColor(int trueColor)
		{
			return new ArxGraphics.AcadImplement.GraphicsInterface.ArxEntityColor(trueColor);
		}

		public IEntityColor CreateEntityColor(Pelretec.Graphics.Interface.GraphicsInterface.ColorMethod value, short index)
		{
			return new ArxGraphics.AcadImplement.GraphicsInterface.ArxEntityColor(value, index);
		}

		public IEntityColor CreateEntityColor(byte red, byte green, byte blue)
		{
			return new ArxGraphics.AcadImplement.GraphicsInterface.ArxEntityColor(red, green, blue);
		}

		/// <summary>
		/// The vertex, edge and face data objects are built empty, so the caller fills them in
		/// before use.
		/// </summary>
		public IVertexData CreateVertexData()
		{
			return new ArxGraphics.AcadImplement.GraphicsInterface.ArxVertexData();
		}

		public IEdgeData CreateEdgeData()
		{
			return new ArxGraphics.AcadImplement.GraphicsInterface.ArxEdgeData();
		}

		public IFaceData CreateFaceData()
		{
			return new ArxGraphics.AcadImplement.GraphicsInterface.ArxFaceData();
		}
		#endregion
	}
}
