/*
 * Holds resource path constants as nested static classes, where each class's GetList returns a new
 * list of only the paths declared directly in it; the root declares none.
 */
using System.Collections.Generic;

namespace AddPath
{
    public static class _Data
    {
        public const string DirPath = "";

        public static List<string> GetList()
        {
            return new List<string>()
            {                
            };
        }
        
        public static class Audio
        {
            public const string DirPath = "Audio/";
            public const string _BgmLoopScrObj = "Audio/BgmLoopScrObj";

            public static List<string> GetList()
            {
                return new List<string>()
                {                    
                    _BgmLoopScrObj,
                };
            }
        }
    }
}
