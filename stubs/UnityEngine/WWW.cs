// Stand-in for the Unity engine: WWW and WWWForm, real HTTP requests through HttpClient.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient();
		readonly CancellationTokenSource m_Cancel = new CancellationTokenSource();
		volatile bool m_Done;
		string m_Text = "";

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			Send(url, form);
		}

		public bool isDone => m_Done;
		public string text => m_Done ? m_Text : "";
		public string error { get; private set; }

		async void Send(string url, WWWForm form)
		{
			try
			{
				using var response = form == null ? await s_Client.GetAsync(url, m_Cancel.Token)
					: await s_Client.PostAsync(url, new FormUrlEncodedContent(form.fields), m_Cancel.Token);
				m_Text = await response.Content.ReadAsStringAsync(m_Cancel.Token);
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
			m_Done = true;
		}

		public void Dispose() => m_Cancel.Cancel();
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
	}
}
