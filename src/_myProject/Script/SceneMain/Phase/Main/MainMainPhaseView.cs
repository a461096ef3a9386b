/*
 * Groups the main phase's UI references in one component, set in the Inspector: movie area, button
 * groups, reset switch, loading overlay and BGM slider.
 */
using _myProject.Script.SceneMain.Phase.Main.View;
using UnityEngine;

namespace _myProject.Script.SceneMain.Phase.Main
{
    public class MainMainPhaseView : MonoBehaviour
    {
        public CharaMoviesView charaMoviesView;
        [Space]
        public TopButtonsView topButtonsView;
        public RightButtonsView rightButtonsView;
        public SwitchBtnView resetButton;
        [Space]
        public CanvasGroup loadingCanvasGroup;
        public BgmSliderView bgmSlider;

        /// <summary>
        /// Reactivates the loading overlay's GameObject and leaves its alpha as it is.
        /// </summary>
        public void ViewReset()
        {
            this.loadingCanvasGroup.gameObject.SetActive(true);
        }
    }
}
