/*
 * Tests toolkit parts outside any scene: the save data round trip on disk, the object pool, the
 * fade, the UI reselecter and the FPS text. Test objects are built under an inactive root with
 * Build and activated only after their components are added. Frames and elapsed time advance only
 * through PlayerLoop.Frame and PlayerLoop.Run, so each test sets exactly how much time passes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using _myProject.Script._DataBase;
using ObdaNia.Pool;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class SaveDataTests : EngineTest
    {
        [Fact]
        public void AFirstRunWritesTheDefaultsAndASavedChangeComesBack()
        {
            // Load on an empty folder writes the file at once with the defaults: BGM 1, and scale
            // 0.8 for each of four characters.
            var data = SaveData.Load();
            Assert.True(File.Exists(Path.Combine(DataPath, SaveData.FileName)));
            Assert.Equal(1, data.playBgmNo);
            Assert.Equal(new[] { 0.8f, 0.8f, 0.8f, 0.8f }, data.charaScaleList);

            data.playBgmNo = 3;
            data.charaVoiceVolumeList[2] = 0.5f;
            // The x and y set here come back after Save and a second Load.
            data.charaPostionList[1] = new SaveData.SaveVec2(12, -26);
            data.Save();

            var loaded = SaveData.Load();
            Assert.Equal(3, loaded.playBgmNo);
            Assert.Equal(0.5f, loaded.charaVoiceVolumeList[2]);
            Assert.Equal(12, loaded.charaPostionList[1].x);
            Assert.Equal(-26, loaded.charaPostionList[1].y);
        }
    }

    public class PoolTests : EngineTest
    {
        private readonly PoolMonoBehaviour _prefab;
        private readonly N_PoolManager _manager;

        public PoolTests()
        {
            // The prefab stays under the discarded inactive root, so it remains inactive, while
            // copies returned by Get are active in the hierarchy.
            _prefab = Build("Bullet", out _).AddComponent<PoolMonoBehaviour>();
            _manager = new GameObject("Pool").AddComponent<N_PoolManager>();
        }

        [Fact]
        public void GetReusesAReleasedObject()
        {
            var first = _manager.Get(_prefab);
            int released = 0;
            first.OnReleaseAction = () => released++;
            Assert.NotSame(_prefab, first);
            Assert.True(first.gameObject.activeInHierarchy);

            // Release deactivates the object and calls OnReleaseAction once. The next Get hands
            // the same object back, and the Get after that returns a different one.
            _manager.Release(first);
            Assert.False(first.gameObject.activeSelf);
            Assert.Equal(1, released);
            Assert.Same(first, _manager.Get(_prefab));
            Assert.NotSame(first, _manager.Get(_prefab));
        }

        [Fact]
        public void ReleasingAnObjectThePoolDidNotMakeThrows()
        {
            var pooled = _manager.Get(_prefab);
            // A copy made directly with Instantiate is refused by Release with an Exception, even
            // though it carries the pool's key.
            var foreign = UnityEngine.Object.Instantiate(_prefab, null, false);
            foreign.poolObjectsKey = pooled.poolObjectsKey;

            Assert.Throws<Exception>(() => _manager.Release(foreign));
        }

        [Fact]
        public void ADestroyedEntryIsReplaced()
        {
            var first = _manager.Get(_prefab);
            _manager.Release(first);
            // Destroy takes effect at the end of a frame, so a frame runs before Get. Get then
            // returns a live, active object rather than the destroyed entry, and that object is
            // reused after release.
            UnityEngine.Object.Destroy(first.gameObject);
            PlayerLoop.Frame();

            var replacement = _manager.Get(_prefab);
            Assert.True(first == null);
            Assert.True(replacement.gameObject.activeSelf);
            _manager.Release(replacement);
            Assert.Same(replacement, _manager.Get(_prefab));
        }
    }

    public class FadeTests : EngineTest
    {
        private readonly FadeImage _image;
        private readonly N_FadeManager _manager;

        public FadeTests()
        {
            // The three fade components share one object, which is activated only after all are
            // added; one frame then runs, and the test uses N_FadeManager.Instance afterwards.
            var fade = Build("Fade", out var root);
            _image = fade.AddComponent<FadeImage>();
            fade.AddComponent<N_Fade>();
            _manager = fade.AddComponent<N_FadeManager>();
            root.SetActive(true);
            PlayerLoop.Frame();
        }

        [Fact]
        public void AFadeMovesTheImageAndRunsItsActionAtTheEnd()
        {
            bool done = false;
            N_FadeManager.Instance.SetFadeColor(Color.blue);
            N_FadeManager.Instance.FadeIn(0.5f, () => done = true);
            // Halfway through a 0.5 s fade the range is between 0.5 and 0.55. At 0.45 s the action
            // has not run; at 0.5 s it has, the range is 1 on both the image and its material's
            // _Range, and the color is the blue that was set.
            PlayerLoop.Run(0.25f);
            Assert.InRange(_image.Range, 0.5f, 0.55f);
            PlayerLoop.Run(0.2f);
            Assert.False(done);

            PlayerLoop.Run(0.05f);
            Assert.True(done);
            Assert.Equal(1, _image.Range);
            Assert.Equal(1, _image.material.GetFloat("_Range"));
            Assert.Equal(1, _image.color.b);
        }

        [Fact]
        public void AFadeCutShortNeverRunsItsAction()
        {
            bool first = false, second = false;
            // A fade-out started 0.1 s into a fade-in means the first action never runs. The
            // second runs only once its full 0.2 s has passed, not at 0.18 s, and the range ends
            // at 0.
            _manager.FadeIn(0.5f, () => first = true);
            PlayerLoop.Run(0.1f);
            _manager.FadeOut(0.2f, () => second = true);
            PlayerLoop.Run(0.18f);
            Assert.False(second);
            PlayerLoop.Run(1);

            Assert.False(first);
            Assert.True(second);
            Assert.Equal(0, _image.Range);
        }
    }

    public class UIToolTests : EngineTest
    {
        [Fact]
        public void TheReselecterRestoresALostSelectionWhileEnabled()
        {
            var eventSystem = Build("EventSystem", out var root).AddComponent<EventSystem>();
            var reselecter = eventSystem.gameObject.AddComponent<N_UIReselecter>();
            var button = new GameObject("Button");
            button.transform.parent = root.transform;
            button.AddComponent<Button>();
            root.SetActive(true);
            button.GetComponent<Button>().Select();
            PlayerLoop.Frame();

            // While the reselecter is enabled, a cleared selection returns to the button within
            // 0.05 s. While it is disabled the selection stays null, and re-enabling it restores
            // the button.
            eventSystem.SetSelectedGameObject(null);
            PlayerLoop.Run(0.05f);
            Assert.Same(button, eventSystem.currentSelectedGameObject);

            reselecter.enabled = false;
            eventSystem.SetSelectedGameObject(null);
            PlayerLoop.Run(0.05f);
            Assert.Null(eventSystem.currentSelectedGameObject);

            reselecter.enabled = true;
            PlayerLoop.Run(0.05f);
            Assert.Same(button, eventSystem.currentSelectedGameObject);
        }

        [Fact]
        public void TheFpsViewerShowsTheFrameRateCappedAtSixty()
        {
            var viewer = Build("Fps", out var root);
            var text = viewer.AddComponent<Text>();
            var tmpText = viewer.AddComponent<TextMeshProUGUI>();
            viewer.AddComponent<FPSViewer>();
            root.SetActive(true);

            // Both the Text and the TextMeshProUGUI on the object show the reading: a 1/30 s frame
            // gives 30, while a 1/120 s frame gives 60 rather than 120.
            PlayerLoop.Frame(1f / 30);
            Assert.Equal("FPS:30", text.text);
            Assert.Equal("FPS:30", tmpText.text);
            PlayerLoop.Frame(1f / 120);
            Assert.Equal("FPS:60", text.text);
        }
    }
}
