/*
 * Battle code drives the battle screen through the static methods here, which reach the serialized
 * widgets through Instance: labels get text, objects are shown or hidden, and button colliders are
 * switched on or off. The shown numbers come from other managers: scores from BattleTeamManager,
 * the speed label from BattleManager, and unit state from BattleManager's units. Two pieces of
 * state live here, the auto battle flag and one cosmo inject flag per member slot.
 */
using UnityEngine;

/// <summary>
/// バトルUI管理: turn, scores, rest time, help text, the UI parts and their buttons.
/// </summary>
public class BattleUiManager : ElveVia.CMNBehaviour<BattleUiManager>
{
	[SerializeField]
	CMNUILabel m_TurnLabel;
	/// <summary>Score of team 0 and team 1.</summary>
	[SerializeField]
	CMNUILabel[] m_ScoreLabel;
	[SerializeField]
	UISlider m_RestTimeSlider;
	[SerializeField]
	CMNUILabel m_RestTimeText;
	[SerializeField]
	CMNUILabel m_HelpText;
	/// <summary>The three parts SetUiOnOff turns on and off, in its order.</summary>
	[SerializeField]
	GameObject[] m_UiParts;
	[SerializeField]
	GameObject m_MainUi;
	[SerializeField]
	GameObject m_Menu;
	[SerializeField]
	GameObject m_Drawer;
	[SerializeField]
	GameObject m_Power;
	[SerializeField]
	GameObject m_SpSkill;
	[SerializeField]
	GameObject m_AutoBattleInfo;
	/// <summary>Ball operation (on) or home cosmo operation (off).</summary>
	[SerializeField]
	GameObject m_BallOperation;
	[SerializeField]
	Collider m_SwitchButton;
	[SerializeField]
	Collider m_RetireButton;
	[SerializeField]
	Collider m_DecideButton;
	[SerializeField]
	Collider m_PlaySpeedButton;
	[SerializeField]
	CMNUILabel m_PlaySpeedLabel;
	/// <summary>Cosmo gauge of team 0 and team 1.</summary>
	[SerializeField]
	Collider[] m_CosmoGauge;
	[SerializeField]
	Collider m_CosmoDragItem;

	/// <summary>
	/// Changed only through SetAutoBattleImmediately, which redraws the info object straight away
	/// so the two never differ.
	/// </summary>
	bool m_AutoBattle;
	/// <summary>
	/// The list is not per team: each UpdateCosmoInjectStateList call overwrites every slot, so it
	/// holds the state of the team passed last.
	/// </summary>
	bool[] m_CosmoInjectStateList = new bool[BattleConst.MEMBER_NUM];

	static void Enable(Collider button, bool enable)
	{
		// A null collider is skipped here, so every button method below works with an unassigned
		// button.
		if (button != null) button.enabled = enable;
	}

	public static void SetTurn(int turn)
	{
		Instance.m_TurnLabel.SafeText(turn.ToString());
	}

	public static void UpdateScoreUI(int teamKey)
	{
		Instance.m_ScoreLabel[teamKey].SafeText(BattleTeamManager.GetScore(teamKey).ToString());
	}

	/// <summary>Rest time as the slider's fill.</summary>
	public static void SetRestTimeSlider(float restTime)
	{
		// The slider takes a 0 to 1 share of the input limit: with a limit of 20 and restTime 5,
		// value becomes 0.25.
		Instance.m_RestTimeSlider.value = restTime / BattleConst.INPUT_LIMIT_TIME;
	}

	public static void SetRestTimeText(int second)
	{
		Instance.m_RestTimeText.SafeText(second.ToString());
	}

	/// <summary>Shows the page of the help texts.</summary>
	public static void OpenHelpText(string[] texts, int page, bool autoClose)
	{
		// page indexes texts directly, so it must be below texts.Length.
		Instance.m_HelpText.SafeText(texts[page]);
		Instance.m_HelpText.gameObject.SafeActive(true);
	}

	public static void CloseHelpText()
	{
		Instance.m_HelpText.gameObject.SafeActive(false);
	}

	public static void SetUiOnOff(bool part0, bool part1, bool part2)
	{
		// The three flags map to indexes 0, 1 and 2, so m_UiParts needs at least three entries.
		Instance.m_UiParts[0].SafeActive(part0);
		Instance.m_UiParts[1].SafeActive(part1);
		Instance.m_UiParts[2].SafeActive(part2);
	}

	public static void CloseMainUI()
	{
		Instance.m_MainUi.SafeActive(false);
	}

	public static void CloseMenuUI()
	{
		Instance.m_Menu.SafeActive(false);
	}

	public static bool CheckOpenDrawer()
	{
		// activeSelf reads only the drawer's own flag, so an inactive parent still counts as open.
		return Instance.m_Drawer != null && Instance.m_Drawer.activeSelf;
	}

	public static void CloseDrawer(bool animation)
	{
		Instance.m_Drawer.SafeActive(false);
	}

	public static void ClosePower()
	{
		Instance.m_Power.SafeActive(false);
	}

	public static void SetSpSkill(bool enable)
	{
		Instance.m_SpSkill.SafeActive(enable);
	}

	public static void SetBall(bool ball)
	{
		Instance.m_BallOperation.SafeActive(ball);
	}

	//====================================
	/// @name 自動操作
	//====================================

	public static bool isAutoBattleCurrent
	{
		get { return Instance.m_AutoBattle; }
	}

	public static void SetAutoBattleImmediately(bool auto)
	{
		Instance.m_AutoBattle = auto;
		// The flag is set first so that SetAutoBattleInfo shows the new value.
		SetAutoBattleInfo();
	}

	public static void SetAutoBattleInfo()
	{
		Instance.m_AutoBattleInfo.SafeActive(Instance.m_AutoBattle);
	}

	//====================================
	/// @name ボタン
	//====================================

	public static void EnableSwitch(bool enable)
	{
		Enable(Instance.m_SwitchButton, enable);
	}

	public static void EnableRetire(bool enable)
	{
		Enable(Instance.m_RetireButton, enable);
	}

	public static void SetDecideButtonCollider(bool enable)
	{
		Enable(Instance.m_DecideButton, enable);
	}

	public static void SetPlaySpeedButtonEnable(bool enable)
	{
		Enable(Instance.m_PlaySpeedButton, enable);
	}

	public static void UpdateGameSpeedButtonDisplay()
	{
		// The label is "x" followed by the speed, so a speed of 2 reads "x2".
		Instance.m_PlaySpeedLabel.SafeText("x" + BattleManager.PreserveDefaultGameSpeed);
	}

	public static void SetCosmoGaugeEnable(int teamKey, bool enable)
	{
		// teamKey indexes m_CosmoGauge, so it must be 0 or 1 for a two-entry array.
		Enable(Instance.m_CosmoGauge[teamKey], enable);
	}

	public static void EnableCosmoDragItem(bool enable)
	{
		Enable(Instance.m_CosmoDragItem, enable);
	}

	/// <summary>Which of the team's units can take cosmo: those in the infield.</summary>
	public static void UpdateCosmoInjectStateList(int teamKey)
	{
		for (int unitNo = 0; unitNo < BattleConst.MEMBER_NUM; unitNo++)
		{
			BattleUnit unit = BattleManager.GetUnit(teamKey, unitNo);
			// A unit can take cosmo only when it is not removed and stands in the infield. GetUnit
			// must return a unit for every slot up to MEMBER_NUM.
			Instance.m_CosmoInjectStateList[unitNo] = !unit.removed && unit.infield;
		}
	}
}
