/*
 * Simulates a loose ball in battle and hands it to a unit. SetOrbit records a launch (gravity
 * chosen by ball state, start point, start frame) and derives the landing and close frames, and
 * GetLoseBallPos evaluates that parabola each frame from the stored fields. For hit and spin
 * states, SetOrbit also draws a receiving unit by weighted random choice; TeleportToCloseUnit or
 * the spin coroutine later consumes that id and sets it back to -1. All state lives on the single
 * Instance, and SetOrbit refuses a new launch until Reset has cleared the previous one.
 */
using UnityEngine;
using System.Collections.Generic;

using Battle;
using DWLib;

/// <summary>
/// バトル用ルーズボールです.
/// </summary>
public class BattleLoseBall : CMNBehaviour<BattleLoseBall> {

	const int HIT_BALL_BOUND_NUM = 3;
	//弾の重力加速度
	float m_LoseBallG;
	//弾の軌道
	Vector3 m_RepelDirection;
	//弾の開始位置
	Vector3 m_StartPos;
	//弾の開始フレーム
	int m_StartFrame;
	//弾の予想終了フレーム
	int m_CloseFrame;
	//弾の終了フレーム
	int m_LoseBallCloseFrame;
	//弾の状態
	BallState m_LoseBallState = BallState.Null;
	//ヒットルーズボールの反射した判定に用いるバウンド回数
	int m_BoundCount = 0;
	//ヒットルーズボールを発動させると近くのユニットにテレポートさせる
	int m_TeleportBallOwnerId = -1;

	// ボールが落ちてから接地するまでの時間を計算
	float contactToPanelTime;

	Vector3 m_ReceiveStartTeamKey;
	Vector3 m_ReceiveStartPanelNo;

	/************************************************/
	/*	BattleLoseBall.					        */
	/************************************************/
	//--------------------------------------
	//	Repel Direction.
	//--------------------------------------
	public static Vector3 repelDirection{ get{ return Instance.m_RepelDirection; } }

	// Use this for initialization
	protected override void Awake()
	{
		base.Awake();
	}


	/// <summary>
	/// 軌道計算を全部ここで済ませてDestinationだけを計算する処理も含む
	/// </summary>
	public static bool SetOrbit(BallState _state, Vector3 _repelDirection, Vector3 _startPosCalc, int _delay, bool _setLoseBallCloseFrame, LoseBallType _type)
	{

		// If any field checked here still holds orbit data, the previous launch was never reset;
		// this call clears it and returns false, so the caller's launch is dropped rather than
		// merged with stale values.
		if (Instance.m_LoseBallG != 0f ||
			Instance.m_LoseBallState != BallState.Null ||
			Instance.m_RepelDirection != Vector3.zero ||
			Instance.m_StartPos != Vector3.zero ||
			Instance.m_StartFrame != 0) {
			BattleDebug.LogError("初期化されていませんでした.");
			Reset();
			return false;
		}

		// 落下中のブレがなくなる件に対応
		// 計算するときもステートを保持しておく
		Instance.m_LoseBallState = _state;
		switch (Instance.m_LoseBallState) {
			// Gravity depends on the state the ball is launched in; any other state logs an error
			// and falls back to -9.81.
			case BallState.HitBallFalling: Instance.m_LoseBallG = -20.0f; break;
			case BallState.RecieveAerial:  Instance.m_LoseBallG = -10.0f; break;
			case BallState.InBounding:     Instance.m_LoseBallG = -20.0f; break;
			case BallState.LastBounding:   Instance.m_LoseBallG = -15.0f; break;
			case BallState.SpinAerial:     Instance.m_LoseBallG = -15.0f; break;
			default:
				BattleDebug.LogError("おかしなStateです. " + Instance.m_LoseBallState);
				Instance.m_LoseBallG = -9.81f;
				break;
		}

		Instance.m_RepelDirection = _repelDirection;
		// The start point is flattened onto the ground plane and lifted 0.16, the same height the
		// ball is set to when it lands in SpinGround.
		Instance.m_StartPos = _startPosCalc.ProjectToXzPlane3() + Vector3.up * 0.16f;
		// Subtracting _delay places the start in the past, so the first evaluated position is
		// already _delay frames into the flight.
		Instance.m_StartFrame = BattleTime.currentBattleFrame - _delay;

		BattleBall.ChangeBallState(_state);



		if (Instance.m_LoseBallState == BallState.HitBallFalling ||
			Instance.m_LoseBallState == BallState.SpinAerial) {
			// A receiver left over from an earlier launch is only logged, then overwritten.
			if (0 <= Instance.m_TeleportBallOwnerId) {
				BattleDebug.LogError("Instance.m_TeleportBallOwnerId: " + Instance.m_TeleportBallOwnerId);
			}
			Instance.m_TeleportBallOwnerId = Instance.GetTeleportBallTargetUnitClogsId(_type);
		}

		// Flight time back to start height is t = -2·vy/g. For example, the spin launch uses vy
		// 6.5 and g -15, giving about 0.867 s before ToHalfAdjust(2) rounds it.
		Instance.contactToPanelTime = (-2f * Instance.m_RepelDirection.y) / Instance.m_LoseBallG;
		Instance.contactToPanelTime = Instance.contactToPanelTime.ToHalfAdjust(2);
		// The close frame is the flight time converted to whole frames, truncated by the int cast.
		Instance.m_CloseFrame = Instance.m_StartFrame + (int)(Instance.contactToPanelTime / BattleTime.updateTime);
		if (_setLoseBallCloseFrame) {
			// The lifetime checked by ResetCheck is four flight lengths; when the flag is false,
			// the earlier value is kept.
			Instance.m_LoseBallCloseFrame = Instance.m_StartFrame + (int)((Instance.contactToPanelTime / BattleTime.updateTime) * 4f);
		}

		return true;
	}

