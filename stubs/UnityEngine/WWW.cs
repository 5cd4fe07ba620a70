// Stand-in for UnityEngine: WWW (GET from a host-mapped local folder or over HTTP in the background) and WWWForm.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		volatile bool mDone;
		string mError;
		byte[] mBytes = new byte[0];

		// Starts the fetch at once; `yield return www` resumes once isDone.
		public WWW(string url)
		{
			Uri uri;
			if (!Uri.TryCreate(url, UriKind.Absolute, out uri)) { Finish(null, "Invalid URL: " + url); return; }
			if (EngineHost.urlHosts != null)
				foreach (KeyValuePair<string, string> kv in EngineHost.urlHosts)
					if (string.Equals(kv.Key, uri.Host, StringComparison.OrdinalIgnoreCase)) { ServeLocal(kv.Value, uri); return; }
			Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage resp = await http.GetAsync(uri);
					byte[] body = await resp.Content.ReadAsByteArrayAsync();
					Finish(body, resp.IsSuccessStatusCode ? null : (int)resp.StatusCode + " " + resp.ReasonPhrase);
				}
				catch (Exception e) { Finish(null, e.Message); }
			});
		}

		// <folder>/<last path segment>, file name matched case-insensitively.
		void ServeLocal(string folder, Uri uri)
		{
			string last = Uri.UnescapeDataString(uri.Segments[uri.Segments.Length - 1].Trim('/'));
			if (last.Length > 0 && Directory.Exists(folder))
				foreach (string f in Directory.GetFiles(folder))
					if (string.Equals(Path.GetFileName(f), last, StringComparison.OrdinalIgnoreCase))
					{
						try { Finish(File.ReadAllBytes(f), null); }
						catch (Exception e) { Finish(null, e.Message); }
						return;
					}
			Finish(null, "404 Not Found");
		}

		void Finish(byte[] body, string error)
		{
			mBytes = body ?? new byte[0];
			mError = error;
			mDone = true;
		}

		public bool isDone { get { return mDone; } }
		public string error { get { return mDone ? mError : null; } }
		public byte[] bytes { get { return mDone ? mBytes : new byte[0]; } }

		public string text
		{
			get
			{
				if (!mDone) return "";
				using (StreamReader r = new StreamReader(new MemoryStream(mBytes), true)) return r.ReadToEnd();
			}
		}
	}

	// A form for FB.API (kept in FB.apiCalls), with the fields and files added to it.
	public class WWWForm
	{
		public readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
		public void AddField(string fieldName, string value) { fields[fieldName] = value; }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { files[fieldName] = contents; }
	}
}
