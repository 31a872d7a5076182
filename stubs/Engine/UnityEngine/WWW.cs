// Stands in for Unity's UnityEngine API: WWW and WWWForm. file:// URLs (and plain paths) are read from disk,
// http(s):// URLs are fetched (GET, or POST with a WWWForm); the request runs in the background and a coroutine
// that yields the WWW waits until isDone.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> m_fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value)
		{
			m_fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
		}

		public void AddField(string fieldName, int i)
		{
			AddField(fieldName, i.ToString());
		}

		internal byte[] data
		{
			get
			{
				StringBuilder sb = new StringBuilder();
				foreach (KeyValuePair<string, string> f in m_fields)
				{
					if (sb.Length > 0)
					{
						sb.Append('&');
					}
					sb.Append(WWW.EscapeURL(f.Key)).Append('=').Append(WWW.EscapeURL(f.Value));
				}
				return Encoding.UTF8.GetBytes(sb.ToString());
			}
		}
	}

	public sealed class WWW
	{
		static readonly HttpClient s_http = new HttpClient();

		readonly Task m_task;
		volatile bool m_done;
		byte[] m_bytes = new byte[0];
		string m_error;

		public WWW(string url)
		{
			m_task = Task.Run(() => Run(url, null));
		}

		public WWW(string url, WWWForm form)
		{
			byte[] body = form.data;
			m_task = Task.Run(() => Run(url, body));
		}

		public bool isDone
		{
			get { return m_done; }
		}

		/// <summary>null when the request succeeded.</summary>
		public string error
		{
			get { return m_done ? m_error : null; }
		}

		public byte[] bytes
		{
			get { return m_done ? m_bytes : new byte[0]; }
		}

		public string text
		{
			get { return m_done ? TextAsset.Decode(m_bytes) : string.Empty; }
		}

		void Run(string url, byte[] postData)
		{
			try
			{
				if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
				{
					HttpResponseMessage response;
					if (postData != null)
					{
						ByteArrayContent content = new ByteArrayContent(postData);
						content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
						response = s_http.PostAsync(url, content).GetAwaiter().GetResult();
					}
					else
					{
						response = s_http.GetAsync(url).GetAwaiter().GetResult();
					}
					using (response)
					{
						m_bytes = response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
						if (!response.IsSuccessStatusCode)
						{
							m_error = (int)response.StatusCode + " " + response.ReasonPhrase;
						}
					}
				}
				else
				{
					string path = url;
					if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
					{
						path = Uri.UnescapeDataString(url.Substring("file://".Length));
					}
					if (File.Exists(path))
					{
						m_bytes = File.ReadAllBytes(path);
					}
					else
					{
						m_error = "Couldn't open file " + path;
					}
				}
			}
			catch (Exception e)
			{
				m_error = e.GetBaseException().Message;
			}
			finally
			{
				m_done = true;
			}
		}

		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}

		public static string UnEscapeURL(string s)
		{
			return WebUtility.UrlDecode(s);
		}
	}
}
