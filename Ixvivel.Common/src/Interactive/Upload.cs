using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;

namespace Ixvivel.Common.Interactive
{
    /// <summary>
    /// A file part of a multipart upload
    /// </summary>
    public class UploadFile
    {
        public string Name { get; set; }
        public string Filename { get; set; }
        public string ContentType { get; set; }
        public Stream Stream { get; set; }
    }

    /// <summary>
    /// Sends form fields and files as multipart/form-data
    /// </summary>
    public static class Upload
    {
        /// <summary>
        /// Posts the fields and files to the URL and returns the response body.
        /// </summary>
        public static byte[] UploadFiles(string url, UploadFile[] files, NameValueCollection fields)
        {
            // A fresh GUID boundary is unlikely to occur in any field value or file content.
            var boundary = "----------" + System.Guid.NewGuid().ToString("N");
            var request = (HttpWebRequest)WebRequest.Create(url);
            request.Method = "POST";
            request.ContentType = "multipart/form-data; boundary=" + boundary;

            using (var body = new MemoryStream())
            {
                foreach (string key in fields.Keys)
                    WriteText(body, $"--{boundary}\r\nContent-Disposition: form-data; name=\"{key}\"\r\n\r\n{fields[key]}\r\n");

                foreach (var file in files)
                {
                    WriteText(body, $"--{boundary}\r\nContent-Disposition: form-data; name=\"{file.Name}\"; filename=\"{file.Filename}\"\r\nContent-Type: {file.ContentType}\r\n\r\n");
                    // Each file's stream is read from its current position and left open, so the
                    // caller owns it.
                    file.Stream.CopyTo(body);
                    WriteText(body, "\r\n");
                }
                // The closing boundary carries the trailing "--" that ends the multipart body.
                WriteText(body, $"--{boundary}--\r\n");

                // Building the body in memory first gives the exact ContentLength before anything
                // is sent.
                request.ContentLength = body.Length;
                using (var requestStream = request.GetRequestStream())
                    body.WriteTo(requestStream);
            }

            // A response with an error status makes GetResponse throw a WebException rather than
            // return a body.
            using (var response = request.GetResponse())
            using (var responseStream = response.GetResponseStream())
            using (var result = new MemoryStream())
            {
                responseStream.CopyTo(result);
                return result.ToArray();
            }
        }

        private static void WriteText(Stream stream, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }
}
