/*
 * Runs the battle's phase state machine. ChangePhase stores the new phase and does its entry work:
 * turn counters, consecutive-phase counts, UI, traits, cut-ins and the input countdown. Update
 * then moves the timed phases forward each frame. These are BATTLE_READY to BATTLE_START, and
 * GAME_SET to FINISH_DIRECTION to COMMENT_CUT_IN, then CONTINUE_CHECK or GO_TO_RESULT. It also
 * runs the input countdown while the inputtable flag is set. Static accessors read and write the
 * shared state through Instance. The LinkPrefab callbacks must hand over the gadget objects before
 * the phases that show them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// バトルフェーズ
/// </summary>
public class BattlePhase : ElveVia.CMNBehaviour<BattlePhase>
{
	/// ターン開始カットイン種類
	enum TurnStartCutInType
	{
		/// <summary>
		/// ChangePhase picks the NORMAL value for the first operation phase of a side in a row and
		/// the EXTRA value once that side's count in m_SuccessionPhase exceeds 1.
		/// </summary>
		NORMAL_ATTACK,
		EXTRA_ATTACK,
		NORMAL_DEFENSE,
		EXTRA_DEFENSE,
	}

	//====================================
	/// @name 公開定数
	//====================================

	/// フェーズ
	public enum Type
	{
		/// 無効
		NONE,

		/// バトル開始の準備
		BATTLE_READY,

		/// バトル開始
		BATTLE_START,

		/// 攻撃側スキル/ボール操作
		ATK_OPERATION,

		/// 防御側スキル/ボール操作
		DEF_OPERATION,

		/// アクション開始
		ACTION_START,

		/// アクション スキル
		ACTION_SKILL,

		/// アクション スキル発動
		ACTION_SKILL_RUN,

		/// アクション 移動
		ACTION_MOVE,

		/// アクション ボール
		ACTION_BALL,

		/// ゲーム終了
		GAME_SET,

		/// 勝敗演出
		FINISH_DIRECTION,

		/// コメント発言
		COMMENT_CUT_IN,

		/// コンティニュー判定
		CONTINUE_CHECK,

		/// リザルトに遷移(リザルトのあるバトルのみ)
		GO_TO_RESULT,

		/// コンティニュー時にシーン切り替え待ち
		NOW_CHANGING_SCENE,

	}

	// 前回の攻撃フェーズ
	int[] m_SuccessionPhase;
	// 最後の攻撃中だったチームKey
	int m_LastAttackTeamKey;

	// ゲーム終了したか
	bool	m_GameIsFinished;
	// ユーザー入力を受け付ける状態かどうか
	bool	m_isInputtablePhase;

	//====================================
	/// @name 内部変数
	//====================================

	/// <summary>バトルフェーズ</summary>
	[DisplayName("バトルフェーズ")]
	[SerializeField]
	Type	m_CurrentPhase;
	/// <summary>攻撃中のチームKey</summary>
	[DisplayName("攻撃チームKey")]
	[SerializeField]
	int	m_AttackTeamKey;

	// 前回処理したのが攻守どちらだったかを保存. コンティニューや乱入で処理を飛ばしたときのターンの進みを調整する.
	Type	m_OldATKorDEF;

	/// ターン数
	int	m_TurnNum;

	/// ターンカウント
	int	m_TurnCount;

	/// ターン開始演出用オブジェクト
	GameObject m_BattleStart;
	/// ターン開始演出用オブジェクト(AttackTurn)
	BattleTurnGadget m_BattleAttackTurn;
	/// ターン開始演出用オブジェクト(DefenseTurn)
	BattleTurnGadget m_BattleDefenseTurn;
	/// ターン開始演出用オブジェクト(ExtraAttackTurn)
	BattleTurnGadget m_BattleExtraAttackTurn;

	/// ゲーム終了演出用オブジェクト
	GameObject m_ResultGameSet;
	/// 勝ち演出
	GameObject m_ResultWin;
	/// 負け演出
	GameObject m_ResultLose;

	/// 時間切れ演出用オブジェクト(10秒)
	bool	m_Voice10Enable;
	/// 時間切れ演出用オブジェクト(5秒)
	bool	m_Voice5Enable;
	/// 時間切れ演出用オブジェクト
	bool	m_VoiceTimeOverEnable;

	/// 残り時間を表示するための関数
	System.Action<float> m_SetRestTimeSlider;
	/// <summary>
	/// Receives the whole second shown while the countdown is under 10 seconds. UpdateRestTime
	/// calls both delegates without a null check, so SetRestTimeFunction must run before an input
	/// phase starts counting down.
	/// </summary>
	System.Action<int> m_SetRestTimeText;
	/// バトル開始演出の長さ(秒)
	float m_AnimationCountDownSec;
	/// カウントダウン開始秒
	float m_RestCountDown;
	/// カウントダウン開始秒
	float m_CountDownStartSec;
	/// カウントダウンでの次回SE再生秒
	float m_CountDownSeNextPlaySec;

	// リザルトギャジェット
	GameObject m_BattleResultGadget;

	//====================================
	/// @name 公開プロパティ・アクセサ
	//====================================

	/// 直前のターンの相手
	public static int GetSuccessionPhase(int teamKey, bool attackPhase = true)
	{
		// Returns 0 and logs if Awake has not yet created the array, or if BattleUtil.Included
		// rejects teamKey against 0 and 1.
		if (null == Instance.m_SuccessionPhase || !BattleUtil.Included(teamKey, 0, 1))
		{
			BattleDebug.LogError("Instance.m_SuccessionPhase == null or teamKey:" + teamKey);
			return 0;
		}
		// Slot 0 counts consecutive ATK_OPERATION phases and slot 1 counts DEF_OPERATION phases.
		// Team 0 asking about attack, or team 1 asking about defense, reads slot 0. For example,
		// teamKey 1 with attackPhase true reads slot 1.
		if (teamKey == 0 && attackPhase || teamKey == 1 && !attackPhase)
		{
			return Instance.m_SuccessionPhase[0];
		}
		else
		{
			return Instance.m_SuccessionPhase[1];
		}
	}

	public static int lastAtkTeamKey
	{
		get
		{
			return Instance.m_LastAttackTeamKey;
		}
	}

	/// <summary>
	/// Assumes team keys are 0 and 1. With m_LastAttackTeamKey 0 this returns 1.
	/// </summary>
	public static int lastDefTeamKey
	{
		get
		{
			return 1 - Instance.m_LastAttackTeamKey;
		}
	}

	// 最後に攻撃したチームを指定する. リプレイ時に使う
	public static void SetFirstAttackTeamKey(int teamKey)
	{
		// Writes the same field that ChangePhase overwrites whenever an operation phase begins.
		// The value only holds until the next ATK_OPERATION or DEF_OPERATION.
		Instance.m_LastAttackTeamKey = teamKey;
	}

	/// ゲーム終了したか
	public static bool gameIsFinished
	{
		get
		{
			return Instance.m_GameIsFinished;
		}
	}

	/// 入力可能なフェーズかどうか
	public static bool IsInputtablePhase
	{
		get
		{
			return Instance.m_isInputtablePhase;
		}
	}

	/// <summary>
	/// Update only runs UpdateRestTime while this flag is true and the battle is not a tutorial.
	/// ChangePhase sets it when an operation phase begins and clears it at ACTION_START and in the
	/// end phases.
	/// </summary>
	public static void SetIsInputtablePhase(bool _isInputtablePhase)
	{
		Instance.m_isInputtablePhase = _isInputtablePhase;
	}

	/// <summary>現在のバトルフェーズを取得する</summary>
	public static BattlePhase.Type NowPhase
	{
		get
		{
			return Instance.m_CurrentPhase;
		}
	}

	/// <summary>前回処理した攻守フェーズを取得・設定する</summary>
	public static BattlePhase.Type oldATKorDEF
	{
		get
		{
			return Instance.m_OldATKorDEF;
		}
		set
		{
			Instance.m_OldATKorDEF = value;
		}
	}

	/// <summary>現在のターンの数を取得する</summary>
	public static int turnNum
	{
		get
		{
			return Instance.m_TurnNum;
		}
		// Private, so outside code goes through SetTurnNum. Each write is also mirrored into
		// RuntimeData, including slot 1 of BattleHighScoreEventInfo.
		private set
		{
			Instance.m_TurnNum = value;
			// V2062に含まれるセーブデータ再現のためRuntimeDataに直接操作する
			Cosmicball.RuntimeData.BattleTurnNum = Instance.m_TurnNum;
			Cosmicball.RuntimeData.BattleHighScoreEventInfo[1] = Instance.m_TurnNum;
		}
	}
	/// @cond
	public static void SetTurnNum(int turnNum)
	{
		BattlePhase.turnNum = turnNum;
	}
	/// @endcond

	/// <summary>現在のターンの数を取得する(turn_num同様、何度も交代した場合には増える)</summary>
	public static int turnCount
	{
		get
		{
			return Instance.m_TurnCount;
		}
		private set
		{
			// Besides mirroring into RuntimeData, every write refreshes the turn display through
			// BattleUiManager.SetTurn.
			Instance.m_TurnCount = value;
			// V2062に含まれるセーブデータ再現のためRuntimeDataに直接操作する
			Cosmicball.RuntimeData.BattleTurnCount = Instance.m_TurnCount;
			BattleUiManager.SetTurn(value);
		}
	}
	/// @cond
	public static void SetTurnCount(int turnCount)
	{
		BattlePhase.turnCount = turnCount;
	}
	/// @endcond

	//====================================
	/// @name メッセージ受信 
	//====================================

	/// @cond

	// バトル開始
	public void CreateLinkPrefabBattleStart(LinkPrefab.SendParam _param)
	{
		// バトルスタート用ギャジェット
		m_BattleStart = _param.gmo;
		// Hidden on receipt. ChangePhase dereferences m_BattleStart in BATTLE_READY, BATTLE_START
		// and GAME_SET without a null check, so this callback must arrive before those phases.
		m_BattleStart.SetActive(false);
	}

	// ゲーム終了
	public void CreateLinkPrefabResultGameSet(LinkPrefab.SendParam _param)
	{
		// ゲーム終了用ギャジェット
		m_ResultGameSet = _param.gmo;
		m_ResultGameSet.SetActive(false);
	}

	// 攻撃ターン用ギャジェットの読み込み
	public void CreateLinkPrefabBattleAttackTurn(LinkPrefab.SendParam _param)
	{
		// 攻撃ターン用ギャジェット
		m_BattleAttackTurn = _param.gmo.GetComponent<BattleTurnGadget>();
		// The object is only hidden when it carries a BattleTurnGadget. Otherwise the field stays
		// null, and PhaseStartCutIn would dereference it for this cut-in type.
		if(null != m_BattleAttackTurn)
		{
			m_BattleAttackTurn.gameObject.SetActive(false);
		}
	}
	// 防御ターン用ギャジェットの読み込み
	public void CreateLinkPrefabBattleDefenseTurn(LinkPrefab.SendParam _param)
	{
		// 防御ターン用ギャジェット
		m_BattleDefenseTurn = _param.gmo.GetComponent<BattleTurnGadget>();
		if(null != m_BattleDefenseTurn)
		{
			m_BattleDefenseTurn.gameObject.SetActive(false);
		}
	}
	// 攻撃ターン追撃用ギャジェットの読み込み
	public void CreateLinkPrefabBattleExtraAttackTurn(LinkPrefab.SendParam _param)
	{
		// 攻撃ターン追撃用ギャジェット
		m_BattleExtraAttackTurn = _param.gmo.GetComponent<BattleTurnGadget>();
		if(null != m_BattleExtraAttackTurn)
		{
			m_BattleExtraAttackTurn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// 残り時間を表示するための関数を受け取る
	/// </summary>
	public void SetRestTimeFunction(System.Action<float> _sliderFunc, System.Action<int> _textFunc )
	{
		m_SetRestTimeSlider = _sliderFunc;
		m_SetRestTimeText = _textFunc;
	}

	/// @endcond

	/// <summary>
	/// カウントダウン中の残り時間(秒)
	/// </summary>
	public static int restSecond
	{
		get
		{
			// Floors the countdown value most recently stored by Update or ChangePhase. A negative
			// value left after time runs out floors further down; for example, -0.3 becomes -1.
			return Mathf.FloorToInt(Instance.m_RestCountDown);
		}
	}

	//====================================
	/// @name 各フェーズ
	//====================================
	void Update()
	{
		// フェーズ別の更新
		switch(m_CurrentPhase)
		{
		// バトル開始の準備
		case Type.BATTLE_READY:
			// 演出中処理
			this.m_AnimationCountDownSec -= Time.deltaTime;
			// 演出終了
			if (m_AnimationCountDownSec < 0.0f)
			{
				// スコア更新
				BattleUiManager.UpdateScoreUI(BattleConst.OFFENSE_TEAM);
				BattleUiManager.UpdateScoreUI(BattleConst.DEFENSE_TEAM);
				// バトル開始フェーズへ
				ChangePhase(Type.BATTLE_START);
			}
			break;

		// バトル開始
		case Type.BATTLE_START:
			// 演出中処理
			m_AnimationCountDownSec -= Time.deltaTime;
			// 演出終了
			if (m_AnimationCountDownSec < 0.0f)
			{
				// When the turn-start data is flagged as a battle return, the battle-start trait
				// check is skipped. This branch never changes the phase itself. So the block
				// repeats on later frames for as long as the phase stays BATTLE_START and the
				// countdown stays negative.
				if(BattleManager.turnStartBattleData != null && BattleManager.turnStartBattleData.m_BattleReturn) {
					// モーション再生 or 乱入処理
				}
				else {
					// ターンスタート直後の特性チェックだけ、乱入管理内でソフトバトル開始特性をチェックしている.
					BattleManager.TraitCheck(Battle.TraitTiming.BATTLE_START, false, false, BattleManager.traitEnemyOff);
					BattleManager.TraitRun(Battle.TraitTiming.BATTLE_START);
					// Reset after use, so the enemy-off option only affects this one battle-start
					// check.
					BattleManager.traitEnemyOff = false;
				}
				// 開始時のパラメータにする
				BattleManager.SetUnitParamBattleStart();
				// バトルスタートギャジェットを削除
				m_BattleStart.SetActive(false);
				// バトル開始!
				BattleManager.BattleStart();
				// ユニット状態表示を消す
				BattleManager.CloseConditionEffect();
				// BGM開始
				BattleManager.PlayBGM();
			}
			break;

		// These three presentation phases share one countdown, and a left mouse click skips the
		// rest of it. With the durations set in ChangePhase, GAME_SET lasts 2.0 s,
		// FINISH_DIRECTION 3.0 s and COMMENT_CUT_IN 2.0 s.
		case Type.GAME_SET:
		case Type.FINISH_DIRECTION:
		case Type.COMMENT_CUT_IN:
			// 演出中処理
			m_AnimationCountDownSec -= Time.deltaTime;
			// 演出終了
			if (m_AnimationCountDownSec < 0.0f || Input.GetMouseButtonDown(0))
			{
				Type _nextPhase = Type.NONE;
				// ゲーム終了演出
				if (m_CurrentPhase == Type.GAME_SET)
				{
					_nextPhase = Type.FINISH_DIRECTION;
				}
				// 勝利演出
				else if (m_CurrentPhase == Type.FINISH_DIRECTION)
				{
					_nextPhase = Type.COMMENT_CUT_IN;
				}
				// 演出終了・リザルト画面に遷移します
				else
				{
					_nextPhase = Type.GO_TO_RESULT;
					// Continue is offered only when continues are enabled and the result is 0.
					// WinLoseEffect plays the losing jingle for 0. Any other result goes straight
					// to GO_TO_RESULT.
					if(BattleData.enableContinue && Cosmicball.RuntimeData.CurrentBattleResult == 0)
					{
						// コンティニュー画面へ遷移する
						_nextPhase = Type.CONTINUE_CHECK;
					}
				}
				ChangePhase( _nextPhase );
			}
			break;
		// Both phases return early, so none of the countdown handling below runs once the battle
		// is leaving the scene.
		case Type.GO_TO_RESULT:
		case Type.NOW_CHANGING_SCENE:
			return;
		}

		// 通常フェーズに戻る
		if (!IsInputtablePhase || BattleData.isTutorial)
		{
			// 対戦プレイ用の処理
			if( BattleData.multiPlay )
			{
				// While input is closed or in a tutorial, multiplayer still keeps the slider
				// showing the remaining time, clamped at 0, as long as a command is awaited. No
				// voices, time-over handling or command completion happen on this path.
				if (m_SetRestTimeSlider != null)
				{
					if( BattleScene.isCommandWaiting )
					{
						m_RestCountDown = restTime;
						m_SetRestTimeSlider( 0 < m_RestCountDown ? m_RestCountDown : 0 );
					}
				}
			}
			return;
		}

		// All remaining phases reach this line only while input is open outside a tutorial,
		// chiefly the two operation phases. There the countdown is evaluated every frame.
		UpdateRestTime();
	}

	/// <summary>
	/// Equals the limit minus the battle time elapsed since m_CountDownStartSec, which ChangePhase
	/// records when an operation phase begins. For example, with a limit of 30 and a phase started
	/// at battle time 100, this gives 17.5 at time 112.5.
	/// </summary>
	public static float restTime
	{
		get
		{
			return (BattleConst.INPUT_LIMIT_TIME - BattleTime.currentBattleTime + Instance.m_CountDownStartSec);
		}
	}
	/// <summary>
	/// Works in three bands. At 10 seconds or more, only the slider moves. Between 0 and 10, it
	/// updates the second display and plays the 10- and 5-second voices. At 0 or below, it fires
	/// time-over and completes the input command.
	/// </summary>
	public void UpdateRestTime()
	{
		m_RestCountDown = restTime;

		// カウントダウン頭10秒以外
		if(m_RestCountDown >= 10)
		{
			m_SetRestTimeSlider(m_RestCountDown);
		}
		// カウントダウン中(10~0)
		else if(m_RestCountDown > 0)
		{
			// 次にSEが再生される秒を表示
			if( m_RestCountDown < m_CountDownSeNextPlaySec)
			{
				// m_CountDownSeNextPlaySec starts at 10 each operation phase. At 9.98 the text
				// shows 10 and the marker drops to 9. At 8.99 it shows 9 and drops to 8, so each
				// whole second is shown once, as it is crossed.
				m_SetRestTimeText((int)m_CountDownSeNextPlaySec);
				m_CountDownSeNextPlaySec = Mathf.Floor(m_RestCountDown);
			}

			// 10秒経過
			if(m_Voice10Enable == false)
			{
				// ChangePhase clears these flags for each operation phase, so each voice plays at
				// most once per phase. If the time jumps from 10 or more straight to 0 or below in
				// one frame, neither countdown voice plays.
				BattleManager.VoicePlay(BattleVoiceList.EVoiceType.eTime10Jp);
				m_Voice10Enable = true;
			}
			// 5秒経過
			if(m_RestCountDown < 5 && m_Voice5Enable == false)
			{
				BattleManager.VoicePlay(BattleVoiceList.EVoiceType.eTime5Jp);
				m_Voice5Enable = true;
			}
			
			m_SetRestTimeSlider(m_RestCountDown);
		}
		// 残り0
		else
		{
			m_SetRestTimeSlider(0.0f);

			// The time-over voice and sound play once per phase. The command completion below
			// still runs on every frame that the phase remains inputtable with no time left.
			if(m_VoiceTimeOverEnable == false)
			{
				BattleManager.VoicePlay(BattleVoiceList.EVoiceType.eTimeOver);
				ElveVia.SEPlayer.PlayOneShot("se_039_battle_timelimit_over");
				m_VoiceTimeOverEnable = true;
			}

			// 時間切れの時、ボール攻撃してた場合はすぐ投げる
			if(m_CurrentPhase == Type.ATK_OPERATION )
			{
				// もし、ホームゴールで止まってるなら、シュートをうつ!
				if(1 < BattleBallSequence.M_Order.Count && 10 <= BattleBallSequence.M_Order[BattleBallSequence.M_Order.Count-1])
				{
					// When the queued order has more than one entry and its last entry is at least
					// 10, the order is submitted unchanged. The return skips the rebuild and the
					// second SetCompleteInputCommand call.
					BattleManager.SetCompleteInputCommand( true );
					return;
				}
				else
				{
					BattleBallSequence.ClearOrder();
					// The ball owner's number is split into team key (tens) and unit number
					// (ones). For example, 13 gives team 1, unit 3.
					BattleUnit _unit = BattleManager.GetUnit(BattleBall.ownershipUnitClogsNo/10, BattleBall.ownershipUnitClogsNo%10);
					// A removed owner is only logged. It is still set as the next unit.
					if (_unit.removed)
					{
						BattleDebug.LogError("除外されたユニットがボールを投げようとしています.");
					}
					BattleBallSequence.SetNextUnit(_unit);
					// HomePanelを計算
					List<int> _ableHomeList = new List<int>();
					// Collects the defending side's panels 1 to 9 that are not marked DO_NOT_PUT.
					for(int i=1; i<=9; i++)
					{
						// 置けない場合
						if(BattleStageManager.IsStatus(BattleConst.DEFENSE_TEAM, i, (int)Battle.PanelAltType.DO_NOT_PUT))
							continue;
						// 置ける場合
						_ableHomeList.Add(i);
					}
					// 適当v2.0.0から1プレイごとに動かす位置を変える。
					int _idx = (5 * BattlePhase.turnNum) % _ableHomeList.Count;
					// The index rotates with the turn: (5 × turnNum) mod count. With 7 usable
					// panels and turnNum 3, 15 mod 7 = 1 picks the second usable panel. The list
					// must not be empty, because the modulo divides by its count.
					BattleBallSequence.SetLockOnPanelNo(_ableHomeList[_idx]);
					// The shot goes to the chosen lock-on panel with a zero offset.
					BattleBallSequence.SetShotPanel(
						BattleBallSequence.lockOnPanelNo,
						Vector3.zero
					);
					// 時限表示も進める
					BattleInput.UpdateFsGauge();
				}
			}

			// 時間切れになったら
			BattleManager.SetCompleteInputCommand( true );
		}
	}

	//====================================
	/// @name 外部公開関数
	//====================================

	protected override void Awake()
	{
		base.Awake();

		// Two counters: index 0 for ATK_OPERATION and index 1 for DEF_OPERATION. The static
		// accessors that index the array depend on Awake having run; only GetSuccessionPhase
		// guards against null.
		m_SuccessionPhase = new int[2];
	}

	/// <summary>
	/// 連続フェーズ数を指定する
	/// </summary>
	public static void SetSuccessionPhase(int atk, int def)
	{
		// Overwrites both counters directly. ChangePhase later increments one counter and zeroes
		// the other.
		Instance.m_SuccessionPhase[0] = atk;
		Instance.m_SuccessionPhase[1] = def;
	}


	/// <summary>
	/// フェーズを変更する
	/// @param	_phase	バトルフェーズ
	/// </summary>
	public static void ChangePhase( Type _phase )
	{
		// コンティニュー選択以後のフェーズ変更遷は行わない
		if (Cosmicball.RuntimeData.CurrentBattleResult == 3 && _phase < Type.GAME_SET)
		{
			// A result of 3 blocks every target phase that comes before GAME_SET in enum order.
			// This relies on the declaration order of Type, so new members must be placed with
			// that in mind.
			return;
		}

		// A jump to ACTION_START from anything other than an operation phase is only logged. The
		// change still goes ahead.
		if (_phase == Type.ACTION_START && (NowPhase != Type.ATK_OPERATION && NowPhase != Type.DEF_OPERATION))
		{
			BattleDebug.LogError("Phase遷移がおかしい. "+NowPhase);
		}

		Instance.m_CurrentPhase = _phase;
		// True for GAME_SET and every later enum member, again depending on declaration order.
		Instance.m_GameIsFinished = ( Type.GAME_SET <= _phase );
		// The first switch does the setup shared by both operation phases. The second switch does
		// per-phase entry work. The order matters: the cut-in choice in the second switch reads
		// the succession counts updated in the first.
		switch (_phase)
		{
		case Type.ATK_OPERATION:
		case Type.DEF_OPERATION:
			// 処理速度を操作中のものにかかわらず基本の処理速度に戻す
			BattleUiManager.SetSpSkill(false);
			BattleManager.SetInputPhaseGameSpeed();
			BattleUiManager.SetPlaySpeedButtonEnable(true);
			Instance.m_LastAttackTeamKey = _phase == Type.ATK_OPERATION ? BattleConst.OFFENSE_TEAM : BattleConst.DEFENSE_TEAM;
			BattleInput.ClearHomePanelInfo();
			// DEF_OPERATION directly follows ATK_OPERATION, so this gives 0 or 1. For example, ATK
			// then ATK makes the counts [2,0], and the second phase gets the EXTRA_ATTACK cut-in.
			// A following DEF makes them [0,1].
			var _phaseIdx = (int)_phase - (int)Type.ATK_OPERATION;
			Instance.m_SuccessionPhase[_phaseIdx]++;
			Instance.m_SuccessionPhase[1 - _phaseIdx] = 0;
			BattleBall.SetBallOwnerRingEnable(true);
			BattleBall.RendererEnable(true);
			BattleBallShot.ResetResult();
			BattleUiManager.CloseMenuUI();
			bool _isChange = false;
			bool _enemyChange = false;
			if (_phase == Type.ATK_OPERATION)
			{
				// 前回は防御フェーズだった場合に交代処理する
				if (Instance.m_OldATKorDEF == Type.DEF_OPERATION || Instance.m_OldATKorDEF == Type.NONE)
				{
					// A change of side is detected from the previous operation phase. NONE,
					// meaning no earlier operation phase, also counts as a change. Entering ATK
					// clears DON_PASS on every DEFENSE_TEAM unit, and entering DEF clears it on
					// every OFFENSE_TEAM unit.
					_isChange = true;
					Instance.SetStatusAllUnit(BattleConst.DEFENSE_TEAM, Battle.Status.Type.DON_PASS, false);
				}
			}
			if (_phase == Type.DEF_OPERATION)
			{
				// 前回は攻撃フェーズだった場合に交代処理する
				if (Instance.m_OldATKorDEF == Type.ATK_OPERATION || Instance.m_OldATKorDEF == Type.NONE)
				{
					_enemyChange = true;
					Instance.SetStatusAllUnit(BattleConst.OFFENSE_TEAM, Battle.Status.Type.DON_PASS, false);
				}
			}

			// ターンが1の時は無視する
			if(BattlePhase.turnNum != 0)
			{
				// turnNum is only incremented further down, so this reads the pre-increment value.
				// The turn-change traits are skipped for the first operation phase of a battle,
				// whose turnNum is 0.
				BattleManager.TraitChangeTurn(_isChange, _enemyChange );
			}

			if (_phase == Type.ATK_OPERATION)
			{
				Instance.m_AttackTeamKey = BattleConst.OFFENSE_TEAM;
			}
			else
			{
				Instance.m_AttackTeamKey = BattleConst.DEFENSE_TEAM;
			}
			// Must stay after the side-change checks above. Updating it earlier would make every
			// phase look like a repeat of itself.
			Instance.m_OldATKorDEF = _phase;

			BattleInput.SetHomePanelInfo();

			BattleUiManager.SetAutoBattleInfo();

			// 通常攻撃防御終わってターン進み
			if (_isChange || _enemyChange)
			{
				// turnCount grows only on a change of side, while turnNum grows on every operation
				// phase. For example, ATK, ATK, DEF starting from NONE gives turnCount 2 and
				// turnNum 3.
				BattlePhase.turnCount++;
				// ターンが1の時は無視する
				if(BattlePhase.turnNum != 0)
				{
					// Also reads turnNum before its increment, so turn-based status cures skip the
					// first operation phase.
					BattleManager.CheckTurnCureStatus();
				}
			}

			BattlePhase.turnNum++;

			// チュートリアル
			BattleManager.RequestTutorialPhase( TutorialList.Type.TURN_START );

			// コスモ占領率更新
			BattleStageManager.UpdateCosmoField(BattleConst.OFFENSE_TEAM);
			BattleStageManager.UpdateCosmoField(BattleConst.DEFENSE_TEAM);

			// カウントダウンSE再生秒リセット
			Instance.m_CountDownSeNextPlaySec = 10.0f;
			// ユーザー入力を受付可能な状態へ
			SetIsInputtablePhase( true );

			BattleBall.ResetPassConnectInfo();

			BattleBallShot.panelBackDist = 0;

			ElveVia.SEPlayer.Play("se_049_battle_turn_change");

			// コスモシール確認
			BattleManager.UpdateCosmoSealInfo(BattlePhase.turnNum);

			// 操作ロックを解除
			if( ! BattleUiManager.CheckOpenDrawer() )
			{
				// The lock stays on while a drawer is open.
				BattleInput.SetLock( false );
			}

			// カメラ移動
			BattleCameraManager.MoveStart( 1 );

			// 残り時制限時間をセット
			Instance.m_RestCountDown = BattleConst.INPUT_LIMIT_TIME;
			// カウントダウン開始秒をセット
			Instance.m_CountDownStartSec = BattleTime.currentBattleTime;

			// 対戦時はスイッチは常に表示する
			if ( BattleData.multiPlay )
			{
				// In multiplayer the switch is always enabled; otherwise it is disabled while auto
				// battle is active.
				BattleUiManager.EnableSwitch( true );
			}
			else
			{
				BattleUiManager.EnableSwitch( ! BattleUiManager.isAutoBattleCurrent );
			}

			// 操作上のボールとホームのコスモの操作を切り替える
			BattleUiManager.SetBall( _phase == Type.ATK_OPERATION );

			// コスモ有効一覧更新
			BattleUiManager.UpdateCosmoInjectStateList( BattleConst.OFFENSE_TEAM );

			// Runs the hpNow refresh on every unit that has not been removed.
			SetIdleMotions();

			if (_phase == Type.ATK_OPERATION)
			{
				BattleManager.VoicePlay(BattleVoiceList.EVoiceType.eAttack);
			}
			else
			{
				BattleManager.VoicePlay(BattleVoiceList.EVoiceType.eDefense);
			}
			// 時間切れ演出用オブジェクト(10秒)
			Instance.m_Voice10Enable = false;
			// 時間切れ演出用オブジェクト(5秒)
			Instance.m_Voice5Enable = false;
			// 時間切れ演出用オブジェクト
			Instance.m_VoiceTimeOverEnable = false;

			if (BattleData.isTutorial)
			{
				BattleUiManager.SetCosmoGaugeEnable( BattleConst.OFFENSE_TEAM, false );
				BattleUiManager.EnableCosmoDragItem(false);
			}
			for(int i=0; i<BattleConst.TEAM_NUM; i++)
			{
				for(int j=0; j<BattleConst.MEMBER_NUM; j++)
				{
					BattleUnit _unit = BattleManager.GetUnit(i, j);
					if (_unit.removed)
					{
						continue;
					}
					// Every remaining unit's next home panel starts equal to its current one.
					// ACTION_START later overwrites it for the defending side only.
					_unit.nextHomePanel = _unit.M_HomePanel;
				}
			}
			// TURN traits are checked every operation phase, and TURN_COUNT traits only on a
			// change of side. A single TraitRun for the TURN timing follows both checks.
			BattleManager.TraitCheck( Battle.TraitTiming.TURN, false, false, false );
			// いずれかのチームが交代していた場合
			if(_isChange || _enemyChange )
			{
				BattleManager.TraitCheck( Battle.TraitTiming.TURN_COUNT, false, false, false );
			}
			BattleManager.TraitRun( Battle.TraitTiming.TURN );
			break;
		}

		switch(_phase)
		{
		// バトル開始の準備
		case Type.BATTLE_READY:
			// Recording starts only for a fresh battle. A resumed battle sets LobiBreak instead
			// and consumes the ComebackBattle flag, so the next battle starts recording again.
			if(!BattleScene.ComebackBattle)
			{
				// RECスタート
				LobiManager.RecStart();
				Cosmicball.RuntimeData.LobiBreak = false;
			}
			else
			{
				Cosmicball.RuntimeData.LobiBreak = true;
				BattleScene.ComebackBattle = false;
			}
			// 演出カウント値を設定
			Instance.m_AnimationCountDownSec = 1.0f;
			// The start gadget holds the "BattleReady" and "BattleFight" children. READY shows the
			// first child for 1.0 s, then BATTLE_START swaps in the second for 1.3 s.
			Instance.m_BattleStart.SetActive(true);
			Instance.m_BattleStart.transform.FindChild("BattleReady").gameObject.SetActive(true);
			Instance.m_BattleStart.transform.FindChild("BattleFight").gameObject.SetActive(false);
			BattleUiManager.SetCosmoGaugeEnable(BattleConst.OFFENSE_TEAM, false );
			BattleUiManager.SetCosmoGaugeEnable(BattleConst.DEFENSE_TEAM, false );

			// 演出時再生
			BattleManager.VoicePlay (BattleVoiceList.EVoiceType.eReady);

			BattleManager.PlayConditionEffect();
			break;

		// バトル開始
		case Type.BATTLE_START:
			// The retire button is enabled in every battle except tutorials.
			if(!BattleData.isTutorial)
			{
				BattleUiManager.EnableRetire(true);
			}
			// 演出カウント値を設定
			Instance.m_AnimationCountDownSec = 1.3f;
			Instance.m_BattleStart.SetActive(true);
			Instance.m_BattleStart.transform.FindChild("BattleReady").gameObject.SetActive(false);
			Instance.m_BattleStart.transform.FindChild("BattleFight").gameObject.SetActive(true);

			// 演出時再生
			BattleManager.VoicePlay (BattleVoiceList.EVoiceType.eFight);
			// バトル開始SE再生
			ElveVia.SEPlayer.Play("se_050_battle_start");
			// バトル開始HPチェック
			BattleManager.CheckBattleStartHp();
			// コンテニューバトルの終了判定
			BattleManager.CheckContinueBattleFinish();
			break;

		// ATK help text depends on whether the offense team is cosmo-sealed. It is not shown
		// during auto battle, which instead is handed the phase to proceed on its own.
		case Type.ATK_OPERATION:
			// UIの状態を操作状態に遊移させる
			BattleUiManager.SetUiOnOff(false, false, true);
			// ターンカットイン演出呼出
			Instance.StartCoroutine( Instance.PhaseStartCutIn( ( 1 < Instance.m_SuccessionPhase[0] ) ? TurnStartCutInType.EXTRA_ATTACK : TurnStartCutInType.NORMAL_ATTACK ) );
			// 操作説明
			if(!BattleUiManager.isAutoBattleCurrent)
			{
				// コスモシールの確認
				if( BattleTeamManager.IsCosmoSeal(BattleConst.OFFENSE_TEAM) )
				{
					BattleUiManager.OpenHelpText(new string[]{ElveVia.TextData.GetText("Battle", 22094 )}, 0, false);
				}
				else
				{
					BattleUiManager.OpenHelpText(new string[]{ElveVia.TextData.GetText("Battle", 21000 )}, 0, false);
				}
			}
			// 操作開始
			if(BattleUiManager.isAutoBattleCurrent)
			{ 
				BattleManager.ProceedAutoBattle( _phase );
			}
			break;
		case Type.DEF_OPERATION:
			// UIの状態を操作状態に遊移させる
			// 自動操作時はUIのスイッチとスキルコスト警告を非表示に
			if( BattleUiManager.isAutoBattleCurrent )
			{
				// The first flag passed is true only for manual play, so auto battle hides the
				// switch and the cost warning.
				BattleUiManager.SetUiOnOff( false, false, true );
			}
			else
			{
				BattleUiManager.SetUiOnOff( true, false, true );
			}

			if(BattleData.isTutorial)
			{
				// Tutorials disable the decide button's collider during defense.
				BattleUiManager.SetDecideButtonCollider( false );
			}
			// ターンカットイン演出呼出
			Instance.StartCoroutine( Instance.PhaseStartCutIn( ( 1 < Instance.m_SuccessionPhase[1] ) ? TurnStartCutInType.EXTRA_DEFENSE : TurnStartCutInType.NORMAL_DEFENSE ) );
			// 操作説明
			{
				// 高速モード判定 最大FSGが100なら高速モード
				int _textID = 100 > BattleInput.turnStartFsValue? 21125 : 21126;

				// プレイヤー手持ち全員が麻痺していたら
				BattleUnit _unit = null;
				// Starts true and becomes false once any non-removed, in-field offense unit lacks
				// PARALYSIS. If no unit qualifies, it stays true, and the third text ID overrides
				// the speed-based choice.
				bool _allParalyzed = true;
				for(int i=0; i<BattleConst.MEMBER_NUM; i++)
				{
					_unit = BattleManager.GetUnit(BattleConst.OFFENSE_TEAM, i);
					if(false == _unit.removed && true == _unit.infield)
					{
						if(false == _unit.IsStatus( Battle.Status.Type.PARALYSIS ))
						{
							_allParalyzed = false;
							break;
						}
					}
				}
				if(_allParalyzed)
				{
					_textID = 21127;
				}
				if(!BattleUiManager.isAutoBattleCurrent)
				{
					BattleUiManager.OpenHelpText(new string[]{ElveVia.TextData.GetText("Battle", _textID)}, 0, false);
				}
			}
			// 操作開始
			if(BattleUiManager.isAutoBattleCurrent)
			{ 
				BattleManager.ProceedAutoBattle( _phase );
			}
			break;

		// アクション開始
		case Type.ACTION_START:
			// フィールド効果を非アクティブに
			BattleStageManager.SetPanelEffect(BattleConst.OFFENSE_TEAM, (int)Battle.PanelEffectType.ALL, Battle.PanelEffectType.NONE);
			// 操作ライン情報をクリア
			BattleInput.ClearMoveLine();
			// The score line below adds the elapsed whole seconds as the limit minus restSecond,
			// clamped at 0. With a limit of 30 and 12.7 seconds left, it adds 18. After a
			// time-out, a countdown of -0.4 floors to -1 and adds 31.
			BattleUiManager.CloseHelpText();

			// スコア加点・・・経過秒数(小数切り捨て)
			Cosmicball.RuntimeData.BattleHighScoreEventInfo[2] += Mathf.Max(0, (int)BattleConst.INPUT_LIMIT_TIME - restSecond);

			// リング消す
			BattleBall.SetBallOwnerRingEnable(false);
			// コスモゲージを止める
			BattleUiManager.SetCosmoGaugeEnable(BattleConst.OFFENSE_TEAM, false);
			BattleUiManager.SetCosmoGaugeEnable(BattleConst.DEFENSE_TEAM, false);
			// パスつながり情報クリア・ピンク全部止める
			BattleBall.ResetPassConnectInfo();
			// スキルポップアップを閉じる
			BattleUiManager.ClosePower();

			// アクションに切り替わった瞬間にフラグを切る.
			SetIsInputtablePhase( false );

			// ユーザー入力情報クリア
			BattleInput.ClearInputPhaseData();

			// UIを非表示に
			BattleUiManager.SetUiOnOff( false, false, false );

			// Input locks here. Clearing the inputtable flag above also stops the countdown in
			// Update.
			BattleInput.SetLock(true);

			// カメラ移動
			BattleCameraManager.MoveStart( 0 );

			BattleManager.InitTrait();

			//======================================
			// 予約コマンドのHomePanelを反映

			// 防御側の予約コマンドを取得してホームパネルを取得
			int _assignedTK = GetAssignedPhaseTeamKey( Type.DEF_OPERATION );
			// The defending side is taken from the stored attack team key, and its reserved
			// command supplies one home panel per unit number.
			BattleCommand _defCommand = BattleManager.GetReservationCommand(_assignedTK);
			int[] _homePanelList = _defCommand.home_panel_list;

			for (int i = 0; i < BattleConst.TEAM_NUM; i++)
			{
				bool _defTeam = false;
				if (_assignedTK == i)
				{
					_defTeam = true;
				}
				for (int j = 0; j < BattleConst.MEMBER_NUM; j++)
				{
					BattleUnit _unit = BattleManager.GetUnit(i, j);
					if (_unit.removed)
					{
						continue;
					}
					if (_defTeam)
					{
						_unit.nextHomePanel = _homePanelList[j];
						// For team 0 the reserved panel is compared with the panel held by
						// BattleInput. Other teams compare with the current home panel. A unit is
						// marked MOVE only when they differ; units on the other side keep their
						// current panel.
						if(_assignedTK != 0)
						{
							// 違ったらモーション
							if(_unit.M_HomePanel != _homePanelList[j])
							{
								_unit.action = Battle.UnitAction.MOVE;
							}
						}
						else
						{
							// 違ったらモーション
							if(BattleInput.homePanelList(_unit.M_TeamKey, _unit.M_UnitNo) != _homePanelList[j])
							{
								_unit.action = Battle.UnitAction.MOVE;
							}
						}
					}
					else
					{
						_unit.nextHomePanel = _unit.M_HomePanel;
					}
				}
			}
			//======================================
			BattleManager.TraitCheck( Battle.TraitTiming.TURN_START, false, false, false );
			BattleManager.TraitRun( Battle.TraitTiming.TURN_START );
			break;

		// ボールアクション開始
		case Type.ACTION_BALL:
			BattleStageManager.PanelStatusInfectCheckAllUnit();

			break;

		// ゲーム終了
		case Type.GAME_SET:
			// 効果音
			ElveVia.SEPlayer.Play("se_051_batlte_finish");
			
			// バトルの終わりに向けて演出をならす
			BattleBallSequence.ClearOrder();
			BattleInput.LockOnClear();
            BattleInput.ClearMoveLine();
			BattleBall.ChangeBallState( Battle.BallState.Null );
			// The vanish effect plays at the ball's shown position before the ball renderer is
			// turned off.
			BattleManager.Instance.PlayEffect("ef_btl_ball_vanish", null, BattleBall.BallShow.localPosition, Quaternion.identity, 0);

			// ボールを非表示にする
			BattleBall.RendererEnable(false);
			Instance.m_BattleStart.transform.FindChild("BattleReady").gameObject.SetActive(false);
			Instance.m_BattleStart.transform.FindChild("BattleFight").gameObject.SetActive(false);

			// 自動操作を切る
			BattleUiManager.SetAutoBattleImmediately(false);
			// UIを非表示に
			DisableUi();
			// 演出カウント値を設定
			Instance.m_AnimationCountDownSec = 2.0f;
			// GameSet演出
			Instance.m_ResultGameSet.SetActive(true);

			// 最大ダメージのユニットを加点する
			Cosmicball.RuntimeData.AddActivityPoint(BattleBallShot.myTeamMaxDamageInfo.x, 10);
			// 勝ってたら全員加点
			if(Cosmicball.RuntimeData.CurrentBattleResult == 1)
			{
				// The unit given by the maximum-damage info's x value has already received 10
				// points. On a win (result 1), every member slot gets another 10, so that unit
				// ends with 20.
				for(int unitNo = 0; unitNo < BattleConst.MEMBER_NUM; unitNo++)
				{
					Cosmicball.RuntimeData.AddActivityPoint(unitNo, 10);
				}
			}
			
			// 終了演出再生
			BattleManager.VoicePlay (BattleVoiceList.EVoiceType.eEnd);

			// フィールドにいる敵の数も載せておく
			Cosmicball.RuntimeData.BattleHighScoreEventInfo[5] = 0;
			// Slot 5 is reset first, then counts the defending units that are neither removed nor
			// out of the field.
			BattleUnit[] _enemyList = BattleManager.GetUnitList(BattleConst.DEFENSE_TEAM);
			for (int unitNo = 0; unitNo < BattleConst.MEMBER_NUM; unitNo++)
			{
				if(false == _enemyList[unitNo].removed && _enemyList[unitNo].infield )
				{
					Cosmicball.RuntimeData.BattleHighScoreEventInfo[5] += 1;
				}
			}
			break;

		// 勝敗演出
		case Type.FINISH_DIRECTION:
			// 勝敗演出の開始
			Instance.WinLoseEffect();
			// 演出カウント値を設定
			Instance.m_AnimationCountDownSec = 3.0f;

			// 高速設定を保存する
			{
				SDPlayData _data = SaveDataAccessor<SDPlayData>.Data;
				if( _data != null )
				{
					// The speed flag is saved before the speed is switched back below, so it
					// records the speed used during the battle.
					_data.high_speed_battle = BattleManager.PreserveDefaultGameSpeed > 1.5f;
					SaveDataAccessor<SDPlayData>.Data = _data;
					SaveDataAccessor.Save(typeof(SDPlayData));
				}
			}
			// ゲーム速度を通常に戻す
			if( 1.5f < BattleManager.PreserveDefaultGameSpeed )
			{
				// Only a speed above 1.5 is switched back, and the button display is updated to
				// match.
				BattleManager.PreserveSwitchDefaultGameSpeed();
				BattleManager.UpdateDefaultGameSpeed();
				BattleUiManager.UpdateGameSpeedButtonDisplay();
			}
			break;

		// コメント発言
		case Type.COMMENT_CUT_IN:
			// コメント発言
			Instance.GameSetDirection();
			// 演出カウント値を設定
			Instance.m_AnimationCountDownSec = 2.0f;
			break;

		// コンテニュ画面への遷移
		case Type.CONTINUE_CHECK:
			// 自動操作を切る
			BattleUiManager.SetAutoBattleImmediately(false);
			// コンティニュー処理を開始する
			BattleManager.StartContinueProcess();
			// Update has no case for CONTINUE_CHECK, so from here progress depends on the continue
			// process.
			break;

		// リザルト画面への遷移
		case Type.GO_TO_RESULT:
		case Type.NOW_CHANGING_SCENE:
			// DisableUi also clears the inputtable flag, which stops the countdown for both
			// leaving phases.
			DisableUi();
			// ユーザー入力を受付不可能な状態へ
			SetIsInputtablePhase( false );
			break;
		}
	}

	/// <summary>
	/// Shared by GAME_SET and the two leaving phases. It closes menus and the drawer, blocks input
	/// and disables retire, switch and both cosmo gauges.
	/// </summary>
	static void DisableUi()
	{
		// メニューを閉じる
		BattleUiManager.CloseMenuUI();
		// ドロワーを閉じる
		BattleUiManager.CloseDrawer( false );
		// ユーザー入力を受付不可能な状態へ
		SetIsInputtablePhase( false );

		// UIをすべて閉じる
		BattleUiManager.SetUiOnOff( false, false, false );

		// リタイヤボタンを押させない
		BattleUiManager.EnableRetire( false );
		// スイッチボタンを押させない
		BattleUiManager.EnableSwitch( false );
		// コスモゲージの操作を禁止する
		BattleUiManager.SetCosmoGaugeEnable( BattleConst.OFFENSE_TEAM, false );
		// コスモゲージの操作を禁止する
		BattleUiManager.SetCosmoGaugeEnable( BattleConst.DEFENSE_TEAM, false );
	}

	/// <summary>
	/// チームのユニット全員のステータスを変更する
	/// </summary>
	/// <param name="teamKey">チームキー指定</param>
	void SetStatusAllUnit( int teamKey, Battle.Status.Type statusType, bool enable )
	{
		// Applies to every member slot, including removed units.
		for (int unitNo = 0; unitNo < BattleConst.MEMBER_NUM; unitNo++)
		{
			BattleUnit _unit = BattleManager.GetUnit(teamKey, unitNo);
			_unit.SetStatus( statusType, enable, true );
		}
	}

	/// <summary>
	/// 待機モーションに設定する
	/// </summary>
	public static void SetIdleMotions()
	{
		// Walks both teams and skips removed units. The self-assignment of hpNow only has an
		// effect through its property setter, which the comment above relies on for redrawing HP.
		BattleUnit _unit = null;
		for (int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++)
		{
			for (int unitNo = 0; unitNo < BattleConst.MEMBER_NUM; unitNo++)
			{
				_unit = BattleManager.GetUnit(teamKey, unitNo);
				if (_unit.removed)
				{
					continue;
				}
				// HP描画を再設定・HPが0の場合は、立ち絵を表示
				_unit.hpNow = _unit.hpNow;
			}
		}
	}

	public static void DestroyBattleResultGadget()
	{
		// Repeated calls are harmless: the reference is nulled after Destroy, so a second call
		// returns here.
		if(null == Instance.m_BattleResultGadget)
		{
			return;
		}
		Destroy( Instance.m_BattleResultGadget );
		Instance.m_BattleResultGadget = null;
	}

	/// <summary>
	/// 勝利・敗北演出
	/// </summary>
	void WinLoseEffect()
	{
		// GameSET表示を消す.
		Instance.m_ResultGameSet.SetActive(false);

		// Result 1 plays the win sounds, while 0 and 3 play the lose jingle. Both lower the BGM to
		// 20% of its default; for example, a default of 1.0 gives 0.2. Any other value logs and
		// returns before motions change.
		switch( Cosmicball.RuntimeData.CurrentBattleResult )
		{
		// 勝利演出
		case 1:
			ElveVia.SEPlayer.PlayOneShot("se_037_battle_gaya_l");
			ElveVia.SEPlayer.PlayOneShot("jingle_001_battle_win");
			SoundPlayer.BgmVolume = 0.2f * BattleManager.defaultBgmVolume;
			break;
		// 敗北演出
		case 0:
		case 3:
			ElveVia.SEPlayer.PlayOneShot("jingle_002_battle_lose");
			SoundPlayer.BgmVolume = 0.2f * BattleManager.defaultBgmVolume;
			break;
		default:
			BattleDebug.LogError("RuntimeData.CurrentBattleResult: "+Cosmicball.RuntimeData.CurrentBattleResult);
			return;
		}

		// モーションチェンジ
		Battle.UnitState unitMotionID = Battle.UnitState.WinLoop;
		for( int teamKey = 0; teamKey < BattleConst.TEAM_NUM; teamKey++ )
		{
			if( teamKey == 0 )
			{
				// Team 0 loops the win motion on result 1, and team 1 always gets the opposite
				// motion. Removed units are left alone.
				unitMotionID = Cosmicball.RuntimeData.CurrentBattleResult == 1 ? Battle.UnitState.WinLoop : Battle.UnitState.LoseLoop;
			}
			else
			{
				unitMotionID = Cosmicball.RuntimeData.CurrentBattleResult == 1 ? Battle.UnitState.LoseLoop : Battle.UnitState.WinLoop;
			}
			BattleUnit[] _unitList = BattleManager.GetUnitList( teamKey );
			for( int i = 0; i < BattleConst.MEMBER_NUM; i++ )
			{
				if( ! _unitList[i].removed )
				{
					_unitList[i].BattleResultMotionStart( unitMotionID );
				}
			}
		}
	}

	/// <summary>
	/// Chooses the commenting unit: the last attacking unit if set, otherwise the first non-removed
	/// unit of the winning side. If all of that side's units are removed, the loop ends on the last
	/// slot. The created gadget is kept for DestroyBattleResultGadget.
	/// </summary>
	void GameSetDirection()
	{
		// バトル画面のUIを出さなくする.
		BattleUiManager.CloseMainUI();

		// 紙吹雪
		if(Cosmicball.RuntimeData.CurrentBattleResult == 1)
		{
			BattleManager.Instance.PlayEffect("ef_btl_confetti01", null, Vector3.zero, Quaternion.identity, 0);
		}

		int winTeamKey = 0;

		BattleUnit _unit = BattleManager.attackUnit;
		if(null == _unit)
		{
			winTeamKey = Cosmicball.RuntimeData.CurrentBattleResult == 1 ? BattleConst.OFFENSE_TEAM : BattleConst.DEFENSE_TEAM;
			for(int i=0; i<BattleConst.MEMBER_NUM; i++)
			{
				_unit = BattleManager.GetUnit(winTeamKey, i);
				if(false == _unit.removed)
				{
					break;
				}
			}
		}

		AppScene _scene = ElveVia.SceneBase.Instance as AppScene;
		LinkPrefab _linkPrefab = _scene.GetLinkPrefab("BattleResultGadget");
		// リザルトギャジェット
		m_BattleResultGadget = _linkPrefab.ForceCreate();
		BattleResultGadget _resultGadget = m_BattleResultGadget.GetComponent<BattleResultGadget>();
		if (_resultGadget != null)
		{
			var unitData = _unit.ConvertUnitData();
			// The comment texts are looked up by the unit's item ID and copied into the unit data
			// before the gadget receives it.
			var comment = BattleData.GetBattleComment(unitData.item_id);
			unitData.battle_start_comment = comment.battle_start_comment;
			unitData.battle_win_comment = comment.battle_win_comment;
			_resultGadget.SetData(Cosmicball.RuntimeData.CurrentBattleResult, unitData);
			_resultGadget.Open();
		}
	}

	/// <summary>
	/// Started by ChangePhase for each operation phase. It shows the chosen turn gadget with the
	/// turn count and the settlement turn, and hides it again after WaitForSeconds, which follows
	/// Unity's scaled time.
	/// </summary>
	IEnumerator PhaseStartCutIn(TurnStartCutInType _type)
	{
		// ターン開始演出
		switch(_type)
		{
		case TurnStartCutInType.NORMAL_ATTACK:
			Instance.m_BattleAttackTurn.SetData( BattlePhase.turnCount, BattleConst.GAME_SETTLEMENT_TURN );
			Instance.m_BattleAttackTurn.gameObject.SetActive(true);
			break;
		case TurnStartCutInType.NORMAL_DEFENSE:
			Instance.m_BattleDefenseTurn.SetData( BattlePhase.turnCount, BattleConst.GAME_SETTLEMENT_TURN );
			Instance.m_BattleDefenseTurn.gameObject.SetActive(true);
			break;
		// An extra defense turn has no cut-in object; the others are hidden after 2 seconds.
		case TurnStartCutInType.EXTRA_ATTACK:
			Instance.m_BattleExtraAttackTurn.SetData( BattlePhase.turnCount, BattleConst.GAME_SETTLEMENT_TURN );
			Instance.m_BattleExtraAttackTurn.gameObject.SetActive(true);
			break;
		case TurnStartCutInType.EXTRA_DEFENSE:
			break;
		}

		yield return new WaitForSeconds(2.0f);

		switch(_type)
		{
		case TurnStartCutInType.NORMAL_ATTACK:
			Instance.m_BattleAttackTurn.gameObject.SetActive(false);
			break;
		case TurnStartCutInType.NORMAL_DEFENSE:
			Instance.m_BattleDefenseTurn.gameObject.SetActive(false);
			break;
		case TurnStartCutInType.EXTRA_ATTACK:
			Instance.m_BattleExtraAttackTurn.gameObject.SetActive(false);
			break;
		}
	}

	public static int GetAssignedPhaseTeamKey(Type _phase)
	{
		if (_phase == Type.ATK_OPERATION || _phase == Type.DEF_OPERATION)
		{
			// Only the two operation phases are valid. ATK returns the stored attack team key and
			// DEF returns the other key; any other phase logs and returns -1.
			return (_phase == Type.ATK_OPERATION) ? Instance.m_AttackTeamKey : 1 - Instance.m_AttackTeamKey;
		}
		BattleDebug.LogError("引数がおかしい. "+_phase);
		return -1;
	}
}
