// Stand-in for the Unity engine's Resources: prefabs come from the builders the host registers (EngineHost.RegisterPrefab).
namespace UnityEngine
{
	public static class Resources
	{
		// The prefab asset of that path: built once, kept out of the scene; Instantiate makes live copies.
		public static Object Load( string path )
		{
			GameObject asset;
			if( !EngineHost.s_Assets.TryGetValue( path, out asset ) )
			{
				asset = EngineHost.Build( path, true );
				EngineHost.s_Assets[path] = asset;
			}
			return asset;
		}
	}
}
