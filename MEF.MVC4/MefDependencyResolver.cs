/*
 * Answers Web API service lookups from one MEF container by handing out export values for the
 * requested type. Each scope is the resolver itself, so all requests share the container and its
 * parts.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Web.Http.Dependencies;

namespace MEF.MVC4
{
    public class MefDependencyResolver : IDependencyResolver
    {
        private readonly CompositionContainer _container;
        public MefDependencyResolver(CompositionContainer container)
        {
            this._container = container;
        }
        #region IDependencyResolver Members
        /// <summary>
        /// Returning this means disposing a scope calls the empty Dispose below, which leaves the
        /// container alive.
        /// </summary>
        public IDependencyScope BeginScope()
        {
            return this;
        }
        public object GetService(System.Type serviceType)
        {
            // Throws if more than one export matches; returning null when none match lets Web API
            // use its default.
            var export = _container.GetExports(serviceType, null, null).SingleOrDefault();
            return export == null ? null : export.Value;
        }
        public System.Collections.Generic.IEnumerable<object> GetServices(System.Type serviceType)
        {
            var exports = this._container.GetExports(serviceType, null, null);
            List<object> services = new List<object>();
            // With no matching exports, the list stays empty rather than null.
            if (exports.Any())
            {
                foreach (var export in exports)
                {
                    services.Add(export.Value);
                }
            }
            return services;
        }
        #endregion
        #region IDisposable Members
        public void Dispose()
        {
        }
        #endregion
    }
}
