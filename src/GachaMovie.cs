/*
 * Plays named camera and aim-target animation clips for a gacha movie and forwards two callbacks
 * supplied from outside. StartCamera switches clips at once, while StartCameraFade starts the
 * yieldStartCamera coroutine, which blends the default clip out and the new one in over m_Frame
 * steps shaped by m_CurveCamera. m_IsAnimChange stays set while that blend runs, and StartCamera
 * returns early until it clears. Clip names are the given name plus "camera" or "AimTarget".
 * ItemView and StartEffect do nothing until SetData has stored their callbacks.
 */
using UnityEngine;
using DWLib;
using System;
using System.Collections;
using System.Collections.Generic;


///
/// ガチャ演出ムービー制御用スクリプト
/// 
/// カメラ、ターゲットのアニメーション再生と
/// 外部から受け取った演出の呼び出しを行う
public class GachaMovie : CMNBehaviour
{
	//ムービー演出用アニメーション
	[DisplayName("カメラのアニメーション")]
	[SerializeField] Animation m_AnimCamera = null;

	//ムービー演出用AIMカメラ
	[DisplayName("AIMカメラ")]
	[SerializeField] DWAimCamera m_AimCamera = null;

	//ムービー演出用のターゲットカメラアニメーション
	[SerializeField] [DisplayName("ターゲットカメラのアニメーション")]
	Animation m_AnimTargetCamera = null;

	//カメラのアニメーションカーブ
	[SerializeField] [DisplayName("カメラのアニメーションカーブ")]
	AnimationCurve m_CurveCamera = null;

	//カメラ、ターゲットのアニメーション再生フレーム数
	[SerializeField] [DisplayName("カメラ変更までのフレーム数")]
	float m_Frame = 8;

	//演出エフェクト
	[DisplayName("エフェクト")]
	[SerializeField] Animator m_AnimatorEffect = null;

	//アニメーションが切り替わったかのフラグ
	bool m_AnimChange = false;

	//アニメーション変更中
	bool m_IsAnimChange;

	//外部よりデリゲートで情報を取ってくる
	Action m_FuncCreate;
	Action m_FuncEffect;



	///
	/// ガチャの演出情報をデリゲートで受け取る
	/// 
	/// 引数 _func : アイテム表示時に呼び出すデリゲート
	/// 引数 _funcEffect : エフェクト開始時に呼び出すデリゲート
	public void SetData(Action _func, Action _funcEffect)
    {
		m_FuncCreate = _func;
		m_FuncEffect = _funcEffect; 
    }


	///
	/// ムービー演出用のカメラのアニメーション再生処理
	/// カメラ、ターゲットのアニメーションが設定されていない場合
	/// 処理を行わない
	/// 
	/// 引数 _name : アニメーションの名前
	public void StartCamera( string _name )
	{
		// Ignores instant switches while a fade coroutine is still blending, so layers and weights
		// are not overridden mid-blend.
		if(m_IsAnimChange)
        {
			return;
        }

		//アニメーションが設定されていない場合は処理を行わない
		string name = _name + "camera";
		if (m_AnimCamera != null)
		{
			//カメラアニメーションを再生(強制)クロスフェードはしない
			m_AnimCamera.Play(name, PlayMode.StopAll);

			//aimに設定されているカメラアニメーションと同期させる
			if (m_AimCamera.cameraTransform != null && 
				m_AimCamera.cameraTransform.animation != null)
			{
				m_AimCamera.cameraTransform.animation.Play(name, PlayMode.StopAll);
			}
		}

		//ターゲット設定
		string targetName = _name + "AimTarget";
		if (m_AnimTargetCamera != null)
		{
			//ターゲットアニメーションを再生(強制)クロスフェードはしない
			m_AnimTargetCamera.Play(targetName, PlayMode.StopAll);
		}
	}


	///
	/// ガチャ演出用カメラのアニメーションにフェードしながら再生を行う
	/// 
	/// 引数 _name : アニメーションファイル名
	public void StartCameraFade( string _name )
	{
		//アニメーションが動いているフラグを初期化
		m_AnimChange = false;

		//アニメーション再生中
		m_IsAnimChange = true;

		//カメラファイル名
		string name = _name + "camera";
		// The target clip below starts at once, while the camera blend proceeds frame by frame in
		// the coroutine.
		StartCoroutine(yieldStartCamera(name));

		//ターゲットアニメーションを再生(強制)クロスフェードはしない
		string targetName = _name + "AimTarget";
		if (m_AnimTargetCamera != null)
		{
			//ターゲットアニメーションを再生(強制)クロスフェードはしない
			m_AnimTargetCamera.Play(targetName, PlayMode.StopAll);
		}
	}


