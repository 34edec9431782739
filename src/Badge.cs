/*
 * Shows or hides a small label on its GameObject. Callers pass a count, a fixed exclamation mark
 * or any text, and a count of 0 or less, or a false request, hides the whole object.
 */
using UnityEngine;
using ElveVia;

public class Badge : CMNBehaviour
{
	[DisplayName("数字"), SerializeField]
	UILabel m_LabelNumber = null;

	public int Number
	{
		get { return m_Number; }
		set { m_Number = value; }
	}
	int m_Number = 0;

	public void Enable()
	{
		this.gameObject.SetActive(true);
	}

	public void Disable()
	{
		this.gameObject.SetActive(false);
	}

	/// <summary>
	/// Zero or negative hides the badge.
	/// </summary>
	public void SetData(int max, int num, string setText = null)
	{
		if (num <= 0)
		{
			Disable();
		}
		else
		{
			Enable();
			// A non-empty override text replaces the count and skips the max cap entirely.
			if (setText != null && setText != string.Empty) {
				m_LabelNumber.SafeText(setText);
				return;
			}
			// 最大値を超えていたら最大値＋を表示
			string text = num.ToString();
			if (num > max)
			{
				// Example: with max 99, num 150 shows "99+" while num 99 shows "99".
				text = max + "+";
			}
			m_LabelNumber.SafeText(text);
		}
	}
	
	//! 受け取り要求を設定する
	public void SetExclamationMark( bool _request )
	{
		if( _request )
		{
			Enable();
			m_LabelNumber.SafeText("！");
		}
		else
		{
			Disable();
		}
	}
	
	//! テキストを受け取る
	public void SetTextData( bool _request, string _text )
	{
		if( _request )
		{
			Enable();
			m_LabelNumber.SafeText(_text);
		}
		else
		{
			Disable();
		}
	}
}
