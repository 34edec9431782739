// The map drag: builds the map object under the UI root (collider, map child, background texture), inits, drags, pinches, turns the screen, resets.
using System;
using UnityEngine;

public static class MapDragCase
{
	public static int Run( string[] args )
	{
		EngineHost.Reset();
		// A 1136 x 640 landscape screen, with a UI root sized to match.
		Screen.width = 1136;
		Screen.height = 640;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		GameObject rootObj = new GameObject( "UI Root" );
		UIRoot root = rootObj.AddComponent<UIRoot>();
		root.minimumWidth = 1136;
		root.activeHeight = 640;
		// The scene object holds the UI root.
		new GameObject( "Scene" ).AddComponent<DWLib.SceneBase>().m_UIRoot = root;
		// The case checks this widget's FuncButtonBack after Init and later calls it as the back
		// button.
		CaptionWidget caption = new GameObject( "CaptionWidget" ).AddComponent<CaptionWidget>();

		// The prefab: the drag object with its collider, the map child that pinch scales, the background texture in it.
		GameObject obj = new GameObject( "UnitDrag" );
		obj.transform.parent = rootObj.transform;
		obj.transform.localPosition = new Vector3( 0f, -40f, 0f );
		// The collider is larger than the screen: 1600 x 900 against 1136 x 640, on a drag object
		// placed 40 below the root.
		obj.AddComponent<BoxCollider>().size = new Vector3( 1600f, 900f, 0f );
		UnitDrag drag = obj.AddComponent<UnitDrag>();
		GameObject map = new GameObject( "Map" );
		map.transform.parent = obj.transform;
		GameObject bg = new GameObject( "BG" );
		bg.transform.parent = map.transform;
		UITexture texture = bg.AddComponent<UITexture>();
		texture.width = 1024;
		texture.height = 768;
		// The drag object's fields are written after AddComponent, with a default scale of 1.2 and
		// screen fitting on.
		EngineHost.SetField( drag, "m_ObjCtrlMap", map );
		EngineHost.SetField( drag, "m_BGTexture", texture );
		EngineHost.SetField( drag, "m_DefaultScale", 1.2f );
		EngineHost.SetField( drag, "m_FitMinimumScaleEnable", true );
		Console.WriteLine( "screen 1136x640, UI 1136x640, collider 1600x900, texture 1024x768, scale 0.7..2.0 (default 1.2, screen fit on)" );
		EngineHost.RunFrame( 0.1f );
		Print( "start", obj, map );

		// The UI camera sends OnDrag to the object under the finger.
		Drag( obj, map, new Vector2( 100f, 0f ), "drag (100,0) before Init" );
		// Init comes after a first drag, so the output also shows what a drag does before Init.
		drag.Init();
		Print( "Init", obj, map );
		Console.WriteLine( "  back button set: " + ( caption.FuncButtonBack != null ) );
		Drag( obj, map, new Vector2( 100f, 30f ), "drag (100,30)" );
		Drag( obj, map, new Vector2( 300f, 0f ), "drag (300,0)" );
		Drag( obj, map, new Vector2( 0f, -500f ), "drag (0,-500)" );

		// Each Pinch puts two touches on y 320, at x 500 and at 500 plus the distance, and runs
		// one frame. Between the two pinches, one touch is left alone for a frame.
		Pinch( obj, map, 200f, "pinch begins, fingers 200 apart" );
		Pinch( obj, map, 300f, "fingers 300 apart" );
		Pinch( obj, map, 100f, "fingers 100 apart" );
		Input.SetTouches( new Vector2( 500f, 320f ) );
		EngineHost.RunFrame( 0.1f );
		Print( "one finger lifted", obj, map );
		Pinch( obj, map, 200f, "pinch begins again, fingers 200 apart" );
		Pinch( obj, map, 300f, "fingers 300 apart" );
		Pinch( obj, map, 400f, "fingers 400 apart" );
		// No touches from here on.
		Input.SetTouches();

		Screen.orientation = ScreenOrientation.LandscapeRight;
		EngineHost.RunFrame( 0.1f );
		Print( "screen turned to LandscapeRight", obj, map );

		caption.FuncButtonBack();
		Print( "back button (Reset)", obj, map );
		// The map scale is changed by hand between the two back-button calls.
		map.transform.localScale = new Vector3( 1.5f, 1.5f, 1f );
		caption.FuncButtonBack();
		Print( "map scaled to 1.5 by hand, back button again", obj, map );
		Drag( obj, map, new Vector2( 100f, 0f ), "drag (100,0) after Reset" );
		return 0;
	}

	static void Drag( GameObject obj, GameObject map, Vector2 delta, string step )
	{
		obj.SendMessage( "OnDrag", delta );
		Print( step, obj, map );
	}

	static void Pinch( GameObject obj, GameObject map, float distance, string step )
	{
		Input.SetTouches( new Vector2( 500f, 320f ), new Vector2( 500f + distance, 320f ) );
		EngineHost.RunFrame( 0.1f );
		Print( step, obj, map );
	}

	static void Print( string step, GameObject obj, GameObject map )
	{
		Vector3 pos = obj.transform.localPosition;
		// Prints local x and y, the rotation about z, and the map's x and y scale.
		Console.WriteLine( step + ": position (" + F( pos.x ) + ", " + F( pos.y ) + "), rotation " + F( obj.transform.eulerAngles.z )
			+ ", map scale " + F( map.transform.localScale.x ) + " x " + F( map.transform.localScale.y ) );
	}

	static string F( float value )
	{
		// Three decimals with '.' as the separator in any culture, so 1.23456 prints as 1.235 and
		// 0.70000005 as 0.7.
		return Math.Round( value, 3 ).ToString( System.Globalization.CultureInfo.InvariantCulture );
	}
}
