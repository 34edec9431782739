// Stand-in for the framework's Inspector attribute that puts the given component first in the editor.
public class ComponentOrderAttribute : System.Attribute
{
	public ComponentOrderAttribute( System.Type type )
	{
	}
}
