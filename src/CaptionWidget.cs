using UnityEngine;
using Cosmicball;

/// <summary>
/// The caption bar: club name, stamina and level, and the back button.
/// </summary>
public class CaptionWidget : MonoBehaviour
{
	public string ClubName { get; set; }
	public StaminaData Stamina { get; set; }
	public LevelData Level { get; set; }
	public System.Action FuncButtonBack { get; set; }

	void Awake()
	{
		WidgetEngine.AddWidget( this );
	}

	void OnDestroy()
	{
		WidgetEngine.RemoveWidget( this );
	}
}
