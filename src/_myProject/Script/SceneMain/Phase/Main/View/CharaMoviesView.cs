/*
 * Links the black backdrop view with a list of movie settings, each pointing at a character
 * window; the list starts empty rather than null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace _myProject.Script.SceneMain.Phase.Main.View
{
    public class CharaMoviesView : MonoBehaviour
    {
        public BackBlackView backBlackView;
        public List<MovieSettingData> movieSettingDatas = new();
    }
}
