using System;

using Pelretec.Graphics.CadFacade.Core;
using Pelretec.Graphics.Interface;
using Pelretec.Graphics.Interface.DatabaseServices;

namespace Pelretec.Graphics.CadFacade.DatabaseServices
{
	/// <summary>
	/// Métal3D database dimension style table.
	/// </summary>
	public sealed class CfDimStyleTable
		: CfSymbolTable, IDimStyleTable
	{
		/// <summary>
		/// Constructs the Métal3D dimension style table instance from an existing wrapped Métal3D database dimension style table.
		/// </summary>
		/// <param name="wrappee">A wrapped Métal3D database dimension style table.</param>
		public CfDimStyleTable(IDimStyleTable wrappee)
			: base(wrappee) { }

		/// <summary>
		/// Constructs the Métal3D dimension style table instance from an existing wrapped Métal3D database dimension style table id.
		/// </summary>
		/// <param name="wrappeeId">A wrapped Métal3D database dimension style table id.</param>
		public CfDimStyleTable(IObjectId wrappeeId)
			: base(wrappeeId) { }
	}

	/// <summary>
	/// Métal3D database layer table.
	/// </summary>
	public sealed class CfLayerTable
		: CfSymbolTable, ILayerTable
	{
		/// <summary>
		/// Constructs the Métal3D layer table instance from an existing wrapped Métal3D database layer table.
		/// </summary>
		/// <param name="wrappee">A wrapped Métal3D database layer table.</param>
		public CfLayerTable(ILayerTable wrappee)
			: base(wrappee) { }

		/// <summary>
		/// Constructs the Métal3D layer table instance from an existing wrapped Métal3D database layer table id.
		/// </summary>
		/// <param name="wrappeeId">A wrapped Métal3D database layer table id.</param>
		public CfLayerTable(IObjectId wrappeeId)
			: base(wrappeeId) { }

		/// <summary>
		/// Generate usage data for the layers.
		/// </summary>
		public void GenerateUsageData()
		{
			// Generating usage data only needs read access, so the accessor opens the table in
			// read mode; the accessor is disposed at the end of the block, so the access scope
			// ends when the call returns or throws.
			using (CfDBObjectAccessor<CfLayerTable, ILayerTable> accessor = new CfDBObjectAccessor<CfLayerTable, ILayerTable>(this, AccessMode.Read))
			{
				// The call goes to the wrapped layer table obtained through the accessor, not to
				// this facade, so it runs on the database object while the accessor's read access
				// is open.
				accessor.WrappedDBObject.GenerateUsageData();
			}
		}
	}

	/// <summary>
	/// Métal3D database Line Type table.
	/// </summary>
	public sealed class CfLinetypeTable
		: CfSymbolTable, ILinetypeTable
	{
		/// <summary>
		/// Constructs the Métal3D Line Type table instance from an existing wrapped Métal3D database Line Type table.
		/// </summary>
		/// <param name="wrappee">A wrapped Métal3D database Line Type table.</param>
		public CfLinetypeTable(ILinetypeTable wrappee)
			: base(wrappee) { }

		/// <summary>
		/// Constructs the Métal3D Line Type table instance from an existing wrapped Métal3D database Line Type table id.
		/// </summary>
		/// <param name="wrappeeId">A wrapped Métal3D database Line Type table id.</param>
		public CfLinetypeTable(IObjectId wrappeeId)
			: base(wrappeeId) { }
	}

	/// <summary>
	/// Métal3D database RegApp table.
	/// </summary>
	public sealed class CfRegAppTable
		: CfSymbolTable, IRegAppTable
	{
		/// <summary>
		/// Constructs the Métal3D RegApp table instance from an existing wrapped Métal3D database RegApp table.
		/// </summary>
		/// <param name="wrappee">A wrapped Métal3D database RegApp table.</param>
		public CfRegAppTable(IRegAppTable wrappee)
			: base(wrappee) { }

		/// <summary>
		/// Constructs the Métal3D RegApp table instance from an existing wrapped Métal3D database RegApp table id.
		/// </summary>
		/// <param name="wrappeeId">A wrapped Métal3D database RegApp table id.</param>
		public CfRegAppTable(IObjectId wrappeeId)
			: base(wrappeeId) { }
	}

	/// <summary>
	/// Métal3D database text style table.
	/// </summary>
	public sealed class CfTextStyleTable
		: CfSymbolTable, ITextStyleTable
	{
		/// <summary>
		/// Constructs the Métal3D text style table instance from an existing wrapped Métal3D database text style table.
		/// </summary>
		/// <param name="wrappee">A wrapped Métal3D database text style table.</param>
		public CfTextStyleTable(ITextStyleTable wrappee)
			: base(wrappee) { }

		/// <summary>
		/// Constructs the Métal3D text style table instance from an existing wrapped Métal3D database text style table id.
		/// </summary>
		/// <param name="wrappeeId">A wrapped Métal3D database text style table id.</param>
		public CfTextStyleTable(IObjectId wrappeeId)
			: base(wrappeeId) { }
	}

	/// <summary>
	/// Métal3D database UCS table.
	/// </summary>
	public sealed class CfUcsTable
		: CfSymbolTable, IUcsTable
	{
		/// <summary>
		/// Constructs the Métal3D UCS table instance from an existing wrapped Métal3D database UCS table.
		/// </summary>
		/// <param name="wrappee">A wrapped Métal3D database UCS table.</param>
		public CfUcsTable(IUcsTable wrappee)
			: base(wrappee) { }

		/// <summary>
		/// Constructs the Métal3D UCS table instance from an existing wrapped Métal3D database UCS table id.
		/// </summary>
		/// <param name="wrappeeId">A wrapped Métal3D database UCS table id.</param>
		public CfUcsTable(IObjectId wrappeeId)
			: base(wrappeeId) { }
	}

	/// <summary>
	/// Métal3D database viewport table.
	/// </summary>
	public sealed class CfViewportTable
		: CfSymbolTable, IViewportTable
	{
		/// <summary>
		/// Constructs the Métal3D viewport table instance from an existing wrapped Métal3D database viewport table.
		/// </summary>
		/// <param name="wrappee">A wrapped Métal3D database viewport table.</param>
		public CfViewportTable(IViewportTable wrappee)
			: base(wrappee) { }

		/// <summary>
		/// Constructs the Métal3D viewport table instance from an existing wrapped Métal3D database viewport table id.
		/// </summary>
		/// <param name="wrappeeId">A wrapped Métal3D database viewport table id.</param>
		public CfViewportTable(IObjectId wrappeeId)
			: base(wrappeeId) { }
	}

	/// <summary>
	/// Métal3D database view table.
	/// </summary>
	public sealed class CfViewTable
		: CfSymbolTable, IViewTable
	{
		/// <summary>
		/// Constructs the Métal3D view table instance from an existing wrapped Métal3D database view table.
		/// </summary>
		/// <param name="wrappee">A wrapped Métal3D database view table.</param>
		public CfViewTable(IViewTable wrappee)
			: base(wrappee) { }

		/// <summary>
		/// Constructs the Métal3D view table instance from an existing wrapped Métal3D database view table id.
		/// </summary>
		/// <param name="wrappeeId">A wrapped Métal3D database view table id.</param>
		public CfViewTable(IObjectId wrappeeId)
            : base(wrappeeId) { }
	}
}
