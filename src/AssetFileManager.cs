/// <summary>
/// Where downloaded files are kept. SuperAtlas reads and saves its pictures under atlas/ there.
/// </summary>
public class AssetFileManager
{
    public static string downloadPath = "download";
}
