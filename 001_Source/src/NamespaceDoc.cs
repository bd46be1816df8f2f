/*
 * Declares an empty public class with only a parameterless constructor.
 */
namespace dalneVia
{
	public class NamespaceDoc
	{
		public NamespaceDoc()
		{
		}
	}
}
