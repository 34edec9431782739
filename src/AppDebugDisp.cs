/*
 * Draws an IMGUI debug overlay every frame, scaled to the UIRoot's virtual resolution, with FPS,
 * memory, user and app info, and a mode button that cycles Normal, Detail and Custom. The current
 * mode lives in m_DisplayMode. ChangeMode updates it and notifies m_ChangeModeFunction, while
 * ResetMode and Disable set it back to Normal without notifying anyone. Detail mode adds the
 * console log and a maintenance menu, and Custom mode hands drawing to m_EventDrawCustom
 * subscribers. The tutorial-clear button sends a request, and its success handler sets
 * m_TutorialClearSend, which replaces that button with a quit button on later frames.
 */
using UnityEngine;
using Cosmicball;

/// <summary>
/// アプリケーションで使用するデバッグ表示です
/// ※サーバーと関係無いもの
/// </summary>
public class AppDebugDisp : CMNDebugDisp
{
	/// <summary>
	/// The header button steps through these in declaration order. Normal starts at 1, so Detail is
	/// 2 and Custom is 3.
	/// </summary>
	public enum EDisplayMode
	{
		Normal = 1,		//通常
		Detail,			//詳細1画面
		Custom,			//詳細2画面
	}

	public System.Action<EDisplayMode> m_ChangeModeFunction;

	private EDisplayMode m_DisplayMode = EDisplayMode.Normal;

	//カスタム描画処理
	public event System.Action m_EventDrawCustom;

	private void OnGUI()
	{
		//本アプリ
		UIRoot root = DWLib.SceneBase.Instance.m_UIRoot;
		// This is the inverse of pixelSizeAdjustment, so layout coordinates are in UIRoot units;
		// for example, an adjustment of 2 gives a scale of 0.5.
		float root_scale = 1f / root.pixelSizeAdjustment;
		Vector3 root_mat = new Vector3(root_scale, root_scale, root_scale);//スケール
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, root_mat);

		GUIStyle buttonStyle = GUI.skin.button;
		// GUI.skin.button is the shared skin style, not a copy, so this size applies to every
		// button until it is set back to 28 at the end of the method.
		buttonStyle.fontSize = 40;


		//デバッグ用コンソール表示
		if(!DrawConsoleWindow())
		{
			// The height is Screen.height times the adjustment so that, after the matrix scale, it
			// spans the screen: 1080 × 2 = 2160 units, drawn at 0.5, gives 1080 pixels.
			GUILayout.BeginArea(new Rect(0f, 0f, root.minimumWidth /*640*/, Screen.height * root.pixelSizeAdjustment));

			//ヘッダ
			GUILayout.BeginHorizontal(GUILayout.Width(1130));
			{
				GUIStyle boxStyle = GUI.skin.box;
				boxStyle.fontSize = 40;

				//fps
				DrawFPS(boxStyle);

				//memory
				DrawMemory(boxStyle);

				//モード切替
				switch (m_DisplayMode)
				{
					// The button shows the current mode, and a click moves to the next one,
					// wrapping from Custom back to Normal.
					case EDisplayMode.Normal:
						if (GUILayout.Button("Normal", buttonStyle, GUILayout.Height(60)))
						{
							ChangeMode(AppDebugDisp.EDisplayMode.Detail);
						}
						break;

					case EDisplayMode.Detail:
						if (GUILayout.Button("Detail", buttonStyle, GUILayout.Height(60)))
						{
							ChangeMode(AppDebugDisp.EDisplayMode.Custom);
						}
						break;

					case EDisplayMode.Custom:
						if (GUILayout.Button("Custom", buttonStyle, GUILayout.Height(60)))
						{
							ChangeMode(AppDebugDisp.EDisplayMode.Normal);
						}
						break;
				}
			}
			GUILayout.EndHorizontal();	//ヘッダ

			//プロフィール情報
			DrawProfile(buttonStyle);

			//ボタン表示
			GUILayout.BeginHorizontal(GUILayout.Width(1130));
			{
				//ユーザー情報
				DrawUserInfo(buttonStyle);

				//アプリ情報
				DrawAppInfo(buttonStyle);
			}
			GUILayout.EndHorizontal();

			//モード別
			if (m_DisplayMode != EDisplayMode.Normal)
			{
				//通常
				if (m_DisplayMode == EDisplayMode.Detail)
				{
					GUILayout.BeginHorizontal(GUILayout.Width(1130));
					{
						//コンソールログ
						GUILayout.BeginVertical();
						{
							DrawConsoleLog(buttonStyle);
						}
						GUILayout.EndVertical();//コンソールログ

						GUILayout.BeginVertical();
						{
							//共通メニュー
							DrawApplication(buttonStyle);
						}
						GUILayout.EndVertical();
					}
					GUILayout.EndHorizontal();
				}
				//カスタム
				else
				{
					// With no subscribers, Custom mode shows only the header and the info rows.
					if ((null != m_EventDrawCustom))
					{
						m_EventDrawCustom();
					}
				}

				// なぜかGUI.skin.toggleのFontSizeを変えると他も変わってしまう・・・ので他学習まで戻す
				GUIStyle boxStyle = GUI.skin.box;
				boxStyle.fontSize = 28;
			}

			GUILayout.EndArea();
		}
		
