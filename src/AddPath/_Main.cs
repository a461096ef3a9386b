/*
 * Lays out a tree of asset path strings by folder, with one nested static class per folder under
 * Audio, Image, Movie and Prefab. Each class has a DirPath for its folder, ending in a slash. It
 * also has one constant per asset, built as that DirPath plus the asset name with no file
 * extension. Its GetList returns a fresh list of only the constants declared directly in that
 * class. Parent lists do not gather their children's entries, so collecting everything under a
 * folder means calling each nested GetList in turn. The voice and movie folders repeat the same
 * four subfolders with identical member names.
 */
using System.Collections.Generic;

namespace AddPath
{
    /// <summary>
    /// This is the root of the tree, and its DirPath is empty, so child folder paths begin directly
    /// with their own folder name, for example Audio/.
    /// </summary>
    public static class _Main
    {
        public const string DirPath = "";

        /// <summary>
        /// This always returns an empty list because no asset constants sit at the root. A new list
        /// is built on every call, so callers may add or remove entries without affecting later
        /// calls.
        /// </summary>
        public static List<string> GetList()
        {
            return new List<string>()
            {                
            };
        }
        
        /// <summary>
        /// Groups the audio subfolders. Audio.GetList itself stays empty and does not include the
        /// BGM, SE or voice entries.
        /// </summary>
        public static class Audio
        {
            public const string DirPath = "Audio/";

            public static List<string> GetList()
            {
                return new List<string>()
                {                    
                };
            }
            
            /// <summary>
            /// The BGM folder has three entries, and GetList returns them in declaration order from
            /// BGM1 to BGM3.
            /// </summary>
            public static class BGM
            {
                /// <summary>
                /// DirPath holds the full path from the root, not just the last folder name, so it
                /// works on its own as a prefix.
                /// </summary>
                public const string DirPath = "Audio/BGM/";
                /// <summary>
                /// Each asset constant equals DirPath plus the asset name, for example "Audio/BGM/"
                /// plus "BGM1", so renaming a folder means changing DirPath and every constant
                /// together.
                /// </summary>
                public const string _BGM1 = "Audio/BGM/BGM1";
                public const string _BGM2 = "Audio/BGM/BGM2";
                public const string _BGM3 = "Audio/BGM/BGM3";

                /// <summary>
                /// Returns a new list on each call, so index 0 is always _BGM1 and index 2 is
                /// _BGM3.
                /// </summary>
                public static List<string> GetList()
                {
                    return new List<string>()
                    {                        
                        _BGM1,
                        _BGM2,
                        _BGM3,
                    };
                }
            }
            
            /// <summary>
            /// The BGS folder declares no asset constants, so its GetList returns an empty list.
            /// </summary>
            public static class BGS
            {
                public const string DirPath = "Audio/BGS/";

                public static List<string> GetList()
                {
                    return new List<string>()
                    {                        
                    };
                }
            }
            
            /// <summary>
            /// The ME folder likewise has no asset constants and an empty GetList.
            /// </summary>
            public static class ME
            {
                public const string DirPath = "Audio/ME/";

                public static List<string> GetList()
                {
                    return new List<string>()
                    {                        
                    };
                }
            }
            
            /// <summary>
            /// The SE folder holds five numbered Movie entries plus Movie_End_3, six in all.
            /// </summary>
            public static class SE
            {
                public const string DirPath = "Audio/SE/";
                /// <summary>
                /// These same names also appear under each voice subfolder and under Movie, so code
                /// outside these classes must qualify _Movie_1 with its class path to pick the
                /// right folder.
                /// </summary>
                public const string _Movie_1 = "Audio/SE/Movie_1";
                public const string _Movie_2 = "Audio/SE/Movie_2";
                public const string _Movie_3 = "Audio/SE/Movie_3";
                public const string _Movie_4 = "Audio/SE/Movie_4";
                public const string _Movie_5 = "Audio/SE/Movie_5";
                public const string _Movie_End_3 = "Audio/SE/Movie_End_3";

                /// <summary>
                /// The list order follows declaration order, so index 5 is _Movie_End_3.
                /// </summary>
                public static List<string> GetList()
                {
                    return new List<string>()
                    {                        
                        _Movie_1,
                        _Movie_2,
                        _Movie_3,
                        _Movie_4,
                        _Movie_5,
                        _Movie_End_3,
                    };
                }
            }
            
            /// <summary>
            /// The Voice folder has no files of its own; its four nested subfolders each hold the
            /// same six names under a different folder.
            /// </summary>
            public static class Voice
            {
                public const string DirPath = "Audio/Voice/";

