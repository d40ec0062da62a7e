public enum DressState
{
	Cats,
	Cloaks,
	Hats
}