	/// <summary>
	/// Unit ids encode team·10 + slot, as the /10 and %10 splits below show. This filters one
	/// team's units by the loose-ball type, relaxes the filters if nobody qualifies, then draws one
	/// unit by weight.
	/// </summary>
	private int GetTeleportBallTargetUnitClogsId(LoseBallType _type, bool loopCheckEnable = true)
	{
		if (BattleData.isTutorial == true) {
			return TutorialBattle.LoseBallGetUnitClogsNo(BattlePhase.turnNum);
		}

		List<BattleUnit> availableUnitList = new List<BattleUnit>();
		int teamKeySelect = BattleBall.ownershipUnitClogsNo / 10;

		bool spOnlyFlg = false;
		bool infieldOnlyFlg = false;

		switch (_type) {
			case LoseBallType.SHOT_HIT_NR:
			case LoseBallType.CURB_NR:
				// NR攻撃のルーズボールは、所持者が守備の時攻撃側に設定。所持者が外野の時から防御側に設定。
				if (BattlePhase.GetSuccessionPhase(teamKeySelect) < 2) {
					// The team is flipped when the succession phase of the owner's team is below
					// 2.
					teamKeySelect = 1 - teamKeySelect;
				}
				break;

			case LoseBallType.SHOT_HIT_SP:
			case LoseBallType.CURB_SP:
				// SP攻撃のルーズボールは、常に攻撃側に設定
				spOnlyFlg = true;
				if (BattlePhase.GetSuccessionPhase(teamKeySelect) < 2) {
					teamKeySelect = 1 - teamKeySelect;
				}
				break;

			case LoseBallType.EMPTY_SHOT_NR:
			case LoseBallType.EMPTY_SHOT_SP:
				// 空振りのルーズボールは、所有者の逆のチームに設定
				teamKeySelect = 1 - teamKeySelect;
				spOnlyFlg = true;
				break;

			case LoseBallType.BATTLE_START:
				// オープニングでバトルスタート成功したユニットに接近スキルを渡す
				return BattleBall.ownershipUnitClogsNo;

			case LoseBallType.DEATH_WARRANT:
				// デスウォーラントのスキルを受けていないユニットに渡す
				infieldOnlyFlg = true;
				break;

			case LoseBallType.LOOP_CHECK:
				// ループチェック
				break;
		}

		BattleUnit[] unitList = BattleManager.GetUnitList(teamKeySelect);

		for (int n=0; n<BattleConst.MEMBER_NUM; n++) {
			// おねんね中は対象外
			if (unitList[n].removed == true) continue;
			// 攻撃におけるルーズボールは現在ボールを受け取っているユニットを対象外
			if ((_type == LoseBallType.CURB_NR || _type == LoseBallType.SHOT_HIT_NR || _type == LoseBallType.CURB_SP ||
				_type == LoseBallType.SHOT_HIT_SP) && 
				BattleBall.ownershipUnitClogsNo % 10 == n) continue;
			// SPのルーズボールは、外野は無視
			if (spOnlyFlg == true) {
				if (!unitList[n].infield) continue;
			}
			// ドンパス or 麻痺抗体状態のユニットを対象外
			if (unitList[n].IsStatus(Battle.Status.Type.DON_PASS) == true || 
				unitList[n].IsStatus(Battle.Status.Type.PARALYSIS) == true) {
				continue;
			}
			// 内野＆デスウォーラントステータスが付いているユニットを対象外
			if (infieldOnlyFlg == true) {
				if ((unitList[n].infield == true) || 
					(unitList[n].IsStatus(Battle.Status.Type.DEATH_WARRANT) == true) || 
					(unitList[n].statusLimitTurnList[(int)Battle.Status.Type.DEATH_WARRANT] == 1)) {
					continue;
				}
			}
			// 自爆スパイクを持っているユニット
			if (unitList[n].curbType != Battle.CurbType.NONE) continue;
			// アウトエネーブルのおねんね中対象外
			if (unitList[n].outEnable == true)continue;

			availableUnitList.Add(unitList[n]);
		}

		// Fallback pool: any unit that is not removed, is outside the infield and has no curb,
		// with the type filters ignored.
		if (availableUnitList.Count == 0) {
			for (int n=0; n<BattleConst.MEMBER_NUM; n++) {
				// おねんね中は対象外
				if (unitList[n].removed == true) continue;

				// 内野にいれば対象外
				if (unitList[n].infield == true) continue;

				// 自爆スパイクを持っているユニット
				if (unitList[n].curbType != Battle.CurbType.NONE) continue;

				availableUnitList.Add(unitList[n]);
			}
			// Last resort: retry as LOOP_CHECK, which drops the type filters, then as EMPTY_SHOT_NR
			// on the other team with loopCheckEnable false, which is passed on to its LOOP_CHECK
			// retry, so that one ends in -1.
			if (availableUnitList.Count == 0) {
				if (_type != LoseBallType.LOOP_CHECK) {
					// A LOOP_CHECK retry keeps the caller's loopCheckEnable. Only the
					// EMPTY_SHOT_NR retry passes false, which lets the recursion end.
					return GetTeleportBallTargetUnitClogsId(LoseBallType.LOOP_CHECK, loopCheckEnable);
				}
				else if (loopCheckEnable == true) {
					return GetTeleportBallTargetUnitClogsId(LoseBallType.EMPTY_SHOT_NR, false);
				}
				else {
					BattleDebug.Log("ルーズボールを受け取るユニット候補が一人も居ません.");
					return -1;
				}
			}
		}

		// Each unit weighs 1 plus its ball-gather trait bonus. The first unit whose running sum
		// reaches the random value wins. With weights [1,3,1] (sum 5) and a draw of 3, the sums
		// are 1 then 4, so index 1 is chosen. closeUnitIndex stays 0 if no sum reaches the draw.
		int closeUnitIndex = 0;
		int sumFactor = 0;
		int[] unitFactorList = new int[availableUnitList.Count];
		int key = 0;
		foreach (BattleUnit unit in availableUnitList) {
			unitFactorList[key] = 1;

			unitFactorList[key] += BattleManager.GetTraitResultParam(unit, TRAIT.TraitControl.EAD.eAttack, TRAIT.TraitControl.EResult.eBallGether, false);

			// 値が増えていたらデバッグログを表示
			if (unitFactorList[key] != 1) {
				BattleDebug.Log("[○]Job29.ルーズボール:収集値 = " + (unitFactorList[key]-1) + " : TeamKey = " + unit.M_TeamKey + " : UnitNo = " + unit.M_UnitNo);
			}

			sumFactor += unitFactorList[key];
			++key;
		}

		int searchValue = 0;
		int rndFactor = BattleUtil.GetRandomValue(0, sumFactor);
		key = 0;
		foreach (BattleUnit unit in availableUnitList) {
			searchValue += unitFactorList[key];
			if (searchValue >= rndFactor) {
				closeUnitIndex = key;
				break;
			}
			++key;
		}

		return availableUnitList[closeUnitIndex].clogsNo;
	}


