using System;
using System.IO;
using System.Web;
using System.Web.Hosting;

/// <summary>
/// Hosts an ASP.NET application in the test's own process, on a new folder whose bin/ holds the
/// test's output; calls on the object that Create returns run inside that application.
/// </summary>
public static class AspNetHost
{
    public static T Create<T>() where T : MarshalByRefObject
    {
        string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string bin = Directory.CreateDirectory(Path.Combine(folder, "bin")).FullName;
        foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
        {
            File.Copy(file, Path.Combine(bin, Path.GetFileName(file)));
        }
        return (T)ApplicationHost.CreateApplicationHost(typeof(T), "/", folder);
    }

    /// <summary>
    /// Inside the application: starts a request on this thread, for MapPath and the like.
    /// </summary>
    public static HttpContext Request()
    {
        return HttpContext.Current = new HttpContext(new SimpleWorkerRequest("", "", TextWriter.Null));
    }
}
