/// <summary>
/// Static game options (language, bot opponent, difficulty and table) and their two enums.
/// </summary>
public enum Language
{
	English,
	Russian,
	Spanish,
	French
}

public enum Difficult
{
	Slow,
	Medium,
	Fast
}

public class Settings
{
	public static bool vsBot;
	public static Difficult difficult;
	public static Language language;
	public static int table;
}