	/// <summary>
	/// 軌道の計算から
	/// ルーズボールの位置座標のVector3を返します.
	/// </summary>
	/// <returns>The lose ball pos.</returns>
	public static Vector3 GetLoseBallPos()
	{

		// timer is the seconds elapsed in flight: the fraction of frames between start and close,
		// scaled by contactToPanelTime. With start 100, close 152, current 126 and time 0.87,
		// timer is 0.435.
		float timer = 0f;
		if (BattleTime.timeScale == BattleManager.DefaultGameSpeed) {
			timer = (BattleTime.currentBattleFrame - Instance.m_StartFrame) / (float)(Instance.m_CloseFrame - Instance.m_StartFrame) * Instance.contactToPanelTime;
		}
		else {
			timer = (BattleTime.currentBattleFrameSec - Instance.m_StartFrame) / (Instance.m_CloseFrame - Instance.m_StartFrame) * Instance.contactToPanelTime;
		}
		Vector3 pos = Vector3.zero;
		switch (Instance.m_LoseBallState) {
			case BallState.HitBallFalling:	break;
			// RecieveAerial adds a circular wobble whose radius grows with timer but is capped at
			// 0.1.
			case BallState.RecieveAerial:	pos += new Vector3(Mathf.Cos(Time.time * 25), 0.0f, Mathf.Sin(Time.time * 25)) * Mathf.Min(0.1f, timer); break;
			case BallState.InBounding:		break;
			case BallState.LastBounding:
				// LastBounding remaps timer onto a curve that peaks at 0.5 when timer is 1, then
				// clamps it. For example, timer 0.5 becomes 0.375.
				timer = (timer - 1) * (timer - 1) * -0.5f + 0.5f;
				timer = (0.5f < timer) ? 0.5f : timer;
				break;
			case BallState.SpinAerial:		break;
			default:
				BattleDebug.LogError("おかしなStateです. " + Instance.m_LoseBallState);
				break;
		}
		// Standard projectile motion: height vy·t + g·t²/2, plus horizontal travel along the
		// flattened repel vector. At vy 6.5, g -15, t 0.435, the height gain is about 1.41.
		pos += Instance.m_StartPos + Vector3.up * (Instance.m_RepelDirection.y * timer + Instance.m_LoseBallG * timer * timer / 2.0f) + Instance.m_RepelDirection.ProjectToXzPlane3() * timer;
		return pos;
	}


