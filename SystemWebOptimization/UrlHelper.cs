/*
 * Normalises an application path to the "~/" form the bundling code expects, so "/Scripts/a.js"
 * becomes "~/Scripts/a.js", "~/x" is kept, and anything else throws.
 */
using System;
using System.Web.Optimization;

namespace System.Web.Optimization
{
    class UrlHelper
    {
        /// <summary>
        /// 处理virtualPath
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        internal static string MakeRootUrl(string url)
        {
            if (url.StartsWith("/"))
            {
                url = @"~" + url;
            }
            else if (!url.StartsWith("~/"))
            {
                throw new Exception(@"URL must ""~/"" or ""/"" the beginning!");
            }
            return url;
        }
    }
}
