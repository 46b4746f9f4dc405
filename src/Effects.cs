/// <summary>
/// Two-value enum listing the effects click and death, in that order.
/// </summary>
public enum Effects{
	click, death
}
