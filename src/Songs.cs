/// <summary>
/// Enumerates four songs in order: menu, superluminal, practice and maelstrom.
/// </summary>
public enum Songs{
	menu,
	superluminal,
	practice,
	maelstrom
}
