/*
 * Holds references for one character window: a mask image whose size can be captured, a video
 * player with its render texture, a UI group, motion buttons, SE and voice sliders, and raycast
 * components.
 */
using DG.Tweening;
using Michsky.MUIP;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

namespace _myProject.Script.SceneMain.Phase.Main.View
{
    public class CharaWindowView : MonoBehaviour
    {
        public Image charaMaskImage;
        /// <summary>
        /// The private setters below overwrite both sizes with the mask image's current sizeDelta.
        /// </summary>
        public Vector2 firstSize;
        public Vector2 maxSize;
        public int videoCount = 5;
        public VideoPlayer videoPlayer;

        [Space]
        public RenderTexture videoRenderTexture;

        public CanvasGroup uiCanvasGroup;

        public Transform movieGrp;
        public MotionCngRightBtnsView motionCngRightBtnsViews;
        public SliderManager seSlider;
        public SliderManager voiceSlider;
        
        [Space]
        public EventTrigger eventTrigger;
        public Canvas canvas;
        public GraphicRaycaster graphicRaycaster;

        /// <summary>
        /// Copies the mask's present sizeDelta as the starting size, so it must run while the mask
        /// still has its initial layout.
        /// </summary>
        private void SetFirstSize()
        {
            this.firstSize = new Vector2(this.charaMaskImage.rectTransform.sizeDelta.x,
                this.charaMaskImage.rectTransform.sizeDelta.y);
        }
        
        /// <summary>
        /// Does the same capture as SetFirstSize but stores it as the maximum, so the mask must
        /// already be at its largest size when this runs.
        /// </summary>
        private void SetMaxSize()
        {
            this.maxSize = new Vector2(this.charaMaskImage.rectTransform.sizeDelta.x,
                this.charaMaskImage.rectTransform.sizeDelta.y);
        }
    }
}
