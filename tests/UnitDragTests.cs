/*
 * Drives UnitDrag through a test engine host: the constructor builds a 1136x640 UI root with a
 * caption widget, puts the dragged object under it with a wide collider, gives it a map child
 * holding a background texture, and sets private fields by name. The tests check that Init turns
 * the object upright, moves it to the origin and applies the default scale, that drag and pinch
 * act only between Init and Reset, and that the caption's back button performs the reset.
 */
using UnityEngine;
using Xunit;

public class UnitDragTests
{
	GameObject m_Obj;
	GameObject m_Map;
	UnitDrag m_Drag;

	// Screen and UI 1136x640; the map object at (30,-40) with a 1600x500 collider, a map child, a 1024x768 background; scale 0.7..2.0, default 1.2.
	public UnitDragTests()
	{
		// Each xUnit test gets a new instance, so the host is reset here to start every test
		// without objects from earlier ones.
		EngineHost.Reset();
		Screen.width = 1136;
		Screen.height = 640;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		GameObject rootObj = new GameObject( "UI Root" );
		UIRoot root = rootObj.AddComponent<UIRoot>();
		root.minimumWidth = 1136;
		root.activeHeight = 640;
		new GameObject( "Scene" ).AddComponent<DWLib.SceneBase>().m_UIRoot = root;
		new GameObject( "Caption" ).AddComponent<CaptionWidget>();
		m_Obj = new GameObject( "UnitDrag" );
		m_Obj.transform.parent = rootObj.transform;
		m_Obj.transform.localPosition = new Vector3( 30f, -40f, 0f );
		m_Obj.AddComponent<BoxCollider>().size = new Vector3( 1600f, 500f, 0f );
		m_Drag = m_Obj.AddComponent<UnitDrag>();
		m_Map = new GameObject( "Map" );
		m_Map.transform.parent = m_Obj.transform;
		UITexture texture = new GameObject( "BG" ).AddComponent<UITexture>();
		texture.transform.parent = m_Map.transform;
		texture.width = 1024;
		texture.height = 768;
		// The fields are set by their private names, so renaming them in UnitDrag breaks these
		// tests.
		EngineHost.SetField( m_Drag, "m_ObjCtrlMap", m_Map );
		EngineHost.SetField( m_Drag, "m_BGTexture", texture );
		EngineHost.SetField( m_Drag, "m_DefaultScale", 1.2f );
	}

	/// <summary>
	/// Places two touches distance apart and runs one frame; scale follows the ratio to the pinch's
	/// first distance, so 200 then 300 multiplies the scale by 1.5, from 1.2 to 1.8.
	/// </summary>
	float Pinch( float distance )
	{
		Input.SetTouches( new Vector2( 100f, 100f ), new Vector2( 100f + distance, 100f ) );
		EngineHost.RunFrame( 0.1f );
		return m_Map.transform.localScale.x;
	}

	[Fact]
	public void InitTurnsUprightZeroesSetsDefaultScaleAndHandsResetToBackButton()
	{
		Screen.orientation = ScreenOrientation.LandscapeRight;
		m_Drag.Init();
		// Under LandscapeRight, Init rotates the object to 270 degrees.
		Assert.Equal( 270f, m_Obj.transform.eulerAngles.z, 3 );
		Assert.Equal( Vector3.zero, m_Obj.transform.localPosition );
		Assert.Equal( 1.2f, m_Map.transform.localScale.x, 3 );
		WidgetEngine.GetWidget<CaptionWidget>().FuncButtonBack();
		Assert.Equal( 0f, m_Obj.transform.eulerAngles.z, 3 );
	}

	[Fact]
	public void DragMovesWithinScreenOnlyBetweenInitAndReset()
	{
		m_Drag.OnDrag( new Vector2( 100f, 0f ) );
		Assert.Equal( new Vector3( 30f, -40f, 0f ), m_Obj.transform.localPosition );
		m_Drag.Init();
		m_Drag.OnDrag( new Vector2( 100f, 60f ) );
		// y is centred: the collider is lower than the screen
		Assert.Equal( new Vector3( 100f, 0f, 0f ), m_Obj.transform.localPosition );
		// 300 would put x at 400, but the 1600-wide collider's left edge lies at x - 800 and must
		// not pass the screen's -568, so x stops at 232.
		m_Drag.OnDrag( new Vector2( 300f, 0f ) );
		// the left edge stops at the screen's: -568 + 800
		Assert.Equal( new Vector3( 232f, 0f, 0f ), m_Obj.transform.localPosition );
		m_Drag.Reset();
		Vector3 pos = m_Obj.transform.localPosition;
		m_Drag.OnDrag( new Vector2( 100f, 0f ) );
		Assert.Equal( pos, m_Obj.transform.localPosition );
	}

	[Fact]
	public void PinchScalesFromItsStartWithinLimitsAndScreenFit()
	{
		EngineHost.SetField( m_Drag, "m_FitMinimumScaleEnable", true );
		m_Drag.Init();
		Assert.Equal( 1.2f, Pinch( 200f ), 3 );
		Assert.Equal( 1.8f, Pinch( 300f ), 3 );
		// not below the screen-filling 1136 / 1024
		Assert.Equal( 1.109375f, Pinch( 100f ), 3 );
		// One touch ends the pinch, so the next two-touch frame sets a new start: 200 to 300 then
		// scales the current 1.109375 by 1.5.
		Input.SetTouches( new Vector2( 100f, 100f ) );
		EngineHost.RunFrame( 0.1f );
		Pinch( 200f );
		Assert.Equal( 1.109375f * 1.5f, Pinch( 300f ), 3 );
		// 600 against the start of 200 would triple the scale; it stops at the 2.0 maximum.
		Assert.Equal( 2f, Pinch( 600f ), 3 );
	}

	[Fact]
	public void ResetRestoresOnceAndStopsInput()
	{
		m_Drag.Init();
		m_Drag.OnDrag( new Vector2( 200f, 0f ) );
		Pinch( 200f );
		Pinch( 300f );
		m_Drag.Reset();
		Assert.Equal( 0f, m_Obj.transform.eulerAngles.z, 3 );
		// back at (30,-40), y centred again
		Assert.Equal( new Vector3( 30f, 0f, 0f ), m_Obj.transform.localPosition );
		Assert.Equal( 1.2f, m_Map.transform.localScale.x, 3 );
		// The second Reset must not restore the scale, and input stays off, so a later pinch
		// leaves 1.5.
		m_Map.transform.localScale = new Vector3( 1.5f, 1.5f, 1f );
		m_Drag.Reset();
		Assert.Equal( 1.5f, m_Map.transform.localScale.x, 3 );
		Pinch( 200f );
		Assert.Equal( 1.5f, Pinch( 400f ), 3 );
	}
}
