/*
 * Holds resource paths as compile-time string constants in nested static classes whose nesting
 * follows the folder layout. Each nested class has a DirPath naming its folder, and the leaf
 * classes add one constant per asset: that class's DirPath followed by the asset name. Every
 * GetList call builds a new List<string> from the constants of its own class only. Parent classes
 * do not gather their children's entries, so Audio, Voice, Img, FadeImg and Prefab return empty
 * lists. There is no shared state and no required call order, and ResPath_Paths copies the leaf
 * constants into one combined list.
 */
using System.Collections.Generic;
/// <summary>
/// The members are const, so their values are compiled into the calling code. An edited path takes
/// effect only in code rebuilt against it.
/// </summary>
public static class ResPath
{
    /// <summary>
    /// Resourcesフォルダからの文字列
    /// </summary>
    public const string DirPath = "";
    
    /// <summary>
    /// リソースのルートディレクトリ
    /// System.IO系を使わないと読み込めないので、GetDirectoriesAndFilesなどで使用する。
    /// Resource.Load系では使えない
    /// </summary>
	public const string _resouces = "resouces";

	/// <summary>
	/// ListでAudio情報を返す
	/// </summary>
	/// <returns></returns>
	public static List<string> GetList()
	{
        // A new list is built on each call, so a caller may change the result without affecting
        // what later calls or other callers receive.
        List<string> list = new List<string>();
        // The result has exactly one entry, the root directory constant. Nested classes' paths are
        // not included, so callers wanting asset paths must query the nested classes or
        // ResPath_Paths.
        list.Add(_resouces);
		return list;
	}
	/// <summary>
	/// Groups the audio folders. The actual file paths sit in Bgm, Se and the Voice subclasses.
	/// </summary>
	public static class Audio
    {
        /// <summary>
        /// Commonフォルダからの文字列
        /// </summary>
	    public const string DirPath = "Audio/";

	    /// <summary>
	    /// Listで返す
	    /// </summary>
	    /// <returns></returns>
	    public static List<string> GetList()
	    {
            // Returns an empty list, because Audio declares no file constants itself and its
            // children's lists are not merged here.
            List<string> list = new List<string>();
		    return list;
	    }
	    /// <summary>
	    /// Each constant below is the folder DirPath plus a file name without extension:
	    /// "Audio/Bgm/" plus "BGM1" gives "Audio/Bgm/BGM1". Neither is built from the other, so
	    /// renaming the folder means editing both.
	    /// </summary>
	    public static class Bgm
        {
            /// <summary>
            /// Commonフォルダからの文字列
            /// </summary>
	        public const string DirPath = "Audio/Bgm/";
		    /// <summary>
		    /// Audio/Bgm/BGM1
		    /// </summary>
	        public const string _BGM1 = "Audio/Bgm/BGM1";
		    /// <summary>
		    /// Audio/Bgm/BGM2
		    /// </summary>
	        public const string _BGM2 = "Audio/Bgm/BGM2";
		    /// <summary>
		    /// Audio/Bgm/BGM3
		    /// </summary>
	        public const string _BGM3 = "Audio/Bgm/BGM3";
		    /// <summary>
		    /// Audio/Bgm/BgmLoopScrObj
		    /// </summary>
	        public const string _BgmLoopScrObj = "Audio/Bgm/BgmLoopScrObj";

