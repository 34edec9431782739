/*
 * Extends the timeline event with a shared relative prefab folder and a method that loads a battle
 * effect prefab by name, then parents it under the event's parent object on that object's layer.
 */
using UnityEngine;

/// <summary>
/// タイムライン拡張クラス.
/// </summary>
public class AppTimeLineEvent : TimeLineEvent {
	/// <summary>
	/// Static, so setting prefabPath on any instance changes it for every instance.
	/// </summary>
	private static string g_PrefabPath = "Prefabs/Common/";

	/// <summary>
	/// ヒエラルキー上にアタッチするプレハブの場所.
	/// 相対指定で!!
	/// </summary>
	public override string prefabPath { get { return g_PrefabPath; } set { g_PrefabPath = value; } }

	//!< オブジェクトリスト.
	public GameObject[] m_DataObjs = null;
	public string[]	m_DataNemes = null;

	/// <summary>
	/// バトルエフェクトのプレハブを再生させる.
	/// </summary>
	/// <param name="name">プレハブの名前.</param>
	public void PlayBattleEffectName( string name ) {
		// A name such as "Hit01" loads "Prefabs/Battle/Effect/Hit01".
		GameObject effectObj = CMNResources.Load( "Prefabs/Battle/Effect/"+name, null ) as GameObject;
		effectObj.transform.parent = parentObj.transform;
		effectObj.SetLayer( parentObj.layer );
	}
}
