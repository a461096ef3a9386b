/*
 * Holds the top switch buttons, an all-characters button, and a selected character number that
 * starts at -1, outside any list index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace _myProject.Script.SceneMain.Phase.Main.View
{
    public class TopButtonsView : MonoBehaviour
    {
        [HideInInspector] public int charaNo = -1;
        public List<SwitchBtnView> topButtons;
        public SwitchBtnView allCharaBtn;
    }

}
