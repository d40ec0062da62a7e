// Stand-in for the Unity namespaces UnityEngine.Events and UnityEngine.EventSystems: src imports them but uses nothing from them.
namespace UnityEngine.Events
{
	// Placeholder so the namespace exists.
	internal static class NamespacePlaceholder
	{
	}
}

namespace UnityEngine.EventSystems
{
	// Placeholder so the namespace exists.
	internal static class NamespacePlaceholder
	{
	}
}
