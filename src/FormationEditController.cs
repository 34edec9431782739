/*
 * Drives a timed window where the player orders their own units by tapping them, then sends that
 * order to the server. ReceiveLinkPrefab collects the unit slots and the decide and reset buttons,
 * Awake finds the club and side gadgets, and SetData fills both teams and restarts the countdown.
 * Decide, whether tapped or fired by the timer, numbers any unpicked units after the picked ones
 * and hides the buttons. Single conduct then creates a room; Matching conduct updates the battle
 * formation and polls the ready status until the server reports the start. In both cases the
 * stored next action runs at the end.
 */
using System;
using System.Collections.Generic;
using ElveVia;
using Cosmicball;
using UnityEngine;

public class FormationEditController : AppWindowBase
{
	public enum Conduct
	{
		Single,// シングルモード
		Matching,	// マッチング
	};

	private const int TIME_LIMIT = 30;					// 制限時間
	private const float REQUEST_INTERVAL_SEC = 10f;		// 開戦準備ステータス問い合わせのリクエスト間隔

	[DisplayName("時間")]
	[SerializeField]
	private CountDownTimer m_CountTimer;

	[DisplayName("待機中")]
	[SerializeField]
	private GameObject m_ObjWait;

	[SerializeField]
	[DisplayName("自側")]
	private GameObject m_ObjOwn;
	[SerializeField]
	[DisplayName("相手側")]
	private GameObject m_ObjRival;
	

	// 動作内容
	private Conduct m_Conduct;

	private GameObject m_ObjBtnDecide;
	private GameObject m_ObjBtnReset;

	private ClubData m_OwnClubData;
	private ClubGadget m_OwnClub;
	private TwoSidesGadget m_OwnTwoSides;
	private List<FormationEditUnit> m_ListOwnUnit = new List<FormationEditUnit>();

	private ClubGadget m_RivalClub;
	private TwoSidesGadget m_RivalTwoSides;
	private List<FormationEditUnit> m_ListRivalUnit = new List<FormationEditUnit>();

	private System.Action	m_FuncNext;
	/// <summary>
	/// Running count of picks; each tap or auto-fill takes the next value, so picks are numbered 1,
	/// 2, 3 in tap order. Reset sets it back to 0.
	/// </summary>
	private int m_SelectCount;

	private FormationEditInfoController m_CtrlInfo;

	/// <summary>
	/// Set once ready-status polling has started, so a repeated formation update does not start a
	/// second poll; cleared when a poll response fails.
	/// </summary>
	private bool	m_ReadyWait = false;
	
	int m_SelectStageID;
	int[] m_BoostItemID;

	// ポーリング制御
	private PollingRequest	m_PollingRequest = new PollingRequest(null, false);
	
	public void ReceiveLinkPrefab(LinkPrefab.SendParam param)
	{
		FormationEditUnit unit = null;
		string name = param.gmo.name;
		// Dispatch goes by substring of the linked object's name. A unit's index in its list is
		// the order in which links arrive, and SetData indexes those lists by team slot.
		if (name.Contains("OwnUnit"))
		{
			unit = param.gmo.GetComponentInChildren<FormationEditUnit>();
			if (unit != null)
			{
				unit.Number = param.number;
				m_ListOwnUnit.Add(unit);
			}
		}
		else if (name.Contains("RivalUnit"))
		{
			unit = param.gmo.GetComponentInChildren<FormationEditUnit>();
			if (unit != null)
			{
				unit.Number = param.number;
				m_ListRivalUnit.Add(unit);
			}
		}
		else if (name.Contains("ButtonDecide"))
		{
			m_ObjBtnDecide = param.gmo;
			CMNUILabel label = m_ObjBtnDecide.GetComponentInChildren<CMNUILabel>();
			label.SafeText(TextData.GetText("System", 10100));
		}
		else if (name.Contains("ButtonReset"))
		{
			m_ObjBtnReset = param.gmo;
			CMNUILabel label = m_ObjBtnReset.GetComponentInChildren<CMNUILabel>();
			label.SafeText(TextData.GetText("System", 10109));
		}
	}

	public override void Awake()
	{
		base.Awake();

		if (m_ObjOwn != null)
		{
			m_OwnClub = m_ObjOwn.GetComponentInChildren<ClubGadget>();
			m_OwnTwoSides = m_ObjOwn.GetComponentInChildren<TwoSidesGadget>();
		}
		if (m_ObjRival != null)
		{
			m_RivalClub = m_ObjRival.GetComponentInChildren<ClubGadget>();
			m_RivalTwoSides = m_ObjRival.GetComponentInChildren<TwoSidesGadget>();
		}
		if (m_CountTimer != null)
		{
			// When the countdown ends, OnEndCount presses decide on the player's behalf.
			m_CountTimer.m_EndEvent += OnEndCount;
		}
	}
	
