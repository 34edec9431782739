using UnityEngine;

/// <summary>
/// The user info bar: the player's currencies.
/// </summary>
public class UserInfoWidget : MonoBehaviour
{
	public int GameMoney { get; set; }
	public int RealMoney { get; set; }
	public int ExchangeMoney { get; set; }

	void Awake()
	{
		WidgetEngine.AddWidget( this );
	}

	void OnDestroy()
	{
		WidgetEngine.RemoveWidget( this );
	}
}
