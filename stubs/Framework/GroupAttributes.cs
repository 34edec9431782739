// Stand-in for the framework's Inspector attributes that group fields in the editor.
[System.AttributeUsage(System.AttributeTargets.Field)]
public class BeginGroupAttribute : System.Attribute
{
	public string name;

	public BeginGroupAttribute(string name)
	{
		this.name = name;
	}
}

[System.AttributeUsage(System.AttributeTargets.Field)]
public class EndGroupAttribute : System.Attribute
{
}
