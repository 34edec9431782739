// Stand-in for the framework's Inspector attribute that names a field in the editor.
public class DisplayNameAttribute : System.Attribute
{
	public DisplayNameAttribute( string name )
	{
	}
}
