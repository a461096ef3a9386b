/*
 * Bundles a MUIP slider, its TextMeshPro label, a fade group and a list of switch buttons into one
 * volume control.
 */
using System.Collections.Generic;
using Michsky.MUIP;
using TMPro;
using UnityEngine;

namespace _myProject.Script.SceneMain.Phase.Main.View
{
    public class BgmSliderView : MonoBehaviour
    {
        public SliderManager slider;
        public TextMeshProUGUI text;
        [Space]
        public CanvasGroup canvasGroup;
        [Space]
        public List<SwitchBtnView> bgmBtns;
    }
}
