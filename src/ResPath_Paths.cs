/*
 * Lazily builds and caches one shared list of all the ResPath audio file paths plus the root
 * directory constant, 35 entries in all. The first read of Paths fills the cache through
 * SetPathList. Later reads return that same list instance, so changes made by any caller are seen
 * by all.
 */
using System.Collections.Generic;

public static class ResPath_Paths	
{
	/// <summary>
	/// Null means the list is not built yet. Assigning null through Paths makes the next read
	/// rebuild the default list.
	/// </summary>
	static List<string> _paths = null;
	public static List<string> Paths
	{
		get
		{
			if(_paths == null) SetPathList();
			if(_paths == null) _paths = new List<string>();
			return _paths;
		}
		set
		{
			_paths = value;
		}
	}
	public static void SetPathList()
	{
		// Assigns through the setter, replacing any list set earlier. The order is Bgm (4), Se
		// (6), then An, Ka, Ko and Mo (6 each), then _resouces.
		Paths = new List<string>
		{
			ResPath.Audio.Bgm._BGM1,
			ResPath.Audio.Bgm._BGM2,
			ResPath.Audio.Bgm._BGM3,
			ResPath.Audio.Bgm._BgmLoopScrObj,
			ResPath.Audio.Se._Movie_1,
			ResPath.Audio.Se._Movie_2,
			ResPath.Audio.Se._Movie_3,
			ResPath.Audio.Se._Movie_4,
			ResPath.Audio.Se._Movie_5,
			ResPath.Audio.Se._Movie_End_3,
			ResPath.Audio.Voice.An._Movie_1,
			ResPath.Audio.Voice.An._Movie_2,
			ResPath.Audio.Voice.An._Movie_3,
			ResPath.Audio.Voice.An._Movie_4,
			ResPath.Audio.Voice.An._Movie_5,
			ResPath.Audio.Voice.An._Movie_End_3,
			ResPath.Audio.Voice.Ka._Movie_1,
			ResPath.Audio.Voice.Ka._Movie_2,
			ResPath.Audio.Voice.Ka._Movie_3,
			ResPath.Audio.Voice.Ka._Movie_4,
			ResPath.Audio.Voice.Ka._Movie_5,
			ResPath.Audio.Voice.Ka._Movie_End_3,
			ResPath.Audio.Voice.Ko._Movie_1,
			ResPath.Audio.Voice.Ko._Movie_2,
			ResPath.Audio.Voice.Ko._Movie_3,
			ResPath.Audio.Voice.Ko._Movie_4,
			ResPath.Audio.Voice.Ko._Movie_5,
			ResPath.Audio.Voice.Ko._Movie_End_3,
			ResPath.Audio.Voice.Mo._Movie_1,
			ResPath.Audio.Voice.Mo._Movie_2,
			ResPath.Audio.Voice.Mo._Movie_3,
			ResPath.Audio.Voice.Mo._Movie_4,
			ResPath.Audio.Voice.Mo._Movie_5,
			ResPath.Audio.Voice.Mo._Movie_End_3,
			ResPath._resouces
		};
	}	
}
