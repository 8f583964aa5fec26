/*
 * Lets the user choose a new default database number for the active object's PelretecAccessor. It
 * prints the available databases and the current default to the editor, then prompts for an
 * integer that starts at the current value. It stores the answer unless the prompt was cancelled.
 */
using System;
using Pelretec.FrameWork;
using Pelretec.Graphics.EditorInput;

namespace Pelretec.CommandUI
{
	class ChangeDefaultDatabase
	{
        public void Execute()
		{
            NodeObject prj = Application.Instance().ActiveObject;
            // Only an active object whose accessor is a PelretecAccessor can change the database;
            // otherwise the command does nothing.
            if(prj == null || !(prj.Accessor is PelretecAccessor))
            {
                return;
            }

            PelretecAccessor accessor = prj.Accessor as PelretecAccessor;

            IEditor ed = Application.DocumentManager.CurrentDocument.Editor;
			try
			{
                ed.WriteMessage("\n");
                string[] dbs = accessor.GetDbList().ToArray();
                foreach (string db in dbs)
                {
                    ed.WriteMessage(db);
                }

                uint dbNum = accessor.DefaultDb;

                ed.WriteMessage("当前默认数据库 " + dbNum + "\n");

                PromptIntegerOptions opt = new PromptIntegerOptions("输入新的默认数据库编号: ");
                opt.DefaultValue = (int)dbNum;
                PromptIntegerResult res = ed.GetInteger(opt);

                // Any status other than Cancel, including errors, is taken as accepting res.Value.
                if (res.Status != PromptStatus.Cancel)
                {
                    accessor.DefaultDb = (uint)res.Value;
                }
            }
            catch (System.Exception er)
            {
                ErrorManager.Error(er);
			}
			// This runs even after a caught exception, so it reports whatever DefaultDb holds at
			// that point.
			ed.WriteMessage("新的默认数据库 " + accessor.DefaultDb + "\n");
		}
    }
}
