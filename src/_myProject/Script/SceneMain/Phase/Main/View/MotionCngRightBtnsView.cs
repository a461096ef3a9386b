/*
 * Holds the motion-change switch buttons and the selected index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace _myProject.Script.SceneMain.Phase.Main.View
{
    public class MotionCngRightBtnsView : MonoBehaviour
    {
        public List<SwitchBtnView> switchBtnViews = new ();
        /// <summary>
        /// Starts at -1, which is outside any list index.
        /// </summary>
        [HideInInspector] public int selectNo = -1;
    }

}
