using System;
using System.ComponentModel.Design;

namespace Host
{
    /// <summary>
    /// A design surface with a menu command service (the designers register the standard
    /// commands, Select All, Delete ..., there) and its selection service at hand.
    /// </summary>
    public class HostSurface : DesignSurface
    {
        private ISelectionService m_selectionService;

        public HostSurface(IServiceProvider parentProvider)
            : base(parentProvider)
        {
            this.ServiceContainer.AddService(typeof(IMenuCommandService), new MenuCommandService(this));
        }

        /// <summary>
        /// Called once the root component is loaded, when the surface's services exist.
        /// </summary>
        internal void Initialize()
        {
            m_selectionService = (ISelectionService)this.ServiceContainer.GetService(typeof(ISelectionService));
        }

        public ISelectionService SelectionService
        {
            get { return m_selectionService; }
        }
    }
}
