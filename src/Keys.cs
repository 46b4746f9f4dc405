/// <summary>
/// Enumerates nine keys, from volume through best2, in declaration order.
/// </summary>
public enum Keys{
	volume,
	colore,
	input,
	passi,
	morti,
	best,
	bar,
	no_ads,
	best2
}