		    /// <summary>
		    /// ListでAudio情報を返す
		    /// </summary>
		    /// <returns></returns>
		    public static List<string> GetList()
		    {
                // Returns four entries in declaration order. A constant added above appears here
                // only if it is also added to this list and to ResPath_Paths.SetPathList.
                List<string> list = new List<string>();
                list.Add(_BGM1);
                list.Add(_BGM2);
                list.Add(_BGM3);
                list.Add(_BgmLoopScrObj);
			    return list;
		    }
	    }
	    /// <summary>
	    /// Same shape as Bgm: six file constants under "Audio/Se/", all listed by GetList.
	    /// </summary>
	    public static class Se
        {
            /// <summary>
            /// Commonフォルダからの文字列
            /// </summary>
	        public const string DirPath = "Audio/Se/";
		    /// <summary>
		    /// Audio/Se/Movie_1
		    /// </summary>
	        public const string _Movie_1 = "Audio/Se/Movie_1";
		    /// <summary>
		    /// Audio/Se/Movie_2
		    /// </summary>
	        public const string _Movie_2 = "Audio/Se/Movie_2";
		    /// <summary>
		    /// Audio/Se/Movie_3
		    /// </summary>
	        public const string _Movie_3 = "Audio/Se/Movie_3";
		    /// <summary>
		    /// Audio/Se/Movie_4
		    /// </summary>
	        public const string _Movie_4 = "Audio/Se/Movie_4";
		    /// <summary>
		    /// Audio/Se/Movie_5
		    /// </summary>
	        public const string _Movie_5 = "Audio/Se/Movie_5";
		    /// <summary>
		    /// Audio/Se/Movie_End_3
		    /// </summary>
	        public const string _Movie_End_3 = "Audio/Se/Movie_End_3";

		    /// <summary>
		    /// ListでAudio情報を返す
		    /// </summary>
		    /// <returns></returns>
		    public static List<string> GetList()
		    {
                // The order is Movie_1 to Movie_5, then Movie_End_3, giving six entries.
                // SetPathList repeats the same order.
                List<string> list = new List<string>();
                list.Add(_Movie_1);
                list.Add(_Movie_2);
                list.Add(_Movie_3);
                list.Add(_Movie_4);
                list.Add(_Movie_5);
                list.Add(_Movie_End_3);
			    return list;
		    }
	    }
	    /// <summary>
	    /// Contains the voice subfolders An, Ka, Ko and Mo, which each declare the same six file
	    /// names under their own folder.
	    /// </summary>
	    public static class Voice
        {
            /// <summary>
            /// Commonフォルダからの文字列
            /// </summary>
	        public const string DirPath = "Audio/Voice/";

	        /// <summary>
	        /// Listで返す
	        /// </summary>
	        /// <returns></returns>
	        public static List<string> GetList()
	        {
                // Empty, like Audio.GetList; voice paths come only from the four subclasses.
                List<string> list = new List<string>();
			    return list;
	        }
		    /// <summary>
		    /// Holds six file paths under "Audio/Voice/An/". The file names match those in Se and
		    /// the sibling voice classes, so only the folder prefix tells them apart.
		    /// </summary>
		    public static class An
            {
                /// <summary>
                /// Commonフォルダからの文字列
                /// </summary>
		        public const string DirPath = "Audio/Voice/An/";
			    /// <summary>
			    /// Audio/Voice/An/Movie_1
			    /// </summary>
		        public const string _Movie_1 = "Audio/Voice/An/Movie_1";
			    /// <summary>
			    /// Audio/Voice/An/Movie_2
			    /// </summary>
		        public const string _Movie_2 = "Audio/Voice/An/Movie_2";
			    /// <summary>
			    /// Audio/Voice/An/Movie_3
			    /// </summary>
		        public const string _Movie_3 = "Audio/Voice/An/Movie_3";
			    /// <summary>
			    /// Audio/Voice/An/Movie_4
			    /// </summary>
		        public const string _Movie_4 = "Audio/Voice/An/Movie_4";
			    /// <summary>
			    /// Audio/Voice/An/Movie_5
			    /// </summary>
		        public const string _Movie_5 = "Audio/Voice/An/Movie_5";
			    /// <summary>
			    /// Audio/Voice/An/Movie_End_3
			    /// </summary>
		        public const string _Movie_End_3 = "Audio/Voice/An/Movie_End_3";

