/*
 * Helper routines for path handling, bundle naming and version lookup. GetPackName combines
 * GetFolder, GetFileName and a 16-character MD5 into a stable bundle name. GetVersionFile
 * normalises the path and, when the file name contains {version}, maps the folder to disk. It then
 * lists files of the same extension, filters them with BuildRegex and picks the highest parseable
 * version. ConvertRoute turns an anonymous object into attribute text for the tag templates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Routing;

namespace System.Web.Optimization
{
    class Utils
    {
        /// <summary>
        /// Gets the file path and name.
        /// 获取绝对路径
        /// </summary>
        /// <param name="virtualPath">The virtual path.</param>
        /// <returns></returns>
        internal static string GetMapPath(string virtualPath)
        {
            // Depends on HttpContext.Current, so it only works while a request is being handled.
            return HttpContext.Current.Server.MapPath(virtualPath);
        }

        /// <summary>
        /// Gets the name of the file ext.
        /// 获取文件扩展名
        /// </summary>
        /// <param name="fileName">Name of the file.</param>
        /// <returns></returns>
        internal static string GetFileExtName(string fileName)
        {
            // The extension keeps its leading dot and is lower-cased, e.g. "Jquery-1.10.2.JS"
            // gives ".js".
            if (!fileName.Contains(@"."))
            {
                return @"";
            }
            fileName = fileName.ToLower().Trim();
            return fileName.Substring(fileName.LastIndexOf('.'), fileName.Length - fileName.LastIndexOf('.'));
        }

        /// <summary>
        /// Gets the name of the pack.
        /// 获取打包名称
        /// </summary>
        /// <param name="strPath">The STR path.</param>
        /// <returns></returns>
        internal static string GetPackName(string strPath)
        {
            string fileName = GetFileName(strPath,true);
            return GetFolder(strPath, true) + MD5To16(fileName);
        }

        /// <summary>
        /// Gets the name of the file.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <param name="IsVirtualPath">if set to <c>true</c> [is virtual path].</param>
        /// <returns></returns>
        internal static string GetFileName(string filePath, bool IsVirtualPath)
        {
            if (filePath == null || !filePath.Contains(@"."))
            {
                return @"";
            }
            filePath = filePath.Trim();
            if (IsVirtualPath)
            {
                // Everything after the last separator is returned, e.g.
                // "~/Scripts/jquery-{version}.js" gives "jquery-{version}.js"; a path with no
                // separator is returned whole.
                return filePath.Substring(filePath.LastIndexOf("/") + 1);
            }
            else
            {
                return filePath.Substring(filePath.LastIndexOf("\\") + 1);
            }
        }

        /// <summary>
        /// 获取文件路径
        /// </summary>
        /// <param name="path"></param>
        /// <param name="IsVirtualPath"></param>
        /// <returns></returns>
        public static string GetFolder(string path, bool IsVirtualPath)
        {
            if (IsVirtualPath)
            {
                // The result keeps the trailing separator, e.g. "~/Scripts/a.js" gives
                // "~/Scripts/"; with no separator, LastIndexOf is -1 and the result is empty.
                path = path.Substring(0, path.LastIndexOf(@"/") + 1);
            }
            else
            {
                path = path.Substring(0, path.LastIndexOf(Path.DirectorySeparatorChar) + 1);
            }
            return path;
        }

        /// <summary>
        /// MD5加密 32位
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static string MD5(string value)
        {
            // Encoding.Default is the system code page on .NET Framework, so non-ASCII names may
            // hash differently on machines with different settings.
            byte[] bytes = Encoding.Default.GetBytes(value);
            bytes = new MD5CryptoServiceProvider().ComputeHash(bytes);
            string md5 = @"";
            for (int i = 0; i < bytes.Length; i++)
            {
                // ToString("x") yields one digit for bytes below 16, so PadLeft keeps every byte
                // at two digits and the result at 32 characters.
                md5 += bytes[i].ToString("x").PadLeft(2, '0');
            }
            return md5;
        }

        /// <summary>
        /// MD5加密 16位
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        internal static string MD5To16(string value)
        {
            // Keeps characters 8 to 23 of the 32-character hash, giving 16 hex digits.
            return MD5(value).Substring(8, 16);
        }

        /// <summary>
        /// 转换成RouteValueDictionary
        /// </summary>
        /// <param name="htmlAttributes"></param>
        /// <returns></returns>
        internal static string ConvertRoute(object htmlAttributes)
        {
            if (htmlAttributes != null)
            {
                string strs = null;
                // RouteValueDictionary reads the object's public properties, so new { media =
                // "print" } becomes the text media="print" with a leading space; an object with no
                // properties leaves strs null.
                RouteValueDictionary attributes = new RouteValueDictionary(htmlAttributes);
                foreach (KeyValuePair<string, object> kw in attributes)
                {
                    strs += string.Format(@" {0}=""{1}""", kw.Key, kw.Value);
                }
                return strs;
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// find version
        /// </summary>
        static readonly string reg_version = @"(?<version>[\d\.]+)";

        internal static Regex BuildRegex(string input)
        {
            // Replace the macros first.
            input = input.Replace("{version}", "<version>");

            // escape special characters
            input = Regex.Escape(input);

            // The placeholder avoids Regex.Escape, which would escape the brace; the replacement
            // requires 2 to 5 numeric parts, so "jquery-{version}.js" matches "jquery-1.10.2.js"
            // but neither "jquery-1.js" nor "jquery-1.10.2.min.js".
            input = input.Replace("<version>", @"(\d+(?:\.\d+){1,4})");

            // now add anchors at the beginning and the end.
            return new Regex("^" + input + "$", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// 获取版本
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        internal static string GetVersionFile(string path)
        {
            path = UrlHelper.MakeRootUrl(path);
            // A path without the placeholder is returned only in its "~/" form.
            if (path.IndexOf("{version}") != -1)
            {
                //映射物理地址获取文件夹
                string mapPath = GetMapPath(path);
                //获取文件名称，含扩展名
                string fileName = GetFileName(path, true);
                //获取文件目录
                DirectoryInfo dir = new DirectoryInfo(GetFolder(mapPath, false));
                //匹配规则
                Regex regEx = BuildRegex(fileName);
                //获取指定目录下符合规则的文件
                var files = dir.GetFiles("*" + GetFileExtName(path), SearchOption.TopDirectoryOnly)
                    .Where(p => regEx.IsMatch(p.Name));

                //判断
                if (files.Count() > 0)
                {
                    FileInfo fileInfo = null;
                    Version newestVersion = null, curVersion;
                    // This second pattern extracts the number; Version.TryParse accepts 2 to 4
                    // parts, so a five-part match is skipped.
                    string strRegEx = fileName.Replace("{version}", reg_version);

                    foreach (FileInfo item in files.ToList())
                    {
                        //parse fileName
                        Match match = Regex.Match(item.Name, strRegEx, RegexOptions.IgnoreCase);
                        if (match.Success)
                        {
                            //比较
                            string version = match.Groups["version"].Value;
                            // Using >= means that among equal versions, the file enumerated last
                            // wins.
                            if (Version.TryParse(version, out curVersion) && (newestVersion == null || curVersion >= newestVersion))
                            {
                                newestVersion = curVersion;
                                fileInfo = item;
                            }
                        }
                    }

                    //更改生成文件路径
                    if (fileInfo != null)
                    {
                        // The chosen file replaces the name in the virtual folder, e.g.
                        // "~/Scripts/jquery-1.10.2.js"; when nothing qualifies, the path still
                        // contains {version}.
                        path = Utils.GetFolder(path, true) + fileInfo.Name;
                    }
                }
            }
            return path;
        }
    }
}
