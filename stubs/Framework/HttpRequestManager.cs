// Stand-in for the framework's request manager: sends MessagePack requests and hands answers to callbacks on the engine's frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class HttpRequestManager : MonoBehaviour
{
	class Polling
	{
		public string path;
		public float intervalSec;
		public Func<object> paramFunc;
		public Action<HttpMsgPackRequest> callback;
		public global::PollingRequest state;
		public float time;
	}

	static HttpRequestManager s_Instance;
	static string s_BaseUrl;

	private List<HttpMsgPackRequest> m_Requests = new List<HttpMsgPackRequest>();
	private List<Polling> m_Pollings = new List<Polling>();

	/// <summary>Where requests go: data/settings.json's serverBaseUrl unless set (tests point it elsewhere).</summary>
	public static string BaseUrl
	{
		get { return s_BaseUrl ?? (s_BaseUrl = Settings.Get("serverBaseUrl")); }
		set { s_BaseUrl = value; }
	}

	static HttpRequestManager Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new GameObject("HttpRequestManager").AddComponent<HttpRequestManager>();
			}
			return s_Instance;
		}
	}

	/// <summary>POSTs request to path; callback gets the answer on a later frame.</summary>
	public static void Request(string path, RequestData_Base request, Action<HttpMsgPackRequest> callback)
	{
		Instance.m_Requests.Add(new HttpMsgPackRequest(BaseUrl + path, request, callback));
	}

	/// <summary>Every intervalSec of game time sends the param paramFunc builds, while none is pending, until isFinish.</summary>
	public static void PollingRequest(string path, float intervalSec, Func<object> paramFunc, Action<HttpMsgPackRequest> callback)
	{
		// The first request goes on the next frame.
		Instance.m_Pollings.Add(new Polling { path = path, intervalSec = intervalSec, paramFunc = paramFunc, callback = callback, time = intervalSec });
	}

	private void Update()
	{
		foreach (HttpMsgPackRequest request in m_Requests.ToArray())
		{
			if (request.IsDone)
			{
				m_Requests.Remove(request);
				request.callback(request);
			}
		}

		foreach (Polling polling in m_Pollings.ToArray())
		{
			if (polling.state != null && polling.state.isFinish)
			{
				m_Pollings.Remove(polling);
				continue;
			}
			polling.time += Time.deltaTime;
			if (polling.time < polling.intervalSec || (polling.state != null && polling.state.isRequest))
			{
				continue;
			}
			polling.time = 0f;
			bool first = polling.state == null;
			polling.state = (global::PollingRequest)polling.paramFunc();
			if (first)
			{
				polling.state.isFinish = false;	// the state may be reused from a loop that ended
			}
			polling.state.isRequest = true;
			Request(polling.path, polling.state.param, polling.callback);
		}
	}
}
