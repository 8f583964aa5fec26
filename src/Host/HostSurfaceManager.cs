using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;

namespace Host
{
    /// <summary>
    /// Keeps the services shared by the design surfaces it creates (name creation, and those the
    /// owner adds: the toolbox, the property grid) and hands out each new surface inside a
    /// HostControl.
    /// </summary>
    public class HostSurfaceManager : DesignSurfaceManager
    {
        public HostSurfaceManager()
            : base()
        {
            this.AddService(typeof(INameCreationService), new NameCreationService());
        }

        protected override DesignSurface CreateDesignSurfaceCore(IServiceProvider parentProvider)
        {
            return new HostSurface(parentProvider);
        }

        /// <summary>
        /// Creates a surface whose root component is of the given type. The layout designer reads
        /// and writes its own format (ToXmlElement/FromXmlElement), so it asks for no designer
        /// loader (LoaderType.NoLoader): the surface is loaded straight from the root type.
        /// </summary>
        public HostControl GetNewHost(Type rootComponentType, LoaderType loaderType)
        {
            HostSurface hostSurface = (HostSurface)this.CreateDesignSurface(this.ServiceContainer);
            hostSurface.BeginLoad(rootComponentType);
            hostSurface.Initialize();
            this.ActiveDesignSurface = hostSurface;
            return new HostControl(hostSurface);
        }

        public void AddService(Type type, object serviceInstance)
        {
            this.ServiceContainer.AddService(type, serviceInstance);
        }
    }
}
