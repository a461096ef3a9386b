using System.Collections.Generic;
/// <summary>
/// Same folder as ResPath.Prefab; it lists no assets, so GetList always returns an empty list.
/// </summary>
public static class PrefabPath
{
    /// <summary>
    /// Commonフォルダからの文字列
    /// </summary>
	public const string DirPath = "Prefab/";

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
