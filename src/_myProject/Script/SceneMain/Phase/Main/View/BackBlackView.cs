/*
 * Holds Inspector-set references for the dark backdrop view: its raw image, canvas group and
 * canvas, the right buttons, and the SE and voice sliders.
 */
using UnityEngine;
using UnityEngine.UI;

namespace _myProject.Script.SceneMain.Phase.Main.View
{
    public class BackBlackView : MonoBehaviour
    {
        public RightButtonsView rightButtonsView;
        [Space]
        public RawImage image;
        public CanvasGroup canvasGroup;
        public Canvas canvas;
        [Space]
        public BgmSliderView seSliderView;
        public BgmSliderView voiceSliderView;
    }
}
