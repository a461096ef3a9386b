/*
 * Player settings stored as a data contract through NJsonSave. Save writes to the given path,
 * "save.json" by default. Load reads "save.json" and, when nothing comes back, builds the defaults
 * and writes them out immediately. The defaults are BGM number 1 and four entries per list: volume
 * 0.3, voice volume 0.3, scale 0.8 and position (0, 0).
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using UnityEngine;
using Dranonor;

namespace _myProject.Script._DataBase
{
    /// <summary>
    /// セーブクラス
    /// 編集時文法チェックOFFする
    /// （☆シリアライズ必須対策 編集したら再ビルドする）
    /// </summary>
    [System.Serializable]
    [DataContract]
    public class SaveData
    {
        /// <summary>
        /// The Name values fix the keys stored in the file, so renaming a field keeps existing
        /// saves readable only if its Name stays unchanged.
        /// </summary>
        [DataMember(Name = "playBgmNo")]
        public int playBgmNo;//現在のBGM　番号

        [DataMember(Name = "charaVolumeList")]
        public List<float> charaVolumeList;//キャラクター音量リスト

        [DataMember(Name = "charaVoiceVolumeList")]
        public List<float> charaVoiceVolumeList;//キャラクター声音量リスト

        [DataMember(Name = "charaScaleList")]
        public List<float> charaScaleList;//サイズリスト

        [DataMember(Name = "charaPostionList")]
        public List<SaveVec2> charaPostionList;//ポジションリスト

        [System.Serializable]
        [DataContract]
        public class SaveVec2
        {
            [DataMember(Name = "x")]
            public float x;
            
            [DataMember(Name = "y")]
            public float y;

            public SaveVec2(float x, float y)
            {
                this.x = x;
                this.y = y;
            }
        }
        public const string FileName = "save.json";

        public void Save(string path = FileName)
        {
            NJsonSave.SaveData(path, this,true);
        }
        
        public static SaveData Load()
        {
            // Load always reads FileName, even if Save was last called with another path.
            var data = NJsonSave.LoadData<SaveData>(FileName,true);
            
            // Writing the defaults right away means the next Load finds a file.
            if(data == null){
               data = new SaveData();
               data.Save(FileName);
            }
            return data;
        }

        public SaveData()
        {
            playBgmNo = 1;
            
            // Each default list has four entries.
            charaVolumeList = new List<float>()
            {
                0.3f,
                0.3f,
                0.3f,
                0.3f,
            };
            
            charaVoiceVolumeList = new List<float>()
            {
                0.3f,
                0.3f,
                0.3f,
                0.3f,
            };
            
            
            charaScaleList = new List<float>()
            {
                0.8f,
                0.8f,
                0.8f,
                0.8f,
            };

            charaPostionList = new List<SaveVec2>()
            {
                new SaveVec2(0,0),
                new SaveVec2(0,0),
                new SaveVec2(0,0),
                new SaveVec2(0,0)
            };
        }
    }
}
