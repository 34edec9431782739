// Stand-in for the Unity engine's AnimationCurve and Keyframe: Hermite segments between keys, clamped at the ends.
namespace UnityEngine
{
	public struct Keyframe
	{
		internal float m_Time;
		internal float m_Value;
		internal float m_InTangent;
		internal float m_OutTangent;

		public Keyframe( float time, float value, float inTangent, float outTangent )
		{
			m_Time = time;
			m_Value = value;
			m_InTangent = inTangent;
			m_OutTangent = outTangent;
		}
	}

	public sealed class AnimationCurve
	{
		Keyframe[] m_Keys;

		public AnimationCurve( params Keyframe[] keys )
		{
			m_Keys = keys;
		}

		public float Evaluate( float time )
		{
			// A curve with no keys throws here, unlike Unity, whose Evaluate gives 0.
			if( time <= m_Keys[0].m_Time ) return m_Keys[0].m_Value;
			for( int i = 1; i < m_Keys.Length; i++ )
			{
				Keyframe a = m_Keys[i - 1];
				Keyframe b = m_Keys[i];
				if( time > b.m_Time ) continue;
				float dt = b.m_Time - a.m_Time;
				float s = ( time - a.m_Time ) / dt;
				float s2 = s * s;
				float s3 = s2 * s;
				return ( 2 * s3 - 3 * s2 + 1 ) * a.m_Value + ( s3 - 2 * s2 + s ) * dt * a.m_OutTangent
					+ ( -2 * s3 + 3 * s2 ) * b.m_Value + ( s3 - s2 ) * dt * b.m_InTangent;
			}
			return m_Keys[m_Keys.Length - 1].m_Value;
		}
	}
}
