/*
 * Moves files over HTTP with HttpWebRequest. UploadFile builds a one-part multipart/form-data POST
 * by hand and streams the file between a part header and a closing boundary under an exact
 * Content-Length. It returns the response body as text. DownloadFile issues a GET and copies the
 * response body into a local file in 8 KB chunks.
 */
using System;
using System.Linq;
using System.Text;
using System.Net;
using System.IO;

namespace IXTADOR.WMS.Common
{
    public static class HttpFileHelper
    {
        /// <summary>
        /// 上传文件
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <returns></returns>
        public static string UploadFile(string fileName, string url)
        {
            // The form field name the server reads the upload from.
            string fileFieldName = "file";
            Uri address = new Uri(url);

            // Ten dashes plus the current tick count in hex, which is unlikely to occur inside the
            // file bytes; the part header adds the two extra leading dashes multipart requires.
            string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
            // The leading CRLF ends the file data and the trailing dashes mark the last part.
            byte[] endboundary = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

            StringBuilder sbHeader = new StringBuilder();
            sbHeader.Append("--");
            sbHeader.Append(boundary);
            sbHeader.Append("\r\n");
            sbHeader.Append("Content-Disposition: form-data; name=\"");
            sbHeader.Append(fileFieldName);
            sbHeader.Append("\"; filename=\"");
            // Only the file name, without its directory, is sent to the server.
            sbHeader.Append(Path.GetFileName(fileName));
            sbHeader.Append("\"");
            sbHeader.Append("\r\n");
            // if this causes problem, you can comment it, but normally you should specify the content type
            sbHeader.Append("Content-Type: ");
            sbHeader.Append("application/octet-stream");
            sbHeader.Append("\r\n");
            sbHeader.Append("\r\n");

            string header = sbHeader.ToString();
            // Encoded as UTF-8, so a non-ASCII file name is counted in bytes, not characters, when
            // the length is computed below.
            byte[] headerbytes = Encoding.UTF8.GetBytes(header);

            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(address);
            webrequest.ContentType = "multipart/form-data; boundary=" + boundary;
            webrequest.Method = "POST";

            // With buffering off, the body goes straight to the network, so ContentLength must be
            // set before GetRequestStream and must match the bytes written exactly.
            webrequest.AllowWriteStreamBuffering = false;

            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // A 10,000-byte file gives the header byte count plus 10,000 plus the end
                // boundary's byte count.
                long contentlength = headerbytes.Length + fileStream.Length + endboundary.Length;

                webrequest.ContentLength = contentlength;

                // write all the data to the request
                using (Stream requestStream = webrequest.GetRequestStream())
                {
                    requestStream.Write(headerbytes, 0, headerbytes.Length);

                    // The buffer is at most 4096 bytes. An empty file gives a zero-length buffer,
                    // so Read returns 0 at once and only the header and end boundary are sent. A
                    // file longer than int.MaxValue bytes makes the checked conversion throw
                    // OverflowException.
                    byte[] buffer = new Byte[checked((uint)Math.Min(4096, (int)fileStream.Length))];
                    int bytesRead = 0;
                    while ((bytesRead = fileStream.Read(buffer, 0, buffer.Length)) != 0)
                    {
                        requestStream.Write(buffer, 0, bytesRead);
                    }

                    requestStream.Write(endboundary, 0, endboundary.Length);
                }
            }

            // read the return
            string returnResult = string.Empty;
            // GetResponse throws WebException for error status codes, so only a successful
            // response body is returned.
            using (WebResponse responseStream = webrequest.GetResponse())
            {
                using (Stream streamResponse = responseStream.GetResponseStream())
                {
                    using (StreamReader streamReader = new StreamReader(streamResponse))
                    {
                        returnResult = streamReader.ReadToEnd();
                    }
                }
            }

            return returnResult;
        }

        /// <summary>
        /// http下载
        /// </summary>
        /// <param name="URL">地址URL</param>
        /// <param name="filename">本地存储</param>
        public static void DownloadFile(string URL, string filename)
        {
            HttpWebRequest Myrq = (HttpWebRequest)HttpWebRequest.Create(URL);

            using (HttpWebResponse myrp = (HttpWebResponse)Myrq.GetResponse())
            {
                using (Stream st = myrp.GetResponseStream())
                {
                    // FileMode.Create overwrites any existing file at that path.
                    using (Stream so = new System.IO.FileStream(filename, System.IO.FileMode.Create))
                    {
                        byte[] by = new byte[8192];
                        // Copying stops when Read returns 0, which marks the end of the response
                        // stream.
                        int osize = st.Read(by, 0, by.Length);
                        while (osize > 0)
                        {
                            so.Write(by, 0, osize);
                            osize = st.Read(by, 0, by.Length);
                        }
                        so.Close();
                        st.Close();
                    }
                }
            }
        }
    }
}
