/*
 * Wraps an AutoCAD CustomObjectSnapMode so that derived classes only pick the entity classes the
 * snap applies to and fill in snap points. The constructor creates the AutoCAD mode with the mode
 * string as both its global and local name. It then calls the abstract ApplyToAllEntityTypes,
 * which runs before any derived constructor body. Derived code registers Handler, a delegate bound
 * to AddCOSnapInfo, through ApplyToEntityType. Activity switches the mode on and off by its global
 * name, and Dispose deactivates it before unregistering the entity classes.
 */
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.GraphicsInterface;
using Autodesk.AutoCAD.Runtime;
using Pelretec.Graphics.AcadImplement.DatabaseServices;
using Pelretec.Graphics.Interface.DatabaseServices;
using System;

/// <summary>
/// 自定义预选要素类型(此部分改自AutoCAD对象捕获自定义实例)
/// </summary>
namespace Pelretec.Graphics.AcadImplement.Assistant
{
	public abstract class COSnapMode : IDisposable
	{
		protected COSnapMode(string mode,
							 string tooltipText,
							 Glyph theGlyph)
		{
			this.AcadCOSnapMode = new CustomObjectSnapMode(mode,
														   mode,
														   tooltipText,
														   theGlyph);
			this.ApplyToAllEntityTypes();
		}

		#region 自定义预选要素
		public string ModeString
		{
			get
			{
				return this.GlobalModeString;
			}
		}

		public String ToolTipText
		{
			get
			{
				return this.AcadCOSnapMode.ToolTipText;
			}
		}

		protected string GlobalModeString
		{
			get
			{
				return this.AcadCOSnapMode.GlobalModeString;
			}
		}

		protected string LocalModeString
		{
			get
			{
				return this.AcadCOSnapMode.LocalModeString;
			}
		}

		public Glyph Glyph
		{
			get
			{
				return this.AcadCOSnapMode.Glyph;
			}
		}
		#endregion

		#region IDisposable 成员
		public void Dispose()
		{
			this.Activity=false;
			
			RemoveFromAllEntityTypes();
		}

		#endregion

		/// <summary>
		/// Reads the state from AutoCAD on each access instead of caching it. The setter calls
		/// Activate or Deactivate only when the state actually changes, so assigning the current
		/// value again does nothing.
		/// </summary>
		public bool Activity
		{
			get
			{
				return CustomObjectSnapMode.IsActive(this.GlobalModeString);
			}
			set
			{
				if (value)
				{
					if (!this.Activity)
						CustomObjectSnapMode.Activate(this.GlobalModeString);
				}
				else
				{
					if (this.Activity)
						CustomObjectSnapMode.Deactivate(this.GlobalModeString);
				}
			}
		}
		protected abstract void ApplyToAllEntityTypes();
		protected void ApplyToEntityType(RXClass entity,AddObjectSnapInfo callback)
		{
			this.AcadCOSnapMode.ApplyToEntityType(entity,callback);
		}
		protected abstract void RemoveFromAllEntityTypes();
		protected void RemoveFromEntityType(RXClass entity)
		{
			this.AcadCOSnapMode.RemoveFromEntityType(entity);
		}
		protected AddObjectSnapInfo Handler
		{
			get
			{
				return new AddObjectSnapInfo(AddCOSnapInfo);
			}
		}
		protected abstract void AddCOSnapInfo(
				ObjectSnapContext context,
				ObjectSnapInfo result );

		private CustomObjectSnapMode AcadCOSnapMode;
	}
}