	///
	/// アニメーションの再生をコルーチンで行う
	/// レイヤー2から1へ移行するようにしている
	/// 
	///	引数 _name : アニメーションの名前
	public IEnumerator yieldStartCamera( string _name )
	{
		//カメラのアニメーションが設定されていない場合は処理をスキップ
		if(m_AnimCamera == null)
        {
			m_IsAnimChange = false;
			yield break;
        }

		//アニメーションのレイヤーを初期化
		m_AnimCamera[m_AnimCamera.clip.name].layer = 2;
		// The default clip fades out on layer 2 and the new clip fades in on layer 1; if both are
		// the same clip, this line leaves it on layer 1.
		m_AnimCamera[_name].layer					= 1;

		//重みも初期化
		m_AnimCamera[_name].weight					= 0;

		//アニメーション再生
		m_AnimCamera.Play(_name);

		//aimに設定されているカメラアニメーションと同期させる
		if (m_AimCamera.cameraTransform		!= null && 
			m_AimCamera.cameraTransform.animation != null)
		{
			m_AimCamera.cameraTransform.animation.Play(_name);
		}

		int count = m_AnimCamera.GetClipCount();

		//アニメーションファイルが無い場合はスキップ
		if(count > 0 )
        {
			// Normalised blend time, advanced by 1/m_Frame per pass; with m_Frame 8 it goes 0,
			// 0.125, … and reaches 1 on the ninth pass.
			float tm = 0;

			/*
			アニメーションの合成比率が1-0以下になるまでループ
			m_AnimChange が falseの場合は処理を続ける
			再生中かどうかはステートごとにIsPlayingで調べる
			*/
			while (m_AnimChange == false)
			{
				//アニメーションが終了している場合は処理終了
				if (m_AnimCamera.isPlaying == false)
				{
					// When no clip is playing, the blend ends and the loop finishes this pass
					// without yielding.
					m_AnimChange	= true;
					m_IsAnimChange	= false;
				}

				foreach (AnimationState state in m_AnimCamera)
				{
					//アニメーションが動いていない場合は処理をスキップ
					if(!m_AnimCamera.IsPlaying(state.name))
                    {
						continue;
                    }

					//アニメーションレイヤーが２の場合
					if (state.layer == 2)
					{
						// The outgoing weight is the inverse of the curve, so a curve value of
						// 0.25 gives weight 0.75.
						state.weight = 1 - m_CurveCamera.Evaluate(tm);

						if (state.weight <= 0)
						{
							//ループを終了
							m_AnimChange	= true;
							m_IsAnimChange	= false;

							//アニメーション比率を0にしておく
							state.weight	= 0;
						}
					}
					else
					{
						state.weight = m_CurveCamera.Evaluate(tm);
						// Clamped because the curve may return values above 1.
						if (state.weight > 1) state.weight = 1;
					}

					//アニメーションが終了したかを調べる
					if (tm >= 1)
					{
						//終了
						m_AnimChange	= true;
						// Once tm reaches 1, the outgoing layer-2 clip is stopped so that only the
						// new clip remains.
						m_IsAnimChange  = false;

						if (state.layer == 2)
						{
							//レイヤー２は停止しておく
							m_AnimCamera.Stop(state.name);
						}
					}
				}

				//フレーム計算用
				tm += ( 1f / m_Frame );

				//アニメーションが終了した場合はループを終了
				if( m_AnimChange == false )
                {
					// Waits one frame per step, but not after the blend has finished, so the
					// coroutine ends at once.
					yield return null;
                }
			}
		}
		yield break;
	}


	///
	/// アイテム取得時のアニメーションイベントに設定
	/// Drawの演出を呼び出す
	public void ItemView( string _name )
    {
		// Does nothing if SetData has supplied no callback; _name is not used.
		m_FuncCreate?.Invoke();
    }


	///
	/// エフェクト開始関数
	/// 
	///	引数 _name : アニメーションの名前
	public void StartEffect(string _name)
	{
		// Does nothing if SetData supplied no effect callback.
		m_FuncEffect?.Invoke();
	}
}
