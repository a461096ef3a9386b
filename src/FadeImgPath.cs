using System.Collections.Generic;
/// <summary>
/// Same folder as ResPath.Img.FadeImg; it lists no assets, so GetList always returns an empty list.
/// </summary>
public static class FadeImgPath
{
    /// <summary>
    /// Commonフォルダからの文字列
    /// </summary>
	public const string DirPath = "Img/FadeImg/";

	/// <summary>
	/// ListでAudio情報を返す
	/// </summary>
	/// <returns></returns>
	public static List<string> GetList()
	{
		List<string> list = new List<string>();
		return list;
	}
}
