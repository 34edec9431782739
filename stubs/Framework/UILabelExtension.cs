// Stand-in for the framework's label extension methods.
public static class UILabelExtension
{
	/// <summary>Sets the text of a label that may be missing.</summary>
	public static void SafeText(this CMNUILabel label, string text)
	{
		if (label != null) label.text = text;
	}
}