                /// <summary>
                /// Returns an empty list, because the voice entries live only in the nested
                /// subfolder classes below.
                /// </summary>
                public static List<string> GetList()
                {
                    return new List<string>()
                    {                        
                    };
                }
                
                /// <summary>
                /// The An subfolder under Audio/Voice uses the same six-name layout as SE, with
                /// every path prefixed by Audio/Voice/An/.
                /// </summary>
                public static class An
                {
                    public const string DirPath = "Audio/Voice/An/";
                    public const string _Movie_1 = "Audio/Voice/An/Movie_1";
                    public const string _Movie_2 = "Audio/Voice/An/Movie_2";
                    public const string _Movie_3 = "Audio/Voice/An/Movie_3";
                    public const string _Movie_4 = "Audio/Voice/An/Movie_4";
                    public const string _Movie_5 = "Audio/Voice/An/Movie_5";
                    public const string _Movie_End_3 = "Audio/Voice/An/Movie_End_3";

                    /// <summary>
                    /// Returns six entries: index i from 0 to 4 holds _Movie_ followed by i+1, and
                    /// index 5 holds _Movie_End_3.
                    /// </summary>
                    public static List<string> GetList()
                    {
                        return new List<string>()
                        {                            
                            _Movie_1,
                            _Movie_2,
                            _Movie_3,
                            _Movie_4,
                            _Movie_5,
                            _Movie_End_3,
                        };
                    }
                }
                
                /// <summary>
                /// Ka mirrors An exactly, except for the Ka folder segment in every path.
                /// </summary>
                public static class Ka
                {
                    public const string DirPath = "Audio/Voice/Ka/";
                    public const string _Movie_1 = "Audio/Voice/Ka/Movie_1";
                    public const string _Movie_2 = "Audio/Voice/Ka/Movie_2";
                    public const string _Movie_3 = "Audio/Voice/Ka/Movie_3";
                    public const string _Movie_4 = "Audio/Voice/Ka/Movie_4";
                    public const string _Movie_5 = "Audio/Voice/Ka/Movie_5";
                    public const string _Movie_End_3 = "Audio/Voice/Ka/Movie_End_3";

                    public static List<string> GetList()
                    {
                        return new List<string>()
                        {                            
                            _Movie_1,
                            _Movie_2,
                            _Movie_3,
                            _Movie_4,
                            _Movie_5,
                            _Movie_End_3,
                        };
                    }
                }
                
                /// <summary>
                /// Ko has the same layout, with Audio/Voice/Ko/ as its prefix.
                /// </summary>
                public static class Ko
                {
                    public const string DirPath = "Audio/Voice/Ko/";
                    public const string _Movie_1 = "Audio/Voice/Ko/Movie_1";
                    public const string _Movie_2 = "Audio/Voice/Ko/Movie_2";
                    public const string _Movie_3 = "Audio/Voice/Ko/Movie_3";
                    public const string _Movie_4 = "Audio/Voice/Ko/Movie_4";
                    public const string _Movie_5 = "Audio/Voice/Ko/Movie_5";
                    public const string _Movie_End_3 = "Audio/Voice/Ko/Movie_End_3";

                    public static List<string> GetList()
                    {
                        return new List<string>()
                        {                            
                            _Movie_1,
                            _Movie_2,
                            _Movie_3,
                            _Movie_4,
                            _Movie_5,
                            _Movie_End_3,
                        };
                    }
                }
                
                /// <summary>
                /// Mo has the same layout, with Audio/Voice/Mo/ as its prefix, and like the others
                /// it has no further nesting.
                /// </summary>
                public static class Mo
                {
                    public const string DirPath = "Audio/Voice/Mo/";
                    public const string _Movie_1 = "Audio/Voice/Mo/Movie_1";
                    public const string _Movie_2 = "Audio/Voice/Mo/Movie_2";
                    public const string _Movie_3 = "Audio/Voice/Mo/Movie_3";
                    public const string _Movie_4 = "Audio/Voice/Mo/Movie_4";
                    public const string _Movie_5 = "Audio/Voice/Mo/Movie_5";
                    public const string _Movie_End_3 = "Audio/Voice/Mo/Movie_End_3";

                    public static List<string> GetList()
                    {
                        return new List<string>()
                        {                            
                            _Movie_1,
                            _Movie_2,
                            _Movie_3,
                            _Movie_4,
                            _Movie_5,
                            _Movie_End_3,
                        };
                    }
                }
            }

        }
        
        /// <summary>
        /// The Image folder declares no assets, so GetList yields an empty list.
        /// </summary>
        public static class Image
        {
            public const string DirPath = "Image/";

            public static List<string> GetList()
            {
                return new List<string>()
                {                    
                };
            }
        }