		// なぜかGUI.skin.toggleのFontSizeを変えると他も変わってしまう・・・ので他学習まで戻す
		buttonStyle.fontSize = 28;

		// This restores an unscaled matrix so that OnGUI drawing done after this method is not
		// shrunk by the root scale.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, Vector3.one);
	}

	//キー切替
	void ChangeMode(EDisplayMode mode)
	{
		m_DisplayMode = mode;
		if (null != m_ChangeModeFunction)
		{
			m_ChangeModeFunction(m_DisplayMode);
		}
	}

	//モード戻す
	public void ResetMode()
	{
		// Unlike ChangeMode, this does not invoke m_ChangeModeFunction.
		m_DisplayMode = EDisplayMode.Normal;
	}

	//表示状態がリセットされる
	public override void Disable()
	{
		ResetMode();
		gameObject.SetActive(false);
	}

	//ユーザー情報表示
	virtual protected void DrawUserInfo(GUIStyle style)
	{
		// The style is copied so the left alignment does not leak into the shared button style
		// that was passed in.
		GUIStyle styleCopy = new GUIStyle(style);
		styleCopy.alignment = TextAnchor.MiddleLeft;
		
		// A zero ID, which is RuntimeData's initial value, is shown as "---".
		string UserId = (RuntimeData.UserId == 0) ? "---" : RuntimeData.UserId.ToString();

		GUILayout.Label(string.Format("UserID:{0}", UserId), styleCopy);
	}

	//アプリ情報
	virtual protected void DrawAppInfo(GUIStyle style)
	{
	}

	//アプリ共通メニュー
	protected void DrawApplication(GUIStyle style)
	{
		if (GUILayout.Button("Clear ConsoleLog", style))
		{
			ClearConsoleLog();
		}
		if (GUILayout.Button("Clear Cache", style))
		{
			ClearCache();
		}
		if (GUILayout.Button("Clear SaveData", style))
		{
			ClearSaveData();
		}
		if (GUILayout.Button("Quit Application", style))
		{
			QuitApplication();
		}
		// This stays false until a successful response arrives, so a failed request leaves
		// TutorialClear available for another try.
		if (false == m_TutorialClearSend)
		{
			if (GUILayout.Button("TutorialClear", style))
			{
				TutorialClear();
			}
		}
		else
		{
			if (GUILayout.Button("Tutorial状況をサーバーに送りました。\nアプリ終了します。", style))
			{
				// 終了
				QuitApplication();
			}
		}
	}

	//ポップアップカウンタ
	protected void DrawPopupCount()
	{
		string PopupCount = "PopupCount=" + WindowBase.GetPopupCountNum().ToString();
		GUILayout.Label(PopupCount);
	}

	private bool m_TutorialClearSend = false; // チュートリアルクリアー処理を途中で送ってしまったたメッセージを出すために必要
	//チュートリアルクリア
	private void TutorialClear()
	{
		// The END step of the tutorial process is sent as the progress level.
		int nTutorialLevel = (int)SceneTutorialBattle.TutorialProcessStep.END;

		RequestData_TutorialSetProgress data = new RequestData_TutorialSetProgress(nTutorialLevel);
		//送信
		HttpRequestManager.Request(HttpRequestDefine.TUTORIAL_SET_PROGRESS, data, ResponseTutorialSetProgress);
	}

	//---------------------------
	//応答処理
	//チュートリアル状況をサーバーに送る通知処理
	private void ResponseTutorialSetProgress(HttpMsgPackRequest response)
	{
		// On failure the flag is left unchanged, so nothing on screen changes.
		if (!response.isSuccess)
		{
			return;
		}

		m_TutorialClearSend = true;
	}
}
