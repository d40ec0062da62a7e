// Stand-in for the AM plugin SDK's AMSDKAnalytics namespace: src only imports it, so it holds just a placeholder type to make the namespace exist.
namespace AMSDKAnalytics
{
	public static class Placeholder
	{
	}
}
