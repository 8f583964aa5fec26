/*
 * Watches command events of a wrapped CAD document and lets subclasses react to them. The orbit
 * monitor uses this to lock graphics operations while a continuous 3D orbit command runs.
 * Subscription is switched through TurnedOn, and Dispose turns it off, so handlers stop firing
 * once the monitor is disposed. CanOperateGraphics is set false at orbit start and back to true on
 * end, cancel or failure, and GraphicOperationsAllowed reads it, warning the user at most once per
 * orbit.
 */
using System;

using Pelretec.FrameWork;
using Pelretec.Msg;
using Pelretec.Graphics.Interface.ApplicationServices;
using Application = Pelretec.FrameWork.Application;

namespace Pelretec.Graphics
{
    public abstract class CommandMonitor : IDisposable
    {
        protected GrDocument HostDocument;
        /// <summary>
        /// Guards against attaching the handlers twice; it starts false, so nothing is attached
        /// until TurnedOn is set to true.
        /// </summary>
        protected bool m_TurnedOn = false;

        protected CommandMonitor(GrDocument aHostDocument)
        {
            this.HostDocument = aHostDocument;
        }

        public virtual void Dispose()
        {
            this.TurnedOn = false;
        }

        public virtual bool TurnedOn
        {
            get
            {
                return this.m_TurnedOn;
            }
            set
            {
                if (value)
                {
                    if (!this.m_TurnedOn)
                    {
                        HostDocument.WrappedDocument.CommandWillStart += new CommandEventHandler(this.OnCommandWillStart);
                        HostDocument.WrappedDocument.CommandEnded += new CommandEventHandler(this.OnCommandEnded);
                        HostDocument.WrappedDocument.CommandCancelled += new CommandEventHandler(this.OnCommandCancelled);
                        HostDocument.WrappedDocument.CommandFailed += new CommandEventHandler(this.OnCommandFailed);
                        this.m_TurnedOn = true;
                    }
                }
                else if (this.m_TurnedOn)
                {
                    // Removing with a freshly created delegate works because delegates with the
                    // same target and method compare equal.
                    HostDocument.WrappedDocument.CommandWillStart -= new CommandEventHandler(this.OnCommandWillStart);
                    HostDocument.WrappedDocument.CommandEnded -= new CommandEventHandler(this.OnCommandEnded);
                    HostDocument.WrappedDocument.CommandCancelled -= new CommandEventHandler(this.OnCommandCancelled);
                    HostDocument.WrappedDocument.CommandFailed -= new CommandEventHandler(this.OnCommandFailed);
                    this.m_TurnedOn = false;
                }
            }
        }

        protected virtual void OnCommandWillStart(object sender, CommandEventArgs e)
        {
        }

        protected virtual void OnCommandEnded(object sender, CommandEventArgs e)
        {
        }

        protected virtual void OnCommandCancelled(object sender, CommandEventArgs e)
        {
        }

        protected virtual void OnCommandFailed(object sender, CommandEventArgs e)
        {
        }
    }

    public sealed class ThreeDimensionContinuousOrbitMonitor : CommandMonitor
    {
        /// <summary>
        /// Reset at each orbit start so the locked-graphics warning in GraphicOperationsAllowed is
        /// written only once per orbit.
        /// </summary>
        private bool IsToolTipped = false;
        public NodeObject CurrentElement;
        public bool CanOperateGraphics = true;

        public ThreeDimensionContinuousOrbitMonitor(GrDocument aHostDocument)
            : base(aHostDocument)
        {
        }


        protected override void OnCommandWillStart(object sender, CommandEventArgs e)
        {
            // This is a substring match: any global command name containing 3DCORBIT starts the
            // lock, and OnCommandEnded uses the same test to release it.
            if (e.GlobalCommandName.IndexOf("3DCORBIT")>=0)
            {
                HostDocument.Editor.WriteMessage("\n进入3D观察状态，Pdmax图形相关操作将锁定。\n");
                CanOperateGraphics = false;
                IsToolTipped = false;
            }
        }

        /// <summary>
        /// Unlocks when the orbit ends; cancelled or failed orbits are routed here as well.
        /// </summary>
        protected override void OnCommandEnded(object sender, CommandEventArgs e)
        {
            if ( e.GlobalCommandName.IndexOf("3DCORBIT") >= 0)
            {
                CanOperateGraphics = true;
                ActivateCurrentElement();
                // After unlocking, a message asks for input focus to return to AutoCAD.
                new Message("SetFocusToAutoCAD").Invoke();
                HostDocument.Editor.WriteMessage("结束3D观察状态，Pdmax图形相关操作已解锁。\n");
            }
        }

        protected override void OnCommandCancelled(object sender, CommandEventArgs e)
        {
            OnCommandEnded(sender, e);
        }

        protected override void OnCommandFailed(object sender, CommandEventArgs e)
        {
            OnCommandEnded(sender, e);
        }

        public bool GraphicOperationsAllowed
        {
            get
            {
                // Only the first query during a locked orbit writes the warning; later queries
                // just return false.
                if(!CanOperateGraphics && !IsToolTipped)
                {
                    IsToolTipped = true;
                    HostDocument.Editor.WriteMessage("要进行Pdmax图形相关操作，请退出AutoCAD‘3D连续观察’状态！\n");
                }
                return CanOperateGraphics;
            }
        }

        public void ActivateCurrentElement()
        {
            // The selection message is sent only when a current element is set and is not already
            // the application's active object, so the same node is not reselected.
            if(CurrentElement!=null && CurrentElement!=Application.Instance().ActiveObject)
            {
                new Message(PelretecEnum.SetSelectedObject, PelretecEnum.ElementTreeNodeModule).AddParam(CurrentElement).Invoke();
            }
        }
    }
}