	/// <summary>
	/// The stage id and boost ids are stored before SetData because RequestCreateRoom reads them
	/// only once decide is pressed.
	/// </summary>
	public void SetDataSingle(ClubData own, ClubData rival, System.Action func, int stage_id, int[] boost_ids) {
		m_SelectStageID = stage_id;
		m_BoostItemID = boost_ids;
		SetData(Conduct.Single, own, rival, func );
	}
		

	public void SetData(Conduct conduct, ClubData own, ClubData rival, System.Action func)
	{
		m_Conduct = conduct;
		m_FuncNext = func;
		m_OwnClubData = own;

		// 自側
		if (m_OwnClub != null)
		{
			m_OwnClub.SetData(own);
		}
		if (m_OwnTwoSides != null)
		{
			m_OwnTwoSides.Switching(true);
		}
		if (own != null && own.team != null)
		{
			UnitData[] unitDataList = own.team.unitArray;
			if (unitDataList != null)
			{
				// Fills at most TeamData.SLOT_NUM slots and no more than the team has;
				// m_ListOwnUnit must already hold at least that many linked units.
				for (int i = 0, length = unitDataList.Length; i < TeamData.SLOT_NUM && i < length; i++)
				{
					// 選択のボタンに登録する
					m_ListOwnUnit[i].SetData(unitDataList[i], OnClickButtonUnit);
				}
			}
		}

		// 相手側
		if (m_RivalClub != null)
		{
			m_RivalClub.SetData(rival);
		}
		if (m_RivalTwoSides != null)
		{
			m_RivalTwoSides.Switching(false);
		}
		if (rival != null && rival.team != null)
		{
			UnitData[] unitDataList = rival.team.unitArray;
			if (unitDataList != null)
			{
				for (int i = 0, length = unitDataList.Length; i < TeamData.SLOT_NUM && i < length; i++)
				{
					// Rival units get a null callback, so FormationEditUnit.SetData turns their
					// touch off.
					m_ListRivalUnit[i].SetData(unitDataList[i], null);
				}
			}
		}
		if (m_CountTimer != null)
		{
			m_CountTimer.SetCount(TIME_LIMIT);
		}

		m_ObjWait.SafeActive(false);
	}

	private void OnClickButtonUnit(FormationEditUnit unit)
	{
		// カウント
		m_SelectCount ++;
		if (unit != null)
		{
			// Each accepted tap gets the next number: tapping A then C gives A=1 and C=2.
			unit.Select = m_SelectCount;
		}
	}

	/// <summary>
	///  決定ボタン.
	/// </summary>
	public void OnClickButtonDecide()
	{
		// Unpicked units are numbered in list order after the existing picks: with A=1, C=2 and B,
		// D untouched, B becomes 3 and D becomes 4.
		foreach (FormationEditUnit unit in m_ListOwnUnit)
		{
			// 未選択なら繰り上げ
			if (unit.Select == 0)
			{
				m_SelectCount ++;
				unit.Select = m_SelectCount;
			}
		}
		m_ObjBtnDecide.SafeActive(false);
		m_ObjBtnReset.SafeActive(false);
		
		m_ObjWait.SafeActive(true);

		// 動作別処理
		if (m_Conduct == Conduct.Matching)
		{
			// Matching sends the picks as a formation update for the current battle; Single
			// creates a room from the stored stage and boost items.
			RequestUpdateFormation();
		}
		else
		{
			RequestCreateRoom();
		}
	}

	/// <summary>
	/// リセットボタン.
	/// </summary>
	public void OnClickButtonReset()
	{
		// Clearing every Select value makes the units tappable again, since
		// FormationEditUnit.OnClickButton ignores units that already have a number.
		m_SelectCount = 0;
		foreach (FormationEditUnit unit in m_ListOwnUnit)
		{
			unit.Select = 0;
		}
	}

	private void OnEndCount()
	{
		// 時間切れだったら決定を動かす
		// A decide hides its button, so the time limit running out afterwards sends nothing again.
		if (m_ObjBtnDecide != null && !m_ObjBtnDecide.activeSelf) return;
		OnClickButtonDecide();
	}

