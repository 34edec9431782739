// Stand-in for the Unity engine's script attributes.
using System;

namespace UnityEngine
{
	// EngineHost.SetField sets such fields as Unity's serializer would.
	[AttributeUsage( AttributeTargets.Field )]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage( AttributeTargets.Class )]
	public sealed class ExecuteInEditMode : Attribute
	{
	}

	[AttributeUsage( AttributeTargets.Class )]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu( string menuName )
		{
		}
	}

	// AddComponent adds the required component first when the object lacks it.
	[AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
	public sealed class RequireComponent : Attribute
	{
		internal Type m_Type;

		public RequireComponent( Type type )
		{
			m_Type = type;
		}
	}
}
