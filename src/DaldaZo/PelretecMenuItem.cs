/*
 * A WinForms menu item that turns a click into either a Pelretec message or a CAD command line.
 * The constructor wires the click handler. The handler reads Command together with the UseMessage
 * and IsCheckFlag settings that whoever builds the item has set.
 */
using System;
using System.Windows.Forms;
using Pelretec.Msg;
using System.Runtime.InteropServices;
using Pelretec.Graphics.GeometricModel;
using Application = Pelretec.FrameWork.Application;
using Message = Pelretec.Msg.Message;

namespace DaldaZo
{
    /// <summary>
    /// 自定义菜单
    /// </summary>
    internal sealed class PelretecMenuItem : ToolStripMenuItem
    {
        #region Properties
        /// <summary>
        /// When true, Command holds a message name rather than CAD command text.
        /// </summary>
        private bool m_bUseMessage = false;
        public bool UseMessage
        {
            get { return m_bUseMessage; }
            set { m_bUseMessage = value; }
        }
        /// <summary>
        /// 是否替换CAD命令.
        /// </summary>
        private bool m_bReplaceCadCommand = false;
        public bool ReplaceCadCommand
        {
            get { return m_bReplaceCadCommand; }
            set { m_bReplaceCadCommand = value; }
        }
        private bool m_IsCheckFlag = false;
        public bool IsCheckFlag
        {
            get { return m_IsCheckFlag; }
            set { m_IsCheckFlag = value; }
        }
        private string m_strCommand = "";
        public string Command
        {
            get { return m_strCommand; }
            set { m_strCommand = value; }
        }
        #endregion
        public PelretecMenuItem()
        {
            Click += new EventHandler(OnDropDownItemClicked);
        }
        /// <summary>
        /// 当自定义菜单被点击
        /// </summary>
        /// 非常简单的道理,当存在激活的命令时,我们将其取消.
        /// <param name="sender"></param>
        /// <param name="arg"></param>
        private void OnDropDownItemClicked(Object sender, EventArgs arg)
        {
            // Command and IsCheckFlag are read from the sender, but the branch is chosen by this
            // instance's UseMessage. For a click raised by the item itself, sender and this are
            // the same object.
            PelretecMenuItem item = sender as PelretecMenuItem;
            if (item == null || item.Command == null || item.Command == "")
            {
                return;
            }

            if (UseMessage)
            {
                // In message mode the command text names the message to invoke.
                Message msg = new Message(item.Command);
                msg.Invoke();
            }

            else
            {
                IGrDocument currentDocument = Application.DocumentManager.CurrentDocument;

                //存在激活的命令,取消激活的命令
                if (!currentDocument.Editor.IsQuiescent && !currentDocument.Editor.IsDragging)
                {
                    currentDocument.CancelCommand();
                }

                // The trailing newline acts as Enter, so the command runs at once. Focus then
                // returns to the drawing so that keyboard input reaches the command.
                currentDocument.SendStringToExecute(item.Command + "\n", true, false, true);
                currentDocument.Editor.SetFocusToCad();


                // Check-style items flip their tick on each click in command mode. In message mode
                // the tick is never toggled.
                if (item.IsCheckFlag)
                {
                    item.Checked = !item.Checked;
                }
            }
        }

        [DllImport("user32.dll")]
        static extern IntPtr SetFocus(IntPtr hwnd);
    }
}