	private void RequestCreateRoom()
	{
		// シングルモード対戦ルーム作成
		ElveVia.SceneBase.Instance.LockInput();
		// Slot i gets the unit id of the unit whose Select is i+1. A slot with no matching unit
		// stays 0, and a matched unit without data gives -1.
		int[] unitIdList = new int[TeamData.SLOT_NUM];
		for (int i = 0; i < TeamData.SLOT_NUM; i++)
		{
			foreach (FormationEditUnit unit in m_ListOwnUnit)
			{
				if( unit != null && unit.Select == i + 1 ) {
					unitIdList[i] = (unit.UnitData != null ? unit.UnitData.unit_id : -1);
					break;
				}
			}
		}

		RequestData_SingleModeCreateRoom requestData = new RequestData_SingleModeCreateRoom(
			0,
			m_SelectStageID,
			m_OwnClubData.TeamId,
			unitIdList,
			m_BoostItemID,
			0,
			0
		);

		HttpRequestManager.Request(
			HttpRequestDefine.SINGLEMODE_CREATE_ROOM,
			requestData,
			ResponseCreateRoom
		);
	}

	private void ResponseCreateRoom(HttpMsgPackRequest response)
	{
		// Input unlocks on every response, successful or not; the next action runs only when both
		// the transport and the response body report success.
		ElveVia.SceneBase.Instance.UnLockInput();
		if (response.isSuccess)
		{
			ResponseData_SingleModeCreateRoom responseData = response.GetResponseData<ResponseData_SingleModeCreateRoom>();
			if (responseData != null && responseData.isSuccess)
			{
				// バトルIDの設定
				Cosmicball.RuntimeData.CurrentBattleId = responseData.battle_id;

				// 渡された次の動作を行う
				if (m_FuncNext != null)
				{
					m_FuncNext();
				}
			}
		}
	}

	private void RequestUpdateFormation()
	{
		// 陣営変更
		ElveVia.SceneBase.Instance.LockInput();
		// Builds the same Select-ordered id array as RequestCreateRoom.
		int[] unitIdList = new int[TeamData.SLOT_NUM];
		for (int i = 0; i < TeamData.SLOT_NUM; i++)
		{
			foreach (FormationEditUnit unit in m_ListOwnUnit)
			{
				if( unit != null && unit.Select == i + 1 ) {
					unitIdList[i] = (unit.UnitData != null ? unit.UnitData.unit_id : -1);
					break;
				}
			}
		}

		RequestData_ColosseumUpdateBattleFormation requestData = new RequestData_ColosseumUpdateBattleFormation(
			Cosmicball.RuntimeData.CurrentBattleId,
			unitIdList
		);

		HttpRequestManager.Request(
			HttpRequestDefine.COLOSSEUM_UPDATE_BATTLE_FORMATION,
			requestData,
			ResponseUpdateFormation
		);
	}

	private void ResponseUpdateFormation(HttpMsgPackRequest response)
	{
		ElveVia.SceneBase.Instance.UnLockInput();
		if (response.isSuccess)
		{
			ResponseData_ColosseumUpdateBattleFormation responseData = response.GetResponseData<ResponseData_ColosseumUpdateBattleFormation>();
			if (responseData != null && responseData.isSuccess)
			{
				if( !m_ReadyWait ) {
					RequestWaitReadyPolling();
					m_ReadyWait = true;
				}
			}
		}
	}

	private object RequestParamWaitReadyPolling()
	{
		m_PollingRequest.param = new RequestData_ColosseumWaitReadyPolling(
			Cosmicball.RuntimeData.CurrentBattleId
		);
		return m_PollingRequest;
	}

	private void RequestWaitReadyPolling()
	{
		// Polls every REQUEST_INTERVAL_SEC seconds, and RequestParamWaitReadyPolling supplies the
		// request object for each poll.
		HttpRequestManager.PollingRequest(
			HttpRequestDefine.COLOSSEUM_WAIT_READY_POLLING,
			REQUEST_INTERVAL_SEC,  // 秒
			RequestParamWaitReadyPolling,
			ResponseWaitReadyPolling
		);
	}

	private void ResponseWaitReadyPolling(HttpMsgPackRequest response)
	{
		// Marks the in-flight poll as answered before looking at the result.
		m_PollingRequest.isRequest = false;
		if (response.isSuccess)
		{
			ResponseData_ColosseumWaitReadyPolling responseData = response.GetResponseData<ResponseData_ColosseumWaitReadyPolling>();
			if (responseData != null && responseData.isSuccess)
			{
				// A successful poll without is_start leaves isFinish unset, so polling goes on.
				if( responseData.is_start ) {
					// 渡された次の動作を行う
					if (m_FuncNext != null)
					{
						m_FuncNext();
					}
					// ポーリング通信終了
					m_PollingRequest.isFinish = true;
				}
			}
		}
		else
		{
			// ポーリング通信終了
			m_PollingRequest.isFinish = true;
			// 準備返答ポーリング再開できる状態にする
			m_ReadyWait = false;
		}
	}
}
