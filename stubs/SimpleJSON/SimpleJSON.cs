// Stand-in for the SimpleJSON library: only its namespace, which Cat.cs and Cats.cs import without using anything from it.
namespace SimpleJSON
{
	internal static class NamespacePlaceholder
	{
	}
}
