using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.CompilerServices;
using System.Text;
using System.Web;

namespace MyPhotoIndex.Plugins.WebCommunity
{
	/// <summary>
	/// This class supports the building of the http requests
	/// </summary>
	internal class RequestBuilder : Dictionary<string, string>
	{

		/// <summary>
		/// A null blob name selects the plain form request; SetBlobParameter with a name switches
		/// InitializeRequest to the multipart path.
		/// </summary>
		String m_blobName;
		Stream m_blobStream;
		String m_blobContentType;
		String m_method;
		/// <summary>
		/// These entries go only into the multipart body, after the dictionary's own entries. The
		/// form-encoded path never writes them.
		/// </summary>
		Dictionary<string, string> m_nonHashedValues = new Dictionary<string, string>();

		public RequestBuilder(string method)
		{
			m_method = method;
		}

		private event EventHandler<ProgressEventArgs> BlobReadProgress;

		public event EventHandler<ProgressEventArgs> BlobReadProgressEvent
		{
			// Synchronized locks the instance, so concurrent subscribe and unsubscribe calls
			// cannot lose a handler.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add { BlobReadProgress += value; }
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove { BlobReadProgress -= value; }
		}

		/// <summary>
		/// Initializes the http request as a form (non blob) message
		/// </summary>
		/// <param name="request"></param>
		private void InitializeFormRequest(HttpWebRequest request)
		{
			// create the parameters string
			var strBody = new StringBuilder(512);
			foreach (var item in this)
			{
				if (strBody.Length != 0)
					strBody.Append("&");
				// Only values are URL-encoded here. Keys are appended as they are, so they must
				// already be URL-safe.
				strBody.Append(item.Key);
				strBody.Append("=");
				strBody.Append(HttpUtility.UrlEncode(item.Value));
			}

			// Encode the parameters as form data.
			byte[] formData = Encoding.UTF8.GetBytes(strBody.ToString());
			request.ContentType = "application/x-www-form-urlencoded";
			// ContentLength must equal the number of bytes written to the request stream, so it is
			// taken from the encoded bytes rather than the string length.
			request.ContentLength = formData.Length;

			using (var requestStream = request.GetRequestStream())
			{
				requestStream.Write(formData, 0, formData.Length);
			}
		}

		/// <summary>
		/// Initializes the http request as a multipart message
		/// </summary>
		/// <param name="request"></param>
		private void InitializeMultiPartRequest(HttpWebRequest request)
		{
			// Part1 - Crate the body message

			// Add just the first part of this param, since we will write the file data directly to the Stream
			string boundary = Guid.NewGuid().ToString("D");
			var header = new StringBuilder(1024);
			foreach (var item in this)
			{
				header.Append("--");
				header.Append(boundary);
				header.Append("\r\n");
				header.Append("Content-Disposition: form-data; name=\"");
				header.Append(item.Key);
				header.Append("\"\r\n\r\n");
				// Values are written raw, with no encoding, so they must not contain CRLF followed
				// by the boundary.
				header.Append(item.Value);
				header.Append("\r\n");
			}

			foreach (var item in m_nonHashedValues)
			{
				header.Append("--");
				header.Append(boundary);
				header.Append("\r\n");
				header.Append("Content-Disposition: form-data; name=\"");
				header.Append(item.Key);
				header.Append("\"\r\n\r\n");
				header.Append(item.Value);
				header.Append("\r\n");
			}

			header.Append("--");
			header.Append(boundary);
			header.Append("\r\n");
			header.Append("Content-Disposition: form-data; name=\"photo\"; filename=\"");
			header.Append(m_blobName);
			header.Append("\"\r\n");
			header.Append("Content-Type: ");
			header.Append(m_blobContentType);
			header.Append("\r\n\r\n");

			string strHeader = header.ToString();
			string strFooter = "\r\n--" + boundary + "--\r\n";

			// Part2 - Calculate the total file length, and add it to the request
			byte[] headerData = System.Text.Encoding.UTF8.GetBytes(strHeader);
			byte[] footerData = System.Text.Encoding.UTF8.GetBytes(strFooter);
			request.ContentType = "multipart/form-data; boundary=" + boundary;
			// The full length has to be known before GetRequestStream, because ContentLength
			// cannot change afterwards. The stream is read from its current position while Length
			// counts it all, so it should be at the start.
			int lTotalLength = headerData.Length + (int)m_blobStream.Length + footerData.Length;
			request.ContentLength = lTotalLength;

			// Part3 - Fill in the message
			using (var requestStream = request.GetRequestStream())
			{
				requestStream.Write(headerData, 0, headerData.Length);

                // now add the blob data in chunks as they are read
                byte[] buffer = new byte[1024];
                int bytesRead = 0;
                while ((bytesRead = m_blobStream.Read(buffer, 0, 1024)) != 0)
                {
					requestStream.Write(buffer, 0, bytesRead);
					// Each event carries the total request length and the size of this chunk only,
					// not a running sum. For example, a 2500-byte blob raises chunks of 1024, 1024
					// and 452.
					if (BlobReadProgress != null)
						BlobReadProgress(this, new ProgressEventArgs(lTotalLength, bytesRead));

                }

				// Add the footer
				requestStream.Write(footerData, 0, footerData.Length);
			}
		}

		/// <summary>
		/// This method will initializes the http request object.
		/// </summary>
		/// <param name="request"></param>
		internal void InitializeRequest(HttpWebRequest request)
		{
			// This runs on every call and overwrites any "method" entry the caller set.
			SetRequestMetadata();

			// init general properities
			request.Method = "POST";

			// Check for blob data
			if (m_blobName == null)
			{
				// we dont have the blob, just do a simple body message
				InitializeFormRequest(request);
				return;
			}
			// we use the multi-part request
			InitializeMultiPartRequest(request);
		}

		/// <summary>
		/// Sets the blob that will be sent in the multi-part body message
		/// </summary>
		/// <param name="blobName"></param>
		/// <param name="blobStream"></param>
		/// <param name="blobContentType"></param>
		internal void SetBlobParameter(string blobName, Stream blobStream, string blobContentType)
		{
			m_blobName = blobName;
			m_blobStream = blobStream;
			m_blobContentType = blobContentType;
		}

		/// <summary>
		/// Sets the standard request metadata (method name), which should be added to the head of every http request
		/// </summary>
		private void SetRequestMetadata()
		{
			this["method"] = m_method;
		}
	}
}
