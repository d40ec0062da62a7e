// Stand-in for the AM plugin SDK's BannerSetup component: holds the menu widget the banner is laid out against; SetBanner lays out nothing and only records that it was called.
using UnityEngine;

public class BannerSetup : MonoBehaviour
{
	public UIWidget menuWidget;

	public bool bannerSet { get; private set; }

	public void SetBanner()
	{
		bannerSet = true;
	}
}
