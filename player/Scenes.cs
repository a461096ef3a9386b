/*
 * Builds the Main or Title scene in code. The root stays inactive while components are added and
 * their fields wired, and is activated only at the end. This way Awake and Start run with every
 * reference already set. Each helper creates one named child, adds a view component and fills its
 * fields, then returns the view so the caller can store it on the parent view. BuildMain assembles
 * the character windows, the black overlay, the top buttons and the BGM slider this way. An
 * unknown scene name gives null, which Program reports as a usage error.
 */
using System.Linq;
using _myProject.Script.SceneMain;
using _myProject.Script.SceneMain.Phase.Main;
using _myProject.Script.SceneMain.Phase.Main.View;
using _myProject.Script.SceneTitle;
using _myProject.Script.SceneTitle.Phase.Main;
using Michsky.MUIP;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

namespace Player
{
    /// <summary>
    /// Builds a scene's objects under an inactive root, sets the values the editor would set, then
    /// activates the root, as Unity does when it loads the scene. It holds only what the scripts use.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Shared by every switch button, so all buttons point at the same two sprite objects, and
        /// show prints their names.
        /// </summary>
        private static readonly Sprite BaseSprite = new Sprite { name = "base" };
        private static readonly Sprite OnSprite = new Sprite { name = "on" };
        /// <summary>
        /// One entry per character window in window order; the count of four decides how many
        /// windows BuildMain creates.
        /// </summary>
        private static readonly string[] MovieFileNames = { "An", "Ka", "Ko", "Mo" };

        public static GameObject Load(string sceneName)
        {
            var root = new GameObject(sceneName);
            // Kept inactive so that no component's Awake runs before the fields below are
            // assigned.
            root.SetActive(false);
            switch (sceneName)
            {
                case "Main":
                    BuildMain(root.transform);
                    break;
                case "Title":
                    var title = Child("TitleScene", root.transform);
                    title.AddComponent<TitleScene>();
                    title.AddComponent<TitleMainPhaseView>();
                    Child("EventSystem", root.transform).AddComponent<EventSystem>();
                    break;
                default:
                    Object.Destroy(root);
                    return null;
            }
            // Activating the root is what starts the scene's components, now with every field set.
            root.SetActive(true);
            return root;
        }

        private static void BuildMain(Transform root)
        {
            var sceneObject = Child("MainScene", root);
            var scene = sceneObject.AddComponent<MainScene>();
            var view = sceneObject.AddComponent<MainMainPhaseView>();
            // The shipped build is the trial build.
            scene.trialFlg = true;
            scene.mainPhaseView = view;
            Child("AudioManager", root).AddComponent<N_AudioManager>();
            Child("EventSystem", root).AddComponent<EventSystem>();

            var movies = Child("CharaMovies", sceneObject.transform).AddComponent<CharaMoviesView>();
            // Window numbers start at 1, so index 0 gives CharaWindow1 with movie name "An".
            for (int i = 0; i < MovieFileNames.Length; i++)
            {
                movies.movieSettingDatas.Add(new MovieSettingData
                {
                    charaWindowViews = CharaWindow(i + 1, movies.transform),
                    movieFileName = MovieFileNames[i],
                });
            }
            movies.backBlackView = BackBlack(movies.transform);
            view.charaMoviesView = movies;
            // The main view reaches the right buttons through the overlay, so both hold the same
            // RightButtonsView.
            view.rightButtonsView = movies.backBlackView.rightButtonsView;

            var top = Child("TopButtons", sceneObject.transform).AddComponent<TopButtonsView>();
            // Range(1, 4) gives TopButton1 to TopButton4; none of them, nor the all-chara button,
            // is locked.
            top.topButtons = Enumerable.Range(1, 4).Select(n => SwitchButton("TopButton" + n, top.transform, false)).ToList();
            top.allCharaBtn = SwitchButton("AllCharaButton", top.transform, false);
            view.topButtonsView = top;
            view.resetButton = SwitchButton("ResetButton", sceneObject.transform, false);
            view.loadingCanvasGroup = Child("Loading", sceneObject.transform).AddComponent<CanvasGroup>();
            // Only the BGM slider gets BgmButtons, three of them; the overlay's SE and voice
            // slider views get none.
            view.bgmSlider = SliderView("BgmSlider", sceneObject.transform, 3);
        }

