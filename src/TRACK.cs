/// <summary>
/// Lists PRACTICE, SUPERLUMINAL, MAELSTROM and NONE; Tunnel picks obstacle sets from it.
/// </summary>
public enum TRACK{
		PRACTICE,
		SUPERLUMINAL,
		MAELSTROM,
		NONE
}
