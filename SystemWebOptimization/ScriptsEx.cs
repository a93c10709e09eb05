/*
 * Produces script tags for single-file bundles, registering each bundle in the global BundleTable
 * on first use. Build turns a virtual path into a pack name through Utils.GetPackName. On first
 * sight of that name it resolves any {version} placeholder to a real file and adds a ScriptBundle.
 * It then hands the pack name to Render, which writes the tag from the bundle URL and the optional
 * extra attributes. The params overloads repeat this per path or pass straight through to the
 * library's Scripts.Render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Optimization;
using System.Web.Routing;

namespace System.Web.Optimization
{
    public class ScriptsEx
    {
        /// <summary>
        /// scriptLink
        /// </summary>
        private const string M_SCRIPT = @"<script src=""{0}"" type=""text/javascript""{1}></script>";


        #region 生成压缩包（自动添加到BundleTable里）
        /// <summary>
        /// 构建 生成压缩包
        /// 样例：ScriptsEx.Build("~/Scripts/jquery-{version}.js", "~/Scripts/bootstrap.js"),
        /// </summary>
        /// <param name="paths">js路徑（相對根目錄的路徑，如：~/Scripts/jquery-{version}.js）</param>
        public static IHtmlString Build(params string[] paths)
        {
            List<string> list = new List<string>();
            foreach (string path in paths)
            {
                // Null or empty entries are skipped; each remaining path becomes its own one-file
                // bundle, rendered with an attribute object that has no properties and so adds no
                // attribute text.
                if (!string.IsNullOrEmpty(path))
                {
                    list.Add(Build(path, new { }).ToHtmlString());
                }
            }

            // The tags are joined by a newline and four spaces so they line up inside indented
            // markup; with no usable path the result is an empty string.
            return new HtmlString(string.Join(Environment.NewLine + "    ", list.ToArray()));
        }

        /// <summary>
        /// 构建 生成压缩包
        /// 样例：ScriptsEx.Build("~/Scripts/jquery-{version}.js", new { src = "BaiduMap?ak=YOUR_API_KEY&v=@second", }[,..])
        /// </summary>
        /// <param name="path">js路徑（相對根目錄的路徑，如：~/Scripts/jquery-{version}.js）</param>
        /// <param name="htmlAttributes">htmlAttributes</param>
        public static IHtmlString Build(string path, object htmlAttributes)
        {
            // The name is taken from the path as written, before {version} is resolved:
            // "~/Scripts/jquery-{version}.js" gives "~/Scripts/" plus 16 hex characters, so it
            // stays the same whichever version is on disk.
            string packname = Utils.GetPackName(path);
            // Registration happens once per pack name; later calls reuse the existing bundle, so
            // these calls do not pick up a newer file added afterwards.
            if (BundleTable.Bundles.GetBundleFor(packname) == null)
            {
                path = Utils.GetVersionFile(path);
                BundleTable.Bundles.Add(new ScriptBundle(packname).Include(path));
            }
            return Render(packname, htmlAttributes);
        }
        #endregion


        #region 使用已生成的压缩包中的js

        /// <summary>
        /// 使用已生成的压缩包中的js
        /// </summary>
        /// <param name="paths">js路徑（相對根目錄的路徑，如：~/Scripts/jquery-{version}.js）</param>
        public static IHtmlString Render(params string[] paths)
        {
            return Scripts.Render(paths);
        }

        /// <summary>
        /// 显示压缩包中的js文件
        /// 样例：ScriptsEx.Render("~/Scripts/jquery-{version}.js",new {src=""}[,...]),
        /// </summary>
        /// <param name="path">FolderPath+Filepath（func: Utils.GetPackName(path)）</param>
        /// <param name="htmlAttributes">htmlAttributes</param>
        public static IHtmlString Render(string path, object htmlAttributes)
        {
            // The attribute text from ConvertRoute already begins with a space, so it fits
            // directly after the type attribute; when it is null, string.Format writes nothing
            // there.
            return new HtmlString(string.Format(M_SCRIPT, Scripts.Url(path), Utils.ConvertRoute(htmlAttributes)));
        }
        #endregion

    }
}