        private static CharaWindowView CharaWindow(int no, Transform parent)
        {
            var window = Child("CharaWindow" + no, parent).AddComponent<CharaWindowView>();
            // Every component goes on the window's own object, so Reachable in Host finds this
            // window's GraphicRaycaster for any child of the window.
            window.eventTrigger = window.gameObject.AddComponent<EventTrigger>();
            window.canvas = window.gameObject.AddComponent<Canvas>();
            window.graphicRaycaster = window.gameObject.AddComponent<GraphicRaycaster>();
            window.videoPlayer = window.gameObject.AddComponent<VideoPlayer>();
            // A portrait 1080 by 1920 texture without a depth buffer; the Movie RawImage below
            // displays it.
            window.videoRenderTexture = new RenderTexture(1080, 1920, 0);
            window.videoCount = 5;
            window.firstSize = new Vector2(380, 1000);
            window.maxSize = new Vector2(1100, 1000);

            var mask = Child("Mask", window.transform);
            window.charaMaskImage = mask.AddComponent<Image>();
            // The Mask and the Image share one object, so the movie group under it is clipped to
            // that image.
            mask.AddComponent<Mask>();
            window.movieGrp = Child("MovieGrp", mask.transform).transform;
            Child("Movie", window.movieGrp).AddComponent<RawImage>().texture = window.videoRenderTexture;

            var ui = Child("UI", window.transform);
            window.uiCanvasGroup = ui.AddComponent<CanvasGroup>();
            // The window's UI starts fully transparent.
            window.uiCanvasGroup.alpha = 0;
            var buttons = Child("MotionButtons", ui.transform).AddComponent<MotionCngRightBtnsView>();
            // Motions 2 to 5 are locked in the trial build.
            buttons.switchBtnViews = Enumerable.Range(1, 5).Select(n => SwitchButton("MotionButton" + n, buttons.transform, n > 1)).ToList();
            window.motionCngRightBtnsViews = buttons;
            // The per-window SE and voice sliders are plain SliderManagers, with no BgmSliderView
            // on them.
            window.seSlider = Slider("SeSlider", ui.transform);
            window.voiceSlider = Slider("VoiceSlider", ui.transform);
            return window;
        }

        private static BackBlackView BackBlack(Transform parent)
        {
            var backBlack = Child("BackBlack", parent).AddComponent<BackBlackView>();
            backBlack.image = backBlack.gameObject.AddComponent<RawImage>();
            backBlack.canvasGroup = backBlack.gameObject.AddComponent<CanvasGroup>();
            backBlack.canvasGroup.alpha = 0;
            backBlack.canvas = backBlack.gameObject.AddComponent<Canvas>();
            // Sorting order 5 draws the overlay above the window canvases, which keep the default
            // order.
            backBlack.canvas.sortingOrder = 5;
            var right = Child("RightButtons", backBlack.transform).AddComponent<RightButtonsView>();
            right.canvasGroup = right.gameObject.AddComponent<CanvasGroup>();
            // The same lock pattern as the motion buttons: RightButton1 is open, and 2 to 5 are
            // locked.
            right.buttons = Enumerable.Range(1, 5).Select(n => SwitchButton("RightButton" + n, right.transform, n > 1)).ToList();
            backBlack.rightButtonsView = right;
            backBlack.seSliderView = SliderView("SeSlider", backBlack.transform, 0);
            backBlack.voiceSliderView = SliderView("VoiceSlider", backBlack.transform, 0);
            // Deactivated here, so activating the root later leaves the overlay hidden.
            backBlack.gameObject.SetActive(false);
            return backBlack;
        }

        private static BgmSliderView SliderView(string name, Transform parent, int buttonCount)
        {
            var slider = Slider(name, parent);
            var view = slider.gameObject.AddComponent<BgmSliderView>();
            view.slider = slider;
            view.text = Child("Value", slider.transform).AddComponent<TextMeshProUGUI>();
            view.canvasGroup = slider.gameObject.AddComponent<CanvasGroup>();
            // With a buttonCount of 0, Range gives an empty list rather than null.
            view.bgmBtns = Enumerable.Range(1, buttonCount).Select(n => SwitchButton("BgmButton" + n, slider.transform, false)).ToList();
            return view;
        }

        private static SliderManager Slider(string name, Transform parent)
        {
            var manager = Child(name, parent).AddComponent<SliderManager>();
            manager.mainSlider = manager.gameObject.AddComponent<Slider>();
            // Whole numbers from the default minimum up to 100.
            manager.mainSlider.maxValue = 100;
            manager.mainSlider.wholeNumbers = true;
            return manager;
        }

        private static SwitchBtnView SwitchButton(string name, Transform parent, bool trialEnable)
        {
            var view = Child(name, parent).AddComponent<SwitchBtnView>();
            view.button = view.gameObject.AddComponent<Button>();
            view.button.image = view.gameObject.AddComponent<Image>();
            view.button.image.sprite = BaseSprite;
            view.baseSprite = BaseSprite;
            view.onSprite = OnSprite;
            view.overColor = new Color(1f, 0.85f, 0.4f);
            view.trialEnable = trialEnable;
            // Only locked buttons get a Lock child; unlocked ones leave trialObject unset.
            if (trialEnable) view.trialObject = Child("Lock", view.transform);
            return view;
        }

        private static GameObject Child(string name, Transform parent)
        {
            var child = new GameObject(name);
            // Passing false keeps the new object's local position, rotation and scale at their
            // defaults relative to the parent.
            child.transform.SetParent(parent, false);
            return child;
        }
    }
}
