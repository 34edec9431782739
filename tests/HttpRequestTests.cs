using System;
using System.Threading;
using UnityEngine;
using Xunit;

public class HttpRequestTests : IDisposable
{
	GameServer m_Server = new GameServer();

	public HttpRequestTests()
	{
		EngineHost.Reset();
		m_Server.Start(0);
		HttpRequestManager.BaseUrl = "http://127.0.0.1:" + m_Server.Port + "/";
	}

	public void Dispose()
	{
		m_Server.Stop();
	}

	// Runs frames of 0.5 s game time until done() holds (network answers arrive in real time).
	static void RunUntil(Func<bool> done)
	{
		for (int i = 0; i < 400 && !done(); i++)
		{
			Thread.Sleep(10);
			EngineHost.RunFrame(0.5f);
		}
	}

	HttpMsgPackRequest Send(string path, RequestData_Base request)
	{
		HttpMsgPackRequest answer = null;
		HttpRequestManager.Request(path, request, response => answer = response);
		Assert.Null(answer);	// never within the call
		RunUntil(() => answer != null);
		return answer;
	}

	[Fact]
	public void RequestIsAnsweredAsTypedResponseOnAFrame()
	{
		HttpMsgPackRequest answer = Send(HttpRequestDefine.SINGLEMODE_CREATE_ROOM, new RequestData_SingleModeCreateRoom(0, 3, 1, new int[] { 5, 4, 3, 2, 1, 0 }, null, 0, 0));
		Assert.True(answer.isSuccess);
		ResponseData_SingleModeCreateRoom room = answer.GetResponseData<ResponseData_SingleModeCreateRoom>();
		Assert.True(room.isSuccess);
		Assert.Equal(1, room.battle_id);

		// unknown path, then server down
		Assert.False(Send("no/such_path", new RequestData_TutorialSetProgress(1)).isSuccess);
		m_Server.Stop();
		Assert.False(Send(HttpRequestDefine.TUTORIAL_SET_PROGRESS, new RequestData_TutorialSetProgress(1)).isSuccess);
	}

	[Fact]
	public void PollingRepeatsAtItsIntervalUntilFinished()
	{
		int battleId = Send(HttpRequestDefine.SINGLEMODE_CREATE_ROOM, new RequestData_SingleModeCreateRoom(0, 3, 1, new int[6], null, 0, 0))
			.GetResponseData<ResponseData_SingleModeCreateRoom>().battle_id;
		PollingRequest polling = new PollingRequest(null, false);
		int sent = 0, answered = 0;
		float lastSent = -10f;
		HttpRequestManager.PollingRequest(HttpRequestDefine.COLOSSEUM_WAIT_READY_POLLING, 2f, () =>
		{
			Assert.False(polling.isRequest);	// none while one is pending
			Assert.True(Time.time - lastSent >= 2f);
			lastSent = Time.time;
			sent++;
			polling.param = new RequestData_ColosseumWaitReadyPolling(battleId);
			return polling;
		}, response =>
		{
			polling.isRequest = false;
			answered++;
			polling.isFinish = response.GetResponseData<ResponseData_ColosseumWaitReadyPolling>().is_start;
		});

		RunUntil(() => answered == 3);
		Assert.False(polling.isFinish);
		// Once the formation is stored the server answers is_start, which ends the polling.
		Send(HttpRequestDefine.COLOSSEUM_UPDATE_BATTLE_FORMATION, new RequestData_ColosseumUpdateBattleFormation(battleId, new int[6]));
		RunUntil(() => polling.isFinish);
		int finalCount = sent;
		for (int i = 0; i < 20; i++) EngineHost.RunFrame(0.5f);
		Assert.Equal(finalCount, sent);
	}
}
