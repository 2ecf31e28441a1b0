// Stands in for the Unity engine: WWW and WWWForm. A WWW starts its request at once and runs it in
// the background: http(s) through HttpClient (GET, or POST when there is post data), file:// from
// the disk; other schemes (jar:) fail with an error. A coroutine that yields it waits until isDone
// (it is a CustomYieldInstruction). Reading error/bytes/text before isDone waits for the end.
// error is null on success, "<status> <reason>" for an HTTP error status, else the failure's message.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient s_client = new HttpClient();

		readonly string m_url;
		readonly CancellationTokenSource m_cancel = new CancellationTokenSource();
		readonly Task m_task;
		byte[] m_bytes = new byte[0];
		string m_error;
		volatile bool m_done;

		public WWW(string url) : this(url, (byte[])null, null)
		{
		}

		public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
		{
		}

		public WWW(string url, byte[] postData) : this(url, postData, null)
		{
		}

		public WWW(string url, byte[] postData, Dictionary<string, string> headers)
		{
			m_url = url;
			m_task = Task.Run(() => Run(url, postData, headers));
		}

		public string url { get { return m_url; } }

		public bool isDone { get { return m_done; } }

		public override bool keepWaiting { get { return !m_done; } }

		public string error
		{
			get
			{
				WaitDone();
				return m_error;
			}
		}

		public byte[] bytes
		{
			get
			{
				WaitDone();
				return m_bytes;
			}
		}

		/// <summary>The reply as UTF-8 text (a byte order mark is dropped).</summary>
		public string text
		{
			get
			{
				byte[] b = bytes;
				int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(b, skip, b.Length - skip);
			}
		}

		/// <summary>A new texture from the reply's image data (8x8 when it is no PNG/JPEG).</summary>
		public Texture2D texture
		{
			get { return Texture2D.FromImageData(bytes); }
		}

		/// <summary>A clip named after the file; null when the download failed.</summary>
		public AudioClip audioClip
		{
			get
			{
				if (error != null || m_bytes.Length == 0) return null;
				string path = m_url.Split('?')[0];
				return new AudioClip(Path.GetFileNameWithoutExtension(path));
			}
		}

		/// <summary>Aborts the request if it still runs.</summary>
		public void Dispose()
		{
			if (!m_done) m_cancel.Cancel();
		}

		/// <summary>Escapes a string for a URL or form body: '+' for a space, %XX for other reserved bytes (UTF-8).</summary>
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}

		void WaitDone()
		{
			if (!m_done) m_task.Wait();
		}

		async Task Run(string url, byte[] postData, Dictionary<string, string> headers)
		{
			try
			{
				if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
				{
					string path = Uri.UnescapeDataString(url.Substring(7));
					path = OperatingSystem.IsWindows() ? path.TrimStart('/') : "/" + path.TrimStart('/');
					if (!File.Exists(path)) m_error = "Couldn't open file " + path;
					else m_bytes = await File.ReadAllBytesAsync(path, m_cancel.Token);
				}
				else if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					await Http(url, postData, headers);
				}
				else
				{
					m_error = "Unsupported URL: " + url;
				}
			}
			catch (OperationCanceledException)
			{
				m_error = "Request aborted";
			}
			catch (Exception e)
			{
				while (e.InnerException != null) e = e.InnerException;
				m_error = e.Message;
			}
			finally
			{
				m_done = true;
			}
		}

		async Task Http(string url, byte[] postData, Dictionary<string, string> headers)
		{
			using (HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url))
			{
				string contentType = "application/x-www-form-urlencoded";
				if (headers != null)
				{
					foreach (KeyValuePair<string, string> h in headers)
					{
						if (h.Key.Equals("Content-Type", StringComparison.OrdinalIgnoreCase)) contentType = h.Value;
						else if (!h.Key.Equals("Content-Length", StringComparison.OrdinalIgnoreCase)) req.Headers.TryAddWithoutValidation(h.Key, h.Value);
					}
				}
				if (postData != null)
				{
					req.Content = new ByteArrayContent(postData);
					req.Content.Headers.TryAddWithoutValidation("Content-Type", contentType);
				}
				using (HttpResponseMessage resp = await s_client.SendAsync(req, m_cancel.Token))
				{
					m_bytes = await resp.Content.ReadAsByteArrayAsync(m_cancel.Token);
					if (!resp.IsSuccessStatusCode) m_error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			}
		}
	}

	/// <summary>A form posted as multipart/form-data.</summary>
	public class WWWForm
	{
		readonly string m_boundary = "----UnityForm" + Guid.NewGuid().ToString("N");
		readonly MemoryStream m_body = new MemoryStream();

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			Write("--" + m_boundary + "\r\nContent-Disposition: form-data; name=\"" + fieldName + "\"; filename=\"" + fileName
				+ "\"\r\nContent-Type: " + (mimeType ?? "application/octet-stream") + "\r\n\r\n");
			m_body.Write(contents, 0, contents.Length);
			Write("\r\n");
		}

		public byte[] data
		{
			get
			{
				MemoryStream all = new MemoryStream();
				m_body.WriteTo(all);
				byte[] end = Encoding.UTF8.GetBytes("--" + m_boundary + "--\r\n");
				all.Write(end, 0, end.Length);
				return all.ToArray();
			}
		}

		public Dictionary<string, string> headers
		{
			get { return new Dictionary<string, string> { { "Content-Type", "multipart/form-data; boundary=\"" + m_boundary + "\"" } }; }
		}

		void Write(string s)
		{
			byte[] b = Encoding.UTF8.GetBytes(s);
			m_body.Write(b, 0, b.Length);
		}
	}
}