	/// <summary>
	/// 特定のユニットにルーズボールの位置をテレポートさせます.
	/// </summary>
	public static void TeleportToCloseUnit(bool _toPreservedUnit)
	{
		// The receiver stored by SetOrbit is used once and cleared. If none was stored, it logs
		// and falls through to the nearest-unit search.
		if (_toPreservedUnit == true) {
			if (0 <= Instance.m_TeleportBallOwnerId) {
				Instance.StartCoroutine(Instance.Teleport(Instance.m_TeleportBallOwnerId));
				Instance.m_TeleportBallOwnerId = -1;
				return;
			}
			BattleDebug.LogError("Instance.m_TeleportBallOwnerId: " + Instance.m_TeleportBallOwnerId);
		}

		// The landing panel picks the team; a negative result (no team's panel) falls back to 0.
		int nextTeamKey = BattleUtil.GetPanelTeamKey(BattleBall.BallShow.position);
		if (nextTeamKey < 0) {
			BattleDebug.LogError("TODO ヒットルーズボールが地面に着く瞬間,どちらのチームのパネルにも属さない場所に着地しました.");
			nextTeamKey = 0;
		}
		// The candidates are the team opposite the landing panel (ids (1-team)·10+n) plus the
		// current owner in slot 6. The nearest of these receives the ball.
		int[] teamWithinBallOwner = new int[7];
		for (int n=0; n<BattleConst.MEMBER_NUM; ++n) {
			teamWithinBallOwner[n] = (1 - nextTeamKey) * 10 + n;
		}
		teamWithinBallOwner[6] = BattleBall.ownershipUnitClogsNo;
		int closeUnitClogsNo = BattleBall.GetCloseUnitClogsNo(teamWithinBallOwner);
		Instance.StartCoroutine(Instance.Teleport(closeUnitClogsNo));
	}


