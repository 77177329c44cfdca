/// <summary>
/// Kinds of object; each layout object line starts with one of these names.
/// </summary>
public enum entityType{
	Entity,
	Interactive,
	Case,
	Cubot
}
