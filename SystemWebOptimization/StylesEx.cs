/*
 * Produces stylesheet link tags for single-file bundles, mirroring the script helper but with
 * StyleBundle, Styles.Url and a link element. Build derives a pack name from the virtual path and,
 * the first time that name is missing from BundleTable, resolves {version} to the newest matching
 * file and registers the bundle. Render then builds the tag from the bundle URL plus any extra
 * attributes, such as media. The params Build loops over paths, and the params Render defers to
 * the library's Styles.Render.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Optimization;
using System.Web.Routing;

namespace System.Web.Optimization
{
    /// <summary>
    /// CSS起動製 
    /// </summary>
    public class StylesEx
    {

        /// <summary>
        /// csslink
        /// </summary>
        private const string M_LINK = @"<link href=""{0}"" rel=""stylesheet""{1} />";


        #region 生成压缩包（自动添加到BundleTable里）
        /// <summary>
        /// 构建 生成压缩包
        /// 样例：StylesEx.Build("~/content/bootstrap.css", "~/content/site.css")
        /// </summary>
        /// <param name="paths">css路徑（相對根目錄的路徑，如：~/content/bootstrap.css）</param>
        public static IHtmlString Build(params string[] paths)
        {
            List<string> list = new List<string>();
            foreach (string path in paths)
            {
                // Blank entries are dropped rather than producing an empty bundle; each path is
                // built separately with no extra attributes.
                if (!string.IsNullOrEmpty(path))
                {
                    list.Add(Build(path, new { }).ToHtmlString());
                }
            }

            // With several paths, the output has one link per line, indented by four spaces after
            // each newline.
            return new HtmlString(string.Join(Environment.NewLine + "    ", list.ToArray()));
        }

        /// <summary>
        /// 构建 生成压缩包
        /// 样例：StylesEx.Build("~/content/bootstrap.css", new {media="none"}[,..])
        /// </summary>
        /// <param name="path">css路徑（相對根目錄的路徑，如：~/content/bootstrap.css）</param>
        /// <param name="htmlAttributes">htmlAttributes</param>
        public static IHtmlString Build(string path, object htmlAttributes)
        {
            // Two paths in the same folder with the same file name map to the same pack name, so
            // only the first one registered is ever bundled.
            string packname = Utils.GetPackName(path);
            if (BundleTable.Bundles.GetBundleFor(packname) == null)
            {
                path = Utils.GetVersionFile(path);
                // The bundle holds exactly one file, the resolved path; the {version} lookup runs
                // only here, on first registration.
                BundleTable.Bundles.Add(new StyleBundle(packname).Include(path));
            }
            return Render(packname, htmlAttributes);
        }
        #endregion


        #region 使用已生成的压缩包中的css


        /// <summary>
        /// 使用已生成的压缩包中的css
        /// 样例：StylesEx.Render("~/content/bootstrap.css")
        /// </summary>
        /// <param name="paths">css路徑（相對根目錄的路徑，如：~/content/bootstrap.css）</param>
        public static IHtmlString Render(params string[] paths)
        {
            return Styles.Render(paths);
        }


        /// <summary>
        /// 显示
        /// </summary>
        /// <param name="path">FolderPath+Filepath（func: Utils.GetPackName(path)）</param>
        /// <param name="htmlAttributes">labelProperty</param>
        public static IHtmlString Render(string path, object htmlAttributes)
        {
            // Styles.Url supplies the bundle's URL for the href; extra attributes are appended as
            // name="value" pairs, each preceded by a space.
            return new HtmlString(string.Format(M_LINK, Styles.Url(path), Utils.ConvertRoute(htmlAttributes)));
        }
        #endregion


    }
}
