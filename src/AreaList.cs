/*
 * Holds each area's transform and world position for a room, set through serialized fields.
 */
using UnityEngine;

// 部屋ごとにエリアを決める
public class AreaList : DWLib.CMNBehaviour
{
	[DisplayName("エリア番号表示用ラベル"), SerializeField]
	public Transform[] m_AreaTransform;			// 各エリアトランスフォーム

	public Vector3[] m_AreaPos;					// 各エリアのワールド座標位置
}
