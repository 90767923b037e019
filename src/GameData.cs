/// <summary>
/// Holds one static flag, readyVideo, kept on the class.
/// </summary>
public class GameData
{
	public static bool readyVideo;
}
