/*
 * Exposes one greeting service to both an MVC controller and a Web API controller through MEF.
 * Greeter is an export, and each controller is a non-shared export whose Greeter property the
 * container fills by import. Index builds a whole HTML page as a string from bundle tags and
 * resource labels, while Get returns the greeting for Web API to serialize.
 */
using System.ComponentModel.Composition;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Optimization;
using MySql.Web.Extension.Resources;

namespace Example
{
    [Export]
    public class Greeter
    {
        public string Greet(string who)
        {
            return "Hello from " + who;
        }
    }

    /// <summary>
    /// NonShared makes the container build a new controller, with its imports filled, for every
    /// request.
    /// </summary>
    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class HomeController : Controller
    {
        [Import]
        public Greeter Greeter { get; set; }

        public ActionResult Index()
        {
            return Content("<!DOCTYPE html>\n<html>\n<head>\n    " + StylesEx.Build("~/Content/site.css") + "\n    " + ScriptsEx.Build("~/Scripts/app-{version}.js")
                + "\n</head>\n<body>\n<h1>" + Greeter.Greet("MVC") + "</h1>\n<ul><li>" + MetadataResources.UserProfile_UserName + "</li><li>"
                + MetadataResources.Role_RoleName + "</li><li>" + MetadataResources.Membership_CreateDate + "</li></ul>\n</body>\n</html>\n", "text/html");
        }
    }

    [Export, PartCreationPolicy(CreationPolicy.NonShared)]
    public class GreetingController : ApiController
    {
        [Import]
        public Greeter Greeter { get; set; }

        public string Get()
        {
            return Greeter.Greet("Web API");
        }
    }
}
