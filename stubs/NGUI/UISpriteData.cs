// Stand-in for NGUI's UISpriteData: an atlas entry; only used as a field type.
public class UISpriteData
{
}