			    /// <summary>
			    /// ListでAudio情報を返す
			    /// </summary>
			    /// <returns></returns>
			    public static List<string> GetList()
			    {
                    // Six entries, Movie_1 through Movie_5 then Movie_End_3, in the same order as
                    // Se and the sibling voice classes.
                    List<string> list = new List<string>();
                    list.Add(_Movie_1);
                    list.Add(_Movie_2);
                    list.Add(_Movie_3);
                    list.Add(_Movie_4);
                    list.Add(_Movie_5);
                    list.Add(_Movie_End_3);
				    return list;
			    }
		    }
		    /// <summary>
		    /// Same layout as An, with the folder "Audio/Voice/Ka/".
		    /// </summary>
		    public static class Ka
            {
                /// <summary>
                /// Commonフォルダからの文字列
                /// </summary>
		        public const string DirPath = "Audio/Voice/Ka/";
			    /// <summary>
			    /// Audio/Voice/Ka/Movie_1
			    /// </summary>
		        public const string _Movie_1 = "Audio/Voice/Ka/Movie_1";
			    /// <summary>
			    /// Audio/Voice/Ka/Movie_2
			    /// </summary>
		        public const string _Movie_2 = "Audio/Voice/Ka/Movie_2";
			    /// <summary>
			    /// Audio/Voice/Ka/Movie_3
			    /// </summary>
		        public const string _Movie_3 = "Audio/Voice/Ka/Movie_3";
			    /// <summary>
			    /// Audio/Voice/Ka/Movie_4
			    /// </summary>
		        public const string _Movie_4 = "Audio/Voice/Ka/Movie_4";
			    /// <summary>
			    /// Audio/Voice/Ka/Movie_5
			    /// </summary>
		        public const string _Movie_5 = "Audio/Voice/Ka/Movie_5";
			    /// <summary>
			    /// Audio/Voice/Ka/Movie_End_3
			    /// </summary>
		        public const string _Movie_End_3 = "Audio/Voice/Ka/Movie_End_3";

			    /// <summary>
			    /// ListでAudio情報を返す
			    /// </summary>
			    /// <returns></returns>
			    public static List<string> GetList()
			    {
                    // Returns six new entries on each call, ordered as in An.
                    List<string> list = new List<string>();
                    list.Add(_Movie_1);
                    list.Add(_Movie_2);
                    list.Add(_Movie_3);
                    list.Add(_Movie_4);
                    list.Add(_Movie_5);
                    list.Add(_Movie_End_3);
				    return list;
			    }
		    }
		    /// <summary>
		    /// Same layout as An, with the folder "Audio/Voice/Ko/".
		    /// </summary>
		    public static class Ko
            {
                /// <summary>
                /// Commonフォルダからの文字列
                /// </summary>
		        public const string DirPath = "Audio/Voice/Ko/";
			    /// <summary>
			    /// Audio/Voice/Ko/Movie_1
			    /// </summary>
		        public const string _Movie_1 = "Audio/Voice/Ko/Movie_1";
			    /// <summary>
			    /// Audio/Voice/Ko/Movie_2
			    /// </summary>
		        public const string _Movie_2 = "Audio/Voice/Ko/Movie_2";
			    /// <summary>
			    /// Audio/Voice/Ko/Movie_3
			    /// </summary>
		        public const string _Movie_3 = "Audio/Voice/Ko/Movie_3";
			    /// <summary>
			    /// Audio/Voice/Ko/Movie_4
			    /// </summary>
		        public const string _Movie_4 = "Audio/Voice/Ko/Movie_4";
			    /// <summary>
			    /// Audio/Voice/Ko/Movie_5
			    /// </summary>
		        public const string _Movie_5 = "Audio/Voice/Ko/Movie_5";
			    /// <summary>
			    /// Audio/Voice/Ko/Movie_End_3
			    /// </summary>
		        public const string _Movie_End_3 = "Audio/Voice/Ko/Movie_End_3";

