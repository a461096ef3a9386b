/*
 * Holds the right-side switch buttons, their fade group, and a selected index that starts at -1,
 * outside any button index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace _myProject.Script.SceneMain.Phase.Main.View
{
    public class RightButtonsView : MonoBehaviour
    {
        [HideInInspector] public int selectNo = -1;
        public List<SwitchBtnView> buttons;
        public CanvasGroup canvasGroup;
    }

}
