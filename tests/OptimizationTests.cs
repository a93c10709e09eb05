/*
 * Tests ScriptsEx and StylesEx, the helpers that expand a {version} path to the newest matching
 * file, register it as a bundle and render tags for it. OptimizationApplication runs inside a
 * hosted ASP.NET application and starts a request before each call, because MapPath and
 * app-absolute URLs need one. Expected bundle URLs are matched by pattern, and their version query
 * is obtained by bundling the expected file alone.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web.Optimization;
using Xunit;

/// <summary>
/// A page of a hosted application that builds and renders bundles with ScriptsEx or StylesEx.
/// </summary>
public class OptimizationApplication : MarshalByRefObject
{
    public void Write(string virtualPath, string text)
    {
        string file = AspNetHost.Request().Server.MapPath(virtualPath);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllText(file, text);
    }

    public string Build(bool styles, params string[] paths)
    {
        AspNetHost.Request();
        return (styles ? StylesEx.Build(paths) : ScriptsEx.Build(paths)).ToHtmlString();
    }

    public string BuildWithId(bool styles, string path)
    {
        AspNetHost.Request();
        return (styles ? StylesEx.Build(path, new { id = "main" }) : ScriptsEx.Build(path, new { id = "main" })).ToHtmlString();
    }

    public string Render(bool styles, params string[] paths)
    {
        AspNetHost.Request();
        return (styles ? StylesEx.Render(paths) : ScriptsEx.Render(paths)).ToHtmlString();
    }

    public string RenderWithId(bool styles, string path)
    {
        AspNetHost.Request();
        return (styles ? StylesEx.Render(path, new { id = "main" }) : ScriptsEx.Render(path, new { id = "main" })).ToHtmlString();
    }

    /// <summary>
    /// The version query that a bundle of just this file gets.
    /// </summary>
    public string VersionOf(string file)
    {
        AspNetHost.Request();
        // A bundle's query is v= followed by a SHA-256 hash of its files' contents, so a bundle
        // holding only this file gets the same query as any other bundle of that file alone.
        BundleTable.Bundles.Add(new Bundle(file + ".expected").Include(file));
        return Scripts.Url(file + ".expected").ToHtmlString().Split('?')[1];
    }
}

public class OptimizationTests
{
    private static OptimizationApplication Application(string folder, string extension)
    {
        var application = AspNetHost.Create<OptimizationApplication>();
        // As strings, 1.9.1 sorts after 1.10.2, but as versions 1.10.2 is newer; the tests expect
        // 1.10.2.
        application.Write(folder + "lib-1.9.1" + extension, "old");
        application.Write(folder + "lib-1.10.2" + extension, "new");
        application.Write(folder + "site" + extension, "site");
        return application;
    }

    [Theory]
    [InlineData(false, "~/Scripts/", ".js", @"<script src=""{0}"" type=""text/javascript""{1}></script>", @"<script src=""{0}""></script>")]
    [InlineData(true, "~/Content/", ".css", @"<link href=""{0}"" rel=""stylesheet""{1} />", @"<link href=""{0}"" rel=""stylesheet""/>")]
    public void BuildRegistersTheNewestVersionAndRendersItsTag(bool styles, string folder, string extension, string tag, string plainTag)
    {
        var application = Application(folder, extension);
        string path = folder + "lib-{version}" + extension;
        // With the application rooted at /, ~/Scripts/ becomes /Scripts/; the built bundle's name
        // is that folder followed by 16 hex digits.
        string bundle = folder.Substring(1) + "[0-9a-f]{16}";
        string newest = bundle + @"\?" + application.VersionOf(folder + "lib-1.10.2" + extension);

        string built = application.Build(styles, path);
        Assert.Matches("^" + string.Format(tag, newest, "") + "$", built);
        Assert.Matches("^" + string.Format(tag, newest, @" id=""main""") + "$", application.BuildWithId(styles, path));
        // The null and empty paths yield no tag, and the remaining tags are joined by a new line
        // and four spaces.
        Assert.Matches("^" + string.Format(tag, bundle + @"\?v=\w+", "") + Environment.NewLine + "    " + string.Format(tag, newest, "") + "$",
            application.Build(styles, folder + "site" + extension, null, "", path));

        string url = Regex.Match(built, "/[^\"]+").Value;
        // Turns the built URL back into the bundle's app-relative name, so that Render finds the
        // registered bundle.
        string name = "~" + url.Split('?')[0];
        // Without attributes, Render gives the same tag as Scripts.Render or Styles.Render; site
        // is not a bundle, so its URL has no query.
        Assert.Equal(string.Format(plainTag, url) + Environment.NewLine + string.Format(plainTag, folder.Substring(1) + "site" + extension),
            application.Render(styles, name, folder + "site" + extension));
        Assert.Equal(string.Format(tag, url, @" id=""main"""), application.RenderWithId(styles, name));
    }

    [Fact]
    public void PathsMustBeAppRelativeAndOnlyTheFirstBuildRegisters()
    {
        var application = Application("~/Scripts/", ".js");
        // A path that starts with neither ~ nor / is refused.
        Assert.Throws<Exception>(() => application.Build(false, "Scripts/lib-{version}.js"));

        string built = application.Build(false, "/Scripts/lib-{version}.js");
        Assert.Contains(application.VersionOf("~/Scripts/lib-1.10.2.js") + "\"", built);

        application.Write("~/Scripts/lib-2.0.0.js", "newer");
        // lib-2.0.0 is now the newest file, but the bundle registered by the first Build is kept,
        // so the output is unchanged.
        Assert.Equal(built, application.Build(false, "/Scripts/lib-{version}.js"));
    }
}
