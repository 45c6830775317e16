// Stand-in for Ninject.Web.Common (and the MVC hook of Ninject.MVC3), which no registry here serves.
// Only the members that src/App_Start/NinjectWebCommon.cs uses: one kernel for the whole site,
// its IHttpModule bindings started for every HttpApplication, and MVC creating controllers through it.
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using Ninject;

namespace Ninject.Web.Common
{
    public class Bootstrapper
    {
        private static IKernel kernelInstance;

        public IKernel Kernel
        {
            get { return kernelInstance; }
        }

        public void Initialize(Func<IKernel> createKernelCallback)
        {
            kernelInstance = createKernelCallback();
            DependencyResolver.SetResolver(new KernelDependencyResolver(kernelInstance));
        }

        public void ShutDown()
        {
            if (kernelInstance != null)
            {
                kernelInstance.Dispose();
                kernelInstance = null;
            }
        }

        private class KernelDependencyResolver : IDependencyResolver
        {
            private readonly IKernel kernel;

            public KernelDependencyResolver(IKernel kernel)
            {
                this.kernel = kernel;
            }

            public object GetService(Type serviceType)
            {
                return kernel.TryGet(serviceType);
            }

            public IEnumerable<object> GetServices(Type serviceType)
            {
                return kernel.GetAll(serviceType);
            }
        }
    }

    // Starts every IHttpModule that the kernel binds, for each HttpApplication.
    public class NinjectHttpModule : IHttpModule
    {
        private readonly List<IHttpModule> modules = new List<IHttpModule>();

        public void Init(HttpApplication context)
        {
            modules.AddRange(new Bootstrapper().Kernel.GetAll<IHttpModule>());
            foreach (IHttpModule module in modules)
            {
                module.Init(context);
            }
        }

        public void Dispose()
        {
            foreach (IHttpModule module in modules)
            {
                module.Dispose();
            }
            modules.Clear();
        }
    }

    // Injects the kernel's bindings into the HttpApplication.
    public class HttpApplicationInitializationHttpModule : IHttpModule
    {
        private readonly Func<IKernel> lazyKernel;

        public HttpApplicationInitializationHttpModule(Func<IKernel> lazyKernel)
        {
            this.lazyKernel = lazyKernel;
        }

        public void Init(HttpApplication context)
        {
            lazyKernel().Inject(context);
        }

        public void Dispose()
        {
        }
    }

    // Ends the request scope: no binding of this site is request-scoped, so there is nothing to release.
    public class OnePerRequestHttpModule : IHttpModule
    {
        public void Init(HttpApplication context)
        {
        }

        public void Dispose()
        {
        }
    }
}
