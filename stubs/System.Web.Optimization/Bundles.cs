// Stand-in for System.Web.Optimization, which no registry here serves: only the members that
// SystemWebOptimization calls. Bundles are registered and their URLs carry a hash of their
// files; nothing is minified or served.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace System.Web.Optimization
{
    public class Bundle
    {
        private readonly List<string> _files = new List<string>();

        public Bundle(string virtualPath)
        {
            Path = virtualPath;
        }

        public string Path { get; private set; }

        public Bundle Include(params string[] virtualPaths)
        {
            _files.AddRange(virtualPaths);
            return this;
        }

        /// <summary>
        /// A hash of the contents of the included files that exist.
        /// </summary>
        internal string Hash()
        {
            var contents = new StringBuilder();
            foreach (string file in _files.Select(HttpContext.Current.Server.MapPath).Where(File.Exists))
            {
                contents.Append(File.ReadAllText(file));
            }
            byte[] hash = SHA256.Create().ComputeHash(Encoding.UTF8.GetBytes(contents.ToString()));
            return string.Concat(hash.Select(b => b.ToString("x2")));
        }
    }

    public class ScriptBundle : Bundle
    {
        public ScriptBundle(string virtualPath) : base(virtualPath)
        {
        }
    }

    public class StyleBundle : Bundle
    {
        public StyleBundle(string virtualPath) : base(virtualPath)
        {
        }
    }

    public class BundleCollection
    {
        private readonly List<Bundle> _bundles = new List<Bundle>();

        public void Add(Bundle bundle)
        {
            _bundles.Add(bundle);
        }

        public Bundle GetBundleFor(string virtualPath)
        {
            return _bundles.FirstOrDefault(b => b.Path == virtualPath);
        }

        /// <summary>
        /// A bundle's app-absolute URL with "?v=" and its hash; any other path's app-absolute URL.
        /// </summary>
        internal IHtmlString Url(string virtualPath)
        {
            Bundle bundle = GetBundleFor(virtualPath);
            string url = VirtualPathUtility.ToAbsolute(virtualPath);
            return new HtmlString(bundle == null ? url : url + "?v=" + bundle.Hash());
        }

        /// <summary>
        /// One tag a path, made from the format with its URL, joined by new lines.
        /// </summary>
        internal IHtmlString Render(string tagFormat, string[] paths)
        {
            return new HtmlString(string.Join(Environment.NewLine, paths.Select(p => string.Format(tagFormat, Url(p)))));
        }
    }

    public static class BundleTable
    {
        private static readonly BundleCollection _bundles = new BundleCollection();

        public static BundleCollection Bundles
        {
            get { return _bundles; }
        }
    }

    public static class Scripts
    {
        public static IHtmlString Url(string virtualPath)
        {
            return BundleTable.Bundles.Url(virtualPath);
        }

        public static IHtmlString Render(params string[] paths)
        {
            return BundleTable.Bundles.Render(@"<script src=""{0}""></script>", paths);
        }
    }

    public static class Styles
    {
        public static IHtmlString Url(string virtualPath)
        {
            return BundleTable.Bundles.Url(virtualPath);
        }

        public static IHtmlString Render(params string[] paths)
        {
            return BundleTable.Bundles.Render(@"<link href=""{0}"" rel=""stylesheet""/>", paths);
        }
    }
}
