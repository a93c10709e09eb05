/*
 * Checks that MefControllerFactory and MefDependencyResolver take controllers and services from a
 * MEF container. MvcApplication runs inside a hosted ASP.NET application, because the factory
 * needs a live request, and it answers each check with a plain value that crosses back to the
 * test. The Web API test sends a request through an in-memory server. The resolver test calls the
 * resolver directly while adding exports to its container.
 */
using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using System.Web.Http;
using System.Web.Mvc;
using System.Web.Routing;
using MEF.MVC4;
using Xunit;

[Export]
public class Greeter
{
    public string Greet()
    {
        return "hello";
    }
}

/// <summary>
/// Has no Export attribute, so the container offers it only as the single instance added in
/// MvcApplication's constructor.
/// </summary>
public class ExportedController : Controller
{
}

/// <summary>
/// Neither exported nor in the catalog; the tests expect the factory to create it anyway and still
/// fill its Greeter import.
/// </summary>
public class PlainController : Controller
{
    [Import]
    public Greeter Greeter { get; set; }
}

[Export, PartCreationPolicy(CreationPolicy.NonShared)]
public class GreetingController : ApiController
{
    [Import]
    public Greeter Greeter { get; set; }

    public string Get()
    {
        return Greeter.Greet();
    }
}

/// <summary>
/// An MVC application whose factory is a MefControllerFactory, as ControllerBuilder would call it.
/// </summary>
public class MvcApplication : MarshalByRefObject
{
    /// <summary>
    /// The catalog holds only Greeter, which has no creation policy and so is shared: every import
    /// gets the one instance that GetExportedValue returns.
    /// </summary>
    private readonly CompositionContainer _container = new CompositionContainer(new TypeCatalog(typeof(Greeter)));
    private readonly ExportedController _exported = new ExportedController();

    public MvcApplication()
    {
        _container.ComposeExportedValue(_exported);
    }

    private IController Create(string name)
    {
        // AspNetHost.Request sets HttpContext.Current for this thread before the factory runs.
        var request = new RequestContext(new HttpContextWrapper(AspNetHost.Request()), new RouteData());
        return new MefControllerFactory(_container).CreateController(request, name);
    }

    public bool ExportedComesFromTheContainer()
    {
        return Create("Exported") == _exported;
    }

    public bool OtherHasItsImportsFilled()
    {
        return ((PlainController)Create("Plain")).Greeter == _container.GetExportedValue<Greeter>();
    }

    public int MissingStatus()
    {
        try
        {
            Create("Missing");
        }
        catch (HttpException e)
        {
            return e.GetHttpCode();
        }
        // Reached only if creating a controller named Missing, which no type here matches, throws
        // no HttpException; the test expects 404 instead.
        return 200;
    }

    public void CreateWithTwoExports()
    {
        // A second ExportedController export makes the name ambiguous, and the test expects
        // InvalidOperationException.
        _container.ComposeExportedValue(new ExportedController());
        Create("Exported");
    }
}

public class MefTests
{
    [Fact]
    public void ControllersComeFromTheContainer()
    {
        var application = AspNetHost.Create<MvcApplication>();
        Assert.True(application.ExportedComesFromTheContainer());
        Assert.True(application.OtherHasItsImportsFilled());
        Assert.Equal(404, application.MissingStatus());
        Assert.Throws<InvalidOperationException>(() => application.CreateWithTwoExports());
    }

    [Fact]
    public async Task WebApiResolvesItsControllersFromTheContainer()
    {
        var configuration = new HttpConfiguration();
        configuration.Routes.MapHttpRoute("api", "api/{controller}");
        configuration.DependencyResolver = new MefDependencyResolver(new CompositionContainer(new TypeCatalog(typeof(Greeter), typeof(GreetingController))));
        using (var client = new HttpClient(new HttpServer(configuration)))
        {
            // Web API serializes the string result as JSON, so the body is hello inside quotes.
            Assert.Equal("\"hello\"", await client.GetStringAsync("http://localhost/api/greeting"));
        }
    }

    [Fact]
    public void ResolverGivesTheExportsItHasAndLeavesTheContainerUsable()
    {
        var container = new CompositionContainer(new TypeCatalog(typeof(Greeter)));
        var resolver = new MefDependencyResolver(container);
        // BeginScope hands back the resolver itself, so every scope uses the same container.
        Assert.Same(resolver, resolver.BeginScope());
        Assert.Same(container.GetExportedValue<Greeter>(), resolver.GetService(typeof(Greeter)));
        Assert.Null(resolver.GetService(typeof(PlainController)));
        Assert.Empty(resolver.GetServices(typeof(PlainController)));

        container.ComposeExportedValue(new Greeter());
        Assert.Equal(2, resolver.GetServices(typeof(Greeter)).Count());
        // With two Greeter exports, GetServices returns both, while GetService throws rather than
        // pick one.
        Assert.Throws<InvalidOperationException>(() => resolver.GetService(typeof(Greeter)));

        // Disposing the resolver leaves the container it was given still working.
        resolver.Dispose();
        Assert.Equal(2, container.GetExportedValues<Greeter>().Count());
    }
}
