// Stand-in for the framework's MessagePack request: one POST, its answer read on the engine's frame.
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using MessagePack;
using MessagePack.Resolvers;

public class HttpMsgPackRequest
{
	static readonly HttpClient s_Client = new HttpClient();

	public bool isSuccess;
	public Action<HttpMsgPackRequest> callback;
	private byte[] m_Body;
	private Task m_Task;

	public bool IsDone { get { return m_Task.IsCompleted; } }

	public HttpMsgPackRequest(string url, RequestData_Base request, Action<HttpMsgPackRequest> callback)
	{
		this.callback = callback;
		// Public fields by name; a map built here, since the messages have no constructor to read them back.
		byte[] data = MessagePackSerializer.Serialize(request.GetType().GetFields().ToDictionary(f => f.Name, f => f.GetValue(request)), ContractlessStandardResolver.Options);
		UnityEngine.Debug.Log("request " + url + " " + MessagePackSerializer.ConvertToJson(data));
		m_Task = Send(url, data);
	}

	private async Task Send(string url, byte[] data)
	{
		try
		{
			HttpResponseMessage response = await s_Client.PostAsync(url, new ByteArrayContent(data));
			m_Body = await response.Content.ReadAsByteArrayAsync();
			isSuccess = response.IsSuccessStatusCode;
		}
		catch (HttpRequestException)
		{
			isSuccess = false;	// server down
		}
	}

	public T GetResponseData<T>()
	{
		if (!isSuccess)
		{
			return default(T);
		}
		return MessagePackSerializer.Deserialize<T>(m_Body, ContractlessStandardResolver.Options);
	}
}
