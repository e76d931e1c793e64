/// <summary>
/// Selected per type through the Export attribute. NPC and Player use Sealed.
/// </summary>
public enum Export
{
	Auto = 0,
	Static = 1,
	Sealed = 2
}
