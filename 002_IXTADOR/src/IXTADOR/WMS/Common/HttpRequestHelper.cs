/*
 * Sends form fields as an application/x-www-form-urlencoded POST and returns the response body as
 * a string. The same encoding turns the body into bytes and decodes the reply.
 */
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace IXTADOR.WMS.Common
{
    /// <summary>
    /// HTTP 请求
    /// </summary>
    public static class HttpRequestHelper
    {
        /// <summary>
        /// 以表单方式 POST，返回响应内容
        /// </summary>
        /// <param name="url">地址</param>
        /// <param name="encoding">编码</param>
        /// <param name="form">表单字段</param>
        /// <param name="urlEncode">字段值是否 URL 编码</param>
        public static string SendHttpPost(string url, Encoding encoding, NameValueCollection form, bool urlEncode)
        {
            StringBuilder sb = new StringBuilder();
            // Fields are joined as key=value pairs separated by '&'. Keys are never encoded, and
            // values only when urlEncode is true, so a = "x y" and b = null give a=x+y&b=.
            foreach (string key in form.Keys)
            {
                if (sb.Length > 0)
                {
                    sb.Append('&');
                }
                string value = form[key] ?? string.Empty;
                sb.Append(key).Append('=').Append(urlEncode ? WebUtility.UrlEncode(value) : value);
            }
            byte[] data = encoding.GetBytes(sb.ToString());
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            // The charset is the encoding's web name, for example utf-8.
            request.ContentType = "application/x-www-form-urlencoded; charset=" + encoding.WebName;
            request.ContentLength = data.Length;
            // The 10000 ms limit covers getting the request stream and getting the response; a
            // timeout or an error status reaches the caller as a WebException.
            request.Timeout = 10000;
            using (Stream rs = request.GetRequestStream())
            {
                rs.Write(data, 0, data.Length);
            }
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), encoding))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