			    /// <summary>
			    /// ListでAudio情報を返す
			    /// </summary>
			    /// <returns></returns>
			    public static List<string> GetList()
			    {
                    // Returns six new entries on each call, ordered as in An.
                    List<string> list = new List<string>();
                    list.Add(_Movie_1);
                    list.Add(_Movie_2);
                    list.Add(_Movie_3);
                    list.Add(_Movie_4);
                    list.Add(_Movie_5);
                    list.Add(_Movie_End_3);
				    return list;
			    }
		    }
		    /// <summary>
		    /// Same layout as An, with the folder "Audio/Voice/Mo/".
		    /// </summary>
		    public static class Mo
            {
                /// <summary>
                /// Commonフォルダからの文字列
                /// </summary>
		        public const string DirPath = "Audio/Voice/Mo/";
			    /// <summary>
			    /// Audio/Voice/Mo/Movie_1
			    /// </summary>
		        public const string _Movie_1 = "Audio/Voice/Mo/Movie_1";
			    /// <summary>
			    /// Audio/Voice/Mo/Movie_2
			    /// </summary>
		        public const string _Movie_2 = "Audio/Voice/Mo/Movie_2";
			    /// <summary>
			    /// Audio/Voice/Mo/Movie_3
			    /// </summary>
		        public const string _Movie_3 = "Audio/Voice/Mo/Movie_3";
			    /// <summary>
			    /// Audio/Voice/Mo/Movie_4
			    /// </summary>
		        public const string _Movie_4 = "Audio/Voice/Mo/Movie_4";
			    /// <summary>
			    /// Audio/Voice/Mo/Movie_5
			    /// </summary>
		        public const string _Movie_5 = "Audio/Voice/Mo/Movie_5";
			    /// <summary>
			    /// Audio/Voice/Mo/Movie_End_3
			    /// </summary>
		        public const string _Movie_End_3 = "Audio/Voice/Mo/Movie_End_3";

			    /// <summary>
			    /// ListでAudio情報を返す
			    /// </summary>
			    /// <returns></returns>
			    public static List<string> GetList()
			    {
                    // These are the last voice entries. SetPathList places them just before the
                    // root directory constant.
                    List<string> list = new List<string>();
                    list.Add(_Movie_1);
                    list.Add(_Movie_2);
                    list.Add(_Movie_3);
                    list.Add(_Movie_4);
                    list.Add(_Movie_5);
                    list.Add(_Movie_End_3);
				    return list;
			    }
		    }
	    }
	}
	/// <summary>
	/// Image folders. No image file constants are declared, so Img and FadeImg supply only folder
	/// paths.
	/// </summary>
	public static class Img
    {
        /// <summary>
        /// Commonフォルダからの文字列
        /// </summary>
	    public const string DirPath = "Img/";

	    /// <summary>
	    /// Listで返す
	    /// </summary>
	    /// <returns></returns>
	    public static List<string> GetList()
	    {
            // Empty list, because Img has no file constants of its own.
            List<string> list = new List<string>();
		    return list;
	    }
	    /// <summary>
	    /// Its DirPath has the same value as FadeImgPath.DirPath, but the two are declared
	    /// separately, so a change to one does not carry over to the other.
	    /// </summary>
	    public static class FadeImg
        {
            /// <summary>
            /// Commonフォルダからの文字列
            /// </summary>
	        public const string DirPath = "Img/FadeImg/";

	        /// <summary>
	        /// Listで返す
	        /// </summary>
	        /// <returns></returns>
	        public static List<string> GetList()
	        {
                // Always empty, since FadeImg declares no file constants.
                List<string> list = new List<string>();
			    return list;
	        }
	    }
	}
	/// <summary>
	/// Its DirPath has the same value as PrefabPath.DirPath but is a separate constant.
	/// </summary>
	public static class Prefab
    {
        /// <summary>
        /// Commonフォルダからの文字列
        /// </summary>
	    public const string DirPath = "Prefab/";

	    /// <summary>
	    /// Listで返す
	    /// </summary>
	    /// <returns></returns>
	    public static List<string> GetList()
	    {
            // Always empty, since Prefab declares no file constants.
            List<string> list = new List<string>();
		    return list;
	    }
	}
}
