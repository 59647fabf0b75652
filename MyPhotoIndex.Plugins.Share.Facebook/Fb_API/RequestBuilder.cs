/*
 * Builds signed POST requests for the Facebook REST API. The class is itself the parameter
 * dictionary: callers Add their own entries, optionally call SetBlobParameter, then call
 * InitializeRequest. That call adds the standard fields and the signature, then writes either a
 * url-encoded form body or, when a blob is set, a multipart body that streams the blob and reports
 * progress.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Globalization;
using System.Web;
using MyPhotoIndex.Utilities;

namespace MyPhotoIndex.Plugins.Share.Facebook.Fb_API
{
    class RequestBuilder : Dictionary<string, string>
    {
        /// <summary>
        /// Raised once per chunk written, with the total content length and the byte count of that
        /// chunk.
        /// </summary>
        public event EventHandler<ProgressEventArgs> BlobReadProgressEvent;

        /// <summary>
        /// While this is null, InitializeRequest sends a url-encoded form instead of a multipart
        /// body.
        /// </summary>
        private string m_blobName;
        private Stream m_blobStream;
        private string m_blobContentType;
        private string m_apiKey;
        private string m_secret;

        public RequestBuilder(string apiKey, string secret)
        {
            m_apiKey = apiKey;
            m_secret = secret;
        }

        /// <summary>
        /// Joins key=value pairs with "&amp;", url-encoding only the values, then sends the UTF-8
        /// bytes. ContentLength is set before GetRequestStream, and an empty dictionary yields an
        /// empty body.
        /// </summary>
        private void InitializeFormRequest(HttpWebRequest request)
        {
            StringBuilder builder = new StringBuilder(512);

            foreach (var item in this)
            {
                if (builder.Length != 0)
                {
                    builder.Append("&");
                }

                builder.Append(item.Key);
                builder.Append("=");
                builder.Append(HttpUtility.UrlEncode(item.Value));
            }

            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(builder.ToString());
            request.ContentType = "application/x-www-form-urlencoded";
            request.ContentLength = bytes.Length;

            using (var requestStream = request.GetRequestStream())
            {
                requestStream.Write(bytes, 0, bytes.Length);
            }
        }

        /// <summary>
        /// Each parameter becomes its own part with its raw value, followed by one file part and
        /// the closing boundary. ContentLength comes from the header, blob and footer sizes, so the
        /// blob stream must support Length and be at its start for the bytes written to match.
        /// </summary>
        private void InitializeMultiPartRequest(HttpWebRequest request)
        {
            // A new Guid for each request, so the boundary differs from request to request.
            string guid = Guid.NewGuid().ToString("D");
            StringBuilder builder = new StringBuilder(1024);

            foreach (var item in this)
            {
                builder.Append("--");
                builder.Append(guid);
                builder.Append("\r\n");
                builder.Append("Content-Disposition: form-data; name=\"");
                builder.Append(item.Key);
                builder.Append("\"\r\n\r\n");
                builder.Append(item.Value);
                builder.Append("\r\n");
            }

            builder.Append("--");
            builder.Append(guid);
            builder.Append("\r\n");
            builder.Append("Content-Disposition: form-data; filename=\"");
            builder.Append(m_blobName);
            builder.Append("\"\r\n");
            builder.Append("Content-Type: ");
            builder.Append(m_blobContentType);
            builder.Append("\r\n\r\n");

            string header = builder.ToString();
            // The closing boundary ends with "--" and marks the end of the multipart body.
            string footer = "\r\n--" + guid + "--\r\n";
            byte[] headerBytes = System.Text.Encoding.UTF8.GetBytes(header);
            byte[] footerBytes = System.Text.Encoding.UTF8.GetBytes(footer);
            request.ContentType = "multipart/form-data; boundary=" + guid;

            int contentLength = headerBytes.Length + (int)m_blobStream.Length + footerBytes.Length;
            request.ContentLength = contentLength;

            using (var requestStream = request.GetRequestStream())
            {
                requestStream.Write(headerBytes, 0, headerBytes.Length);

                byte[] buffer = new byte[1024];
                int bytesRead = 0;

                // Copies the blob in 1024-byte chunks until Read returns 0.
                while ((bytesRead = m_blobStream.Read(buffer, 0, 1024)) != 0)
                {
                    requestStream.Write(buffer, 0, bytesRead);
                    
                    if (BlobReadProgressEvent != null)
                        BlobReadProgressEvent(this, new ProgressEventArgs(contentLength, bytesRead));
                }

                requestStream.Write(footerBytes, 0, footerBytes.Length);
            }
        }

        /// <summary>
        /// Metadata and the signature are set before the body is written, so they cover every
        /// parameter added earlier; anything added after this call is neither signed nor sent.
        /// </summary>
        internal void InitializeRequest(HttpWebRequest request, string method, string session, bool useSessionKey)
        {
            SetRequestMetadata(method, session, useSessionKey);

            request.Method = "POST";

            if (m_blobName == null)
            {
                InitializeFormRequest(request);
            }
            else
            {
                InitializeMultiPartRequest(request);
            }
        }

        /// <summary>
        /// Sorts the keys with the default string comparer, joins "key=value" with no separator and
        /// appends the secret. The result is the MD5 hash of the UTF-8 text as 32 lowercase hex
        /// digits. For example, {b=2, a=1} with secret "s" hashes "a=1b=2s".
        /// </summary>
        private string CreateSignature(string secret)
        {
            List<string> keys = new List<string>(this.Keys);

            keys.Sort();

            StringBuilder builder = new StringBuilder();

            foreach (string key in keys)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0}={1}", key, this[key]);
            }

            builder.Append(secret);

            MD5 md5 = MD5.Create();
            byte[] bytes = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(builder.ToString()));

            builder = new StringBuilder();

            for (int i = 0; i < bytes.Length; i++)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:x2}", bytes[i]);
            }

            return builder.ToString();
        }

        internal void SetBlobParameter(string blobName, Stream blobStream, string blobContentType)
        {
            m_blobName = blobName;
            m_blobStream = blobStream;
            m_blobContentType = blobContentType;
        }

        private void SetRequestMetadata(string method, string sessionKey, bool useSessionKey)
        {
            if (useSessionKey)
                this["session_key"] = sessionKey;

            this["v"] = "1.0";
            this["api_key"] = m_apiKey;
            this["method"] = method;
            this["format"] = "XML";
            // Tick count in hex, so successive calls carry increasing ids.
            this["call_id"] = DateTime.Now.Ticks.ToString("x", CultureInfo.InvariantCulture);
            // Computed last so that it covers every other entry, including session_key and the
            // caller's own parameters.
            this["sig"] = CreateSignature(m_secret);
        }
    }
}