	/// <summary>
	/// ヒットルーズボールのスピンのように地面にスピンして戻ってくる演出
	/// </summary>
	/// <param name="_type"></param>
	public void HitLoseBallSpin(LoseBallType _type)
	{
		StartCoroutine(Instance.HitLoseBallSpin(Vector3.zero, _type));
	}
	private System.Collections.IEnumerator HitLoseBallSpin(Vector3 ballSpinPos, LoseBallType _type)
	{
		// The timeline is: rise for 27 frames, spin on the ground for 25 more, then pass to the
		// receiver over 0.5 s.
		int groundSpinStartFrame = BattleTime.currentBattleFrame + 27;	// 0.45秒足しておくとバトルスキルの終了と被る事がなくなる
		int groundSpinCloseFrame = groundSpinStartFrame + 25;		// 0.41秒くらい
		float spinPassSec = 0.5f;								// 0.5秒


		// 上に上がっていくエフェクト位置を調整
		Vector3 repelDir = Vector3.up * 6.5f;

		// 軌道の設定(位置の初期化とか)
		SetOrbit(BallState.SpinAerial, repelDir, BattleBall.BallShow.position, 0, false, _type);

		if (_type == LoseBallType.BATTLE_START) {
			BattleManager.Instance.PlayEffect("ef_btl_respawn00", null, Vector3.zero, Quaternion.identity, 0f);
			SEPlayer.PlayOneShot("se_016_battle_flyngball2", 1f, 1f);
		}

		// 上昇中
		while (true) {
			if (groundSpinStartFrame < BattleTime.currentBattleFrame) break;

			BattleBall.BallShow.position = GetLoseBallPos();

			BattleBall.BallCore.Rotate(Vector3.one * 10f);
			yield return null;
		}

		// 軌道の初期化
		BattleBall.ChangeBallState(BallState.SpinGround);
		BattleBall.BallShow.SetPositionY(0.16f);
		BattleBall.BallCore.localRotation = Quaternion.identity;
		// Reset clears the orbit so the next SetOrbit passes its guard. It leaves
		// m_TeleportBallOwnerId intact for the pass.
		Reset();

		ParticleEffectManager.EffectData spinEffect = BattleManager.Instance.PlayEffect("ef_btl_LooseBall", null, BattleBall.BallShow.localPosition.ProjectToXzPlane3(), Quaternion.identity, 0f);
		Vector3 spinBasePos = BattleBall.BallCore.position;
		while (true) {
			if (groundSpinCloseFrame < BattleTime.currentBattleFrame) break;

			// エフェクト描画
			BattleBall.BallCore.position = spinBasePos + new Vector3(Mathf.Cos(Time.time * 100), 0.0f, Mathf.Cos(Time.time * 300)) * 0.025f;
			BattleBall.BallCore.Rotate(Vector3.up * 100f);
			yield return null;
		}
		// 消す前にもどしとかないと次のエフェクト描画がおかしくなる
		BattleBall.BallCore.position = spinBasePos;
		spinEffect.Stop();

		BattleBall.BallCore.rotation = Quaternion.identity;
		BattleBall.ChangeBallState(BallState.SpinPass);
		// The stored id is split into team (/10) and slot (%10).
		BattleUnit catchUnit = BattleManager.GetUnit(m_TeleportBallOwnerId / 10, m_TeleportBallOwnerId % 10);

		// ボールが飛んでくる間に音鳴らしとく
		SEPlayer.PlayOneShot("se_015_battle_flyngball1", 1f, 1f);

		// パスするのに必要な情報
		Vector3[] endPtList = new Vector3[2];
		Vector3[] tangentVecList = new Vector3[2];
		endPtList[0] = BattleBall.BallShow.position;
		endPtList[1] = catchUnit.ballGrabTf.position;
		// The Hermite pass leaves the ball's position heading forward and up, and arrives at the
		// catcher's grab point. It comes in sideways, with the sign set by team, and downward.
		tangentVecList[0] = Vector3.forward * 12f + Vector3.up * 6f;
		tangentVecList[1] = ((catchUnit.M_TeamKey == 0) ? -1f : 1f) * Vector3.right * 20f - Vector3.up * 6f;

        // キャッチする選手がキャッチの時の向きを考慮
        // 外野の時投げる向きを逆にする
        if (catchUnit.infield == false)
        {
            tangentVecList[1].x *= -1;
        }

		BattleCurveHermite curveHermite = gameObject.GetComponent<BattleCurveHermite>();
		curveHermite.SetCurveInfo(endPtList, tangentVecList, Battle.CurveType.CUBIC_PRIME, spinPassSec);
		// The catcher turns toward where the ball is coming from, the opposite of the arrival
		// tangent.
		catchUnit.TurnBegin(catchUnit.unitPosition - tangentVecList[1].ProjectToXzPlane3(), 4, BattleTime.currentBattleFrame);

		// スピン完了まち
		while (true) {
			// Ownership changes only after the curve reports it has stopped moving.
			if (curveHermite.moving == false) break;
			yield return null;
		}

		// キャッチしている一時的な表示の変更
		BattleBall.ChangeOwnership(m_TeleportBallOwnerId, false);
		catchUnit.SetIdleState(true);
		BattleBall.ChangeBallState(BallState.SpinCatched);
		m_TeleportBallOwnerId = -1;

		// キャッチSEを鳴らす
		SEPlayer.Play("se_017_battle_catch_path", 1f, 1f, false);

		// 捕球処理
		catchUnit.ForceMoveBegin(15, (catchUnit.unitPosition + tangentVecList[1].ProjectToXzPlane3().normalized * 0.3f), Battle.ForceMoveType.LOSE_BALL_CATCH_BACK);
	}
	private System.Collections.IEnumerator Teleport(int _closeUnitClogsNo)
	{
		// Hides the ball, waits 0.6 s divided by the default game speed, gives it to the unit,
		// then shows it again. The appear effect reads the ball position one frame after the
		// ownership change.
		BattleBall.ChangeBallState(BallState.InTeleporting);
		BattleManager.Instance.PlayEffect("ef_btl_ball_vanish", null, BattleBall.BallShow.position, Quaternion.identity, 0f);
		BattleBall.RendererEnable(false);
		BattleBall.SetTrailEnabled(false);
		yield return new WaitForSeconds(0.6f / BattleManager.DefaultGameSpeed);
		BattleBall.ChangeOwnership(_closeUnitClogsNo, true);
		yield return 0;
		BattleManager.Instance.PlayEffect("ef_btl_ball_appear", null, BattleBall.BallShow.position, Quaternion.identity, 0f);
		BattleBall.RendererEnable(true);
		BattleBall.SetTrailEnabled(true);
		BattleBall.ResetBallThrowFrameInfo();
	}


	/// <summary>
	/// Returns true and resets once the lifetime frame is reached. Zeroing the lifetime means every
	/// later call also resets until SetOrbit stores a new one.
	/// </summary>
	public static bool ResetCheck()
	{
		if (Instance.m_LoseBallCloseFrame <= BattleTime.currentBattleFrame) {
			Reset();
			Instance.m_LoseBallCloseFrame = 0;
			return true;
		}
		return false;
	}


	/// <summary>
	/// Zeroing the lifetime makes the next ResetCheck reset at once.
	/// </summary>
	public static void LoseBallClose()
	{
		Instance.m_LoseBallCloseFrame = 0;
	}


	public static void ForceReset()
	{
		Reset();
	}


	/// <summary>
	/// 内部パラメータをリセットする処理.
	/// </summary>
	private static void Reset()
	{
		Instance.m_LoseBallG = 0f;
		Instance.m_LoseBallState = BallState.Null;
		Instance.m_RepelDirection = Vector3.zero;
		Instance.m_StartPos = Vector3.zero;
		Instance.m_StartFrame = 0;
	}
}
