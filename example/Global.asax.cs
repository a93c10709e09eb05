/*
 * At start-up, builds one MEF container over this assembly's exports and hands it to both MVC's
 * controller factory and Web API's dependency resolver, then maps the routes.
 */
using System.ComponentModel.Composition.Hosting;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using MEF.MVC4;

namespace Example
{
    public class Global : HttpApplication
    {
        protected void Application_Start()
        {
            var container = new CompositionContainer(new AssemblyCatalog(typeof(Global).Assembly));
            ControllerBuilder.Current.SetControllerFactory(new MefControllerFactory(container));
            GlobalConfiguration.Configuration.DependencyResolver = new MefDependencyResolver(container);
            // Routes match in order, so this one comes first; otherwise api/greeting would match
            // the default route as a controller named api.
            RouteTable.Routes.MapHttpRoute("api", "api/{controller}");
            RouteTable.Routes.MapRoute("default", "{controller}/{action}", new { controller = "Home", action = "Index" });
        }
    }
}