        /// <summary>
        /// The Movie folder repeats the An, Ka, Ko and Mo subfolders found under Audio/Voice, with
        /// the same six asset names in each.
        /// </summary>
        public static class Movie
        {
            public const string DirPath = "Movie/";

            /// <summary>
            /// Returns an empty list like the other parent folders, because the entries live in the
            /// nested classes.
            /// </summary>
            public static List<string> GetList()
            {
                return new List<string>()
                {                    
                };
            }
            
            /// <summary>
            /// The An class under Movie shares constant names with Audio.Voice.An, so an
            /// unqualified _Movie_1 inside either class resolves to that class's own constant.
            /// </summary>
            public static class An
            {
                public const string DirPath = "Movie/An/";
                /// <summary>
                /// The path is Movie/An/Movie_1, which differs from the matching voice path only in
                /// its leading folders.
                /// </summary>
                public const string _Movie_1 = "Movie/An/Movie_1";
                public const string _Movie_2 = "Movie/An/Movie_2";
                public const string _Movie_3 = "Movie/An/Movie_3";
                public const string _Movie_4 = "Movie/An/Movie_4";
                public const string _Movie_5 = "Movie/An/Movie_5";
                public const string _Movie_End_3 = "Movie/An/Movie_End_3";

                /// <summary>
                /// Returns this subfolder's six movie paths in the same order as the matching voice
                /// list, so equal indexes pair entries that share an asset name.
                /// </summary>
                public static List<string> GetList()
                {
                    return new List<string>()
                    {                        
                        _Movie_1,
                        _Movie_2,
                        _Movie_3,
                        _Movie_4,
                        _Movie_5,
                        _Movie_End_3,
                    };
                }
            }
            
            /// <summary>
            /// Ka under Movie is laid out like An.
            /// </summary>
            public static class Ka
            {
                public const string DirPath = "Movie/Ka/";
                public const string _Movie_1 = "Movie/Ka/Movie_1";
                public const string _Movie_2 = "Movie/Ka/Movie_2";
                public const string _Movie_3 = "Movie/Ka/Movie_3";
                public const string _Movie_4 = "Movie/Ka/Movie_4";
                public const string _Movie_5 = "Movie/Ka/Movie_5";
                public const string _Movie_End_3 = "Movie/Ka/Movie_End_3";

                public static List<string> GetList()
                {
                    return new List<string>()
                    {                        
                        _Movie_1,
                        _Movie_2,
                        _Movie_3,
                        _Movie_4,
                        _Movie_5,
                        _Movie_End_3,
                    };
                }
            }
            
            /// <summary>
            /// Ko under Movie is laid out like An.
            /// </summary>
            public static class Ko
            {
                public const string DirPath = "Movie/Ko/";
                public const string _Movie_1 = "Movie/Ko/Movie_1";
                public const string _Movie_2 = "Movie/Ko/Movie_2";
                public const string _Movie_3 = "Movie/Ko/Movie_3";
                public const string _Movie_4 = "Movie/Ko/Movie_4";
                public const string _Movie_5 = "Movie/Ko/Movie_5";
                public const string _Movie_End_3 = "Movie/Ko/Movie_End_3";

                public static List<string> GetList()
                {
                    return new List<string>()
                    {                        
                        _Movie_1,
                        _Movie_2,
                        _Movie_3,
                        _Movie_4,
                        _Movie_5,
                        _Movie_End_3,
                    };
                }
            }
            
            /// <summary>
            /// Mo under Movie, the last of the four subfolders, is laid out like An.
            /// </summary>
            public static class Mo
            {
                public const string DirPath = "Movie/Mo/";
                public const string _Movie_1 = "Movie/Mo/Movie_1";
                public const string _Movie_2 = "Movie/Mo/Movie_2";
                public const string _Movie_3 = "Movie/Mo/Movie_3";
                public const string _Movie_4 = "Movie/Mo/Movie_4";
                public const string _Movie_5 = "Movie/Mo/Movie_5";
                public const string _Movie_End_3 = "Movie/Mo/Movie_End_3";

                public static List<string> GetList()
                {
                    return new List<string>()
                    {                        
                        _Movie_1,
                        _Movie_2,
                        _Movie_3,
                        _Movie_4,
                        _Movie_5,
                        _Movie_End_3,
                    };
                }
            }

        }
        
        /// <summary>
        /// The Prefab folder has no asset constants.
        /// </summary>
        public static class Prefab
        {
            public const string DirPath = "Prefab/";

            /// <summary>
            /// Returns a new empty list on each call.
            /// </summary>
            public static List<string> GetList()
            {
                return new List<string>()
                {                   
                };
            }
        }

    }
}
