// Stand-in for the framework's Inspector attributes that group fields in the editor.
public class BeginGroupAttribute : System.Attribute
{
	public BeginGroupAttribute(string name)
	{
	}
}

public class EndGroupAttribute : System.Attribute
{
}
