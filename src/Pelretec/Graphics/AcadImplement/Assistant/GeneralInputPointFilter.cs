/*
 * Hooks the AutoCAD editor's point input: Start adds private handlers to the editor's PointFilter
 * and PointMonitor events, and End removes them. Each handler calls a virtual hook that subclasses
 * override. Any exception from a hook has its message written to the editor, so a failing hook
 * does not escape into AutoCAD's event dispatch. The demo subclass shows a filter that moves the
 * picked point and draws a marker around it.
 */
using System;
using AcApp = Autodesk.AutoCAD.ApplicationServices.Application;
using AcEd = Autodesk.AutoCAD.EditorInput;
using AcDb = Autodesk.AutoCAD.DatabaseServices;


namespace Pelretec.Graphics.AcadImplement.Assistant
{
	/// <summary>
	/// 指点事件处理器
	/// </summary>
	public  class GeneralInputPointFilter: EditorInputFilter
	{
		public GeneralInputPointFilter():base(){}
		public GeneralInputPointFilter( AcEd.Editor aAcadEditor ):base(aAcadEditor){}

		protected virtual void OnPointFilter( object sender, AcEd.PointFilterEventArgs e ){}
		protected virtual void OnPointMonitor( object sender, AcEd.PointMonitorEventArgs e ){}

		
		private void Private_OnPointFilter( object sender, AcEd.PointFilterEventArgs e )
		{
			try
			{
				this.OnPointFilter( sender, e );
			}
			catch (Exception ex)
			{
				ResidentEditor.WriteMessage("\n" + ex.Message);
			}
		}
	
		private void Private_OnPointMonitor( object sender, AcEd.PointMonitorEventArgs e )
		{
			try{this.OnPointMonitor( sender, e );}
			catch( Exception ex ){ResidentEditor.WriteMessage("\n"+ex.Message);}
		}

		
		protected sealed override void Start()
		{
			ResidentEditor.PointFilter += new AcEd.PointFilterEventHandler(Private_OnPointFilter);
			ResidentEditor.PointMonitor += new AcEd.PointMonitorEventHandler(this.Private_OnPointMonitor);
		}
		/// <summary>
		/// Removal works with fresh delegates because C# matches delegates by target and method,
		/// not by instance.
		/// </summary>
		protected sealed override void End()
		{
			ResidentEditor.PointFilter -= new AcEd.PointFilterEventHandler(Private_OnPointFilter);
			ResidentEditor.PointMonitor -= new AcEd.PointMonitorEventHandler(this.Private_OnPointMonitor);
		}
	}

	/// <summary>
	/// 实现了指点事件处理器的一个演示对象,详细请参见代码
	/// </summary>
	public class Demo_GeneralInputPointFilter : GeneralInputPointFilter
	{
		protected override void OnPointFilter(object sender, AcEd.PointFilterEventArgs e)
		{
			// When no point was computed it returns without changing e.Result. Otherwise a
			// computed point of (10, 10, 0) becomes (10.2, 10.2, 0), and a circle of radius 0.1 in
			// the XY plane is drawn around it.
			if (!e.Context.PointComputed) return;
		
			// 改变最终拾取点
			e.Result.NewPoint = e.Context.ComputedPoint + new Autodesk.AutoCAD.Geometry.Vector3d(0.2, 0.2, 0);

			// 绘制额外辅助图形
			e.Context.DrawContext.Geometry.Circle(e.Result.NewPoint, 0.1, new Autodesk.AutoCAD.Geometry.Vector3d(0, 0, 1));

			// 修改默认行为
			e.Result.DisplayObjectSnapGlyph = true;		// 设置显示对象捕捉符号
			e.Result.Retry = false;

			// FullSubentityPath describes how to reach a subentity from a particular AutoCAD entity.
			AcDb.FullSubentityPath[] pickedEntities = e.Context.GetPickedEntities();

			AcDb.FullSubentityPath[] keyPointEntities = e.Context.GetKeyPointEntities();
		}
		protected override void OnPointMonitor(object sender, AcEd.PointMonitorEventArgs e)
		{
			return;
		}
    }
}
