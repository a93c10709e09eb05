using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Web.Mvc;
using System.Web.Routing;
using System.ComponentModel.Composition;
namespace MEF.MVC4
{
    public class MefControllerFactory : DefaultControllerFactory
    {
        private readonly CompositionContainer _compositionContainer;
        public MefControllerFactory(CompositionContainer compositionContainer)
        {
            _compositionContainer = compositionContainer;
        }
        /// <summary>
        /// Exported controllers come from the container; anything else is built by the default
        /// factory.
        /// </summary>
        protected override IController GetControllerInstance(RequestContext requestContext, System.Type controllerType)
        {
            // Throws when more than one export matches the controller type. An unknown controller
            // (null type) goes to the base factory, which reports it as not found (404).
            var export = controllerType == null ? null : _compositionContainer.GetExports(controllerType, null, null).SingleOrDefault();
            IController res;
            if (export != null)
            {
                res = export.Value as IController;
            }
            else
            {
                res = base.GetControllerInstance(requestContext, controllerType);
                // Fills the new controller's imports.
                _compositionContainer.ComposeParts(res);
            }
            return res;
        }
    }
}
