/*
 * Holds the save data, loaded once on first use of the class, and a trial flag.
 */
using _myProject.Script._DataBase;

namespace _myProject.Script._DataBase
{
    public static class MasterLoader
    {
        private static SaveData _saveData = SaveData.Load();
        
        public static SaveData SaveData => _saveData;
        
        public static bool TrialFlg = false;
        
    }
}
