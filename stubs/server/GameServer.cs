// Stands in for the game server: answers the game's MessagePack requests on loopback from what it stored.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using MessagePack;
using MessagePack.Resolvers;

public class GameServer
{
	class Room
	{
		public int stageId;
		public int teamNo;
		public int[] unitOrder;
		public int[] formation;
	}

	private HttpListener m_Listener;
	private Dictionary<string, Func<Dictionary<string, object>, Dictionary<string, object>>> m_Handlers;
	private Dictionary<int, Room> m_Rooms = new Dictionary<int, Room>();
	private int m_NextBattleId = 1;
	private int m_TutorialStep;

	public int Port { get; private set; }

	public GameServer()
	{
		m_Handlers = new Dictionary<string, Func<Dictionary<string, object>, Dictionary<string, object>>>
		{
			{ "singlemode/create_room", CreateRoom },
			{ "colosseum/update_battle_formation", UpdateBattleFormation },
			{ "colosseum/wait_ready_polling", WaitReadyPolling },
			{ "tutorial/set_progress", SetTutorialProgress },
		};
	}

	/// <summary>Listens on 127.0.0.1:port; port 0 takes a free one.</summary>
	public void Start(int port)
	{
		if (port == 0)
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
		}
		Port = port;
		m_Listener = new HttpListener();
		m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		m_Listener.Start();
		Task.Run(Loop);
	}

	public void Stop()
	{
		m_Listener.Close();
	}

	private async Task Loop()
	{
		while (m_Listener.IsListening)
		{
			HttpListenerContext context;
			try { context = await m_Listener.GetContextAsync(); }
			catch (Exception) { return; }	// stopped
			try { Answer(context); }
			catch (ObjectDisposedException) {}	// the listener answered it already (411: a POST without a length)
		}
	}

	private void Answer(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath.TrimStart('/');
		MemoryStream body = new MemoryStream();
		context.Request.InputStream.CopyTo(body);
		int status = 200;
		byte[] answer = new byte[0];
		Func<Dictionary<string, object>, Dictionary<string, object>> handler;
		if (context.Request.HttpMethod != "POST" || !m_Handlers.TryGetValue(path, out handler))
		{
			status = 404;
		}
		else
		{
			try
			{
				Dictionary<string, object> request = MessagePackSerializer.Deserialize<Dictionary<string, object>>(body.ToArray(), ContractlessStandardResolver.Options);
				Dictionary<string, object> response = handler(request);
				answer = MessagePackSerializer.Serialize(response, ContractlessStandardResolver.Options);
			}
			catch (Exception)
			{
				// malformed body or missing field
				status = 400;
			}
		}
		Console.WriteLine("POST /" + path + " -> " + status + " " + (status == 200 ? MessagePackSerializer.ConvertToJson(answer) : ""));
		context.Response.StatusCode = status;
		context.Response.ContentType = "application/x-msgpack";
		context.Response.OutputStream.Write(answer, 0, answer.Length);
		context.Response.Close();
	}

	private static int Int(Dictionary<string, object> request, string key)
	{
		return Convert.ToInt32(request[key]);
	}

	private static int[] Ints(Dictionary<string, object> request, string key)
	{
		return ((object[])request[key]).Select(v => Convert.ToInt32(v)).ToArray();
	}

	private static Dictionary<string, object> Result(bool isSuccess)
	{
		return new Dictionary<string, object> { { "isSuccess", isSuccess } };
	}

	// New room: keeps stage, team and unit order, answers its battle id.
	private Dictionary<string, object> CreateRoom(Dictionary<string, object> request)
	{
		Room room = new Room { stageId = Int(request, "select_stage_id"), teamNo = Int(request, "select_team_no"), unitOrder = Ints(request, "unit_formation") };
		int battleId = m_NextBattleId++;
		m_Rooms[battleId] = room;
		Dictionary<string, object> response = Result(true);
		response["battle_id"] = battleId;
		return response;
	}

	// Stores the order for that battle; an unknown battle is refused.
	private Dictionary<string, object> UpdateBattleFormation(Dictionary<string, object> request)
	{
		Room room;
		if (!m_Rooms.TryGetValue(Int(request, "battle_id"), out room))
		{
			return Result(false);
		}
		room.formation = Ints(request, "unit_formation");
		return Result(true);
	}

	// The battle starts once its formation is stored.
	private Dictionary<string, object> WaitReadyPolling(Dictionary<string, object> request)
	{
		Room room;
		if (!m_Rooms.TryGetValue(Int(request, "battle_id"), out room))
		{
			return Result(false);
		}
		Dictionary<string, object> response = Result(true);
		response["is_start"] = room.formation != null;
		return response;
	}

	private Dictionary<string, object> SetTutorialProgress(Dictionary<string, object> request)
	{
		m_TutorialStep = Int(request, "step");
		return Result(true);
	}
}
