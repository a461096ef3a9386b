/*
 * Drives the Main scene through the player's text commands and checks what they print, plus window
 * positions, volumes and save data. Each test loads the scene with save data reset to its defaults
 * and waits out the opening with wait 2.5. Most tests then right-click back to the all-characters
 * view through Open. Run returns only what its own batch of commands printed, so each output
 * assert covers just that batch. One test starts the player twice as a separate dotnet process
 * over the same data folder, to check that settings survive a restart.
 */
using System.Diagnostics;
using System.IO;
using _myProject.Script._DataBase;
using Dranonor;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Main scene's jobs, built and driven by the player as a user drives it.
    /// </summary>
    public class MainSceneTests : EngineTest
    {
        /// <summary>
        /// The four character keys, in the order the scene's windows and clip paths use them;
        /// CharaWindow1 plays An's clips and CharaWindow2 sets Ka's volumes, which are saved at
        /// index 1.
        /// </summary>
        private static readonly string[] Charas = { "An", "Ka", "Ko", "Mo" };

        /// <summary>The opening, then back to the view of all characters, where the windows take the pointer.</summary>
        private void Open(bool allCharacters = true)
        {
            Load("Main");
            // After the opening the first character is focused, so the optional right click is
            // what returns to the all-characters view.
            Run("wait 2.5");
            if (allCharacters) Run("rightclick", "wait 0.5");
        }

        /// <summary>
        /// This is localPosition, so the values are relative to the parent; CharaWindow3, for
        /// example, reads (210, 0) in the all-characters view.
        /// </summary>
        private Vector3 Position(string name) => Find<Transform>(name).localPosition;

        /// <summary>
        /// Each channel is an AudioSource child of AudioManager, such as BGM, BGS_An or Voice_Ko,
        /// and its raw 0 to 1 volume is returned, so a slider at 80 reads 0.8.
        /// </summary>
        private float Volume(string channel) => Find<AudioSource>("AudioManager/" + channel).volume;

        [Fact]
        public void OpeningPlaysTheFirstMotionOfEveryWindowAndFocusesTheFirstCharacter()
        {
            Load("Main");
            // Load and a wait are used here instead of Open, because the asserts cover the
            // opening's own output and the focused state that exists before any right click.
            var output = Run("wait 2.5");

            foreach (var chara in Charas)
            {
                Assert.Contains($"start Movie/{chara}/Movie_1", output);
                Assert.Contains($"BGS_{chara} start Audio/SE/Movie_1", output);
                Assert.Contains($"Voice_{chara} start Audio/Voice/{chara}/Movie_1", output);
            }
            Assert.Contains("BGM start Audio/BGM/BGM1", output);
            // In the focused state windows 3 and 4 sit at x 210 and 605, while the focused first
            // window is at the origin with sorting order 10.
            Assert.Equal(new Vector3(210, 0), Position("CharaWindow3"));
            Assert.Equal(new Vector3(605, 0), Position("CharaWindow4"));
            Assert.Equal(Vector3.zero, Position("CharaWindow1"));
            Assert.Equal(10, Find<Canvas>("CharaWindow1").sortingOrder);
            Assert.Equal("on", Find<Button>("TopButton1").image.sprite.name);
            Assert.False(Find<Transform>("Loading").gameObject.activeSelf);
        }

        [Fact]
        public void BgmButtonsSwitchTheMusicAndTheSliderSetsItsVolume()
        {
            Open();
            // Sliders take values on a 0 to 100 scale: 80 becomes volume 0.8 and the label text
            // "80".
            var output = Run("click BgmButton2", "slider BgmSlider 80", "wait 1.5");

            Assert.Contains("BGM stop Audio/BGM/BGM1", output);
            Assert.Contains("BGM start Audio/BGM/BGM2", output);
            Assert.Equal(0.8f, Volume("BGM"), 3);
            Assert.Equal("80", Find<TextMeshProUGUI>("BgmSlider/Value").text);
            Assert.Equal(2, MasterLoader.SaveData.playBgmNo);
            Assert.Equal("on", Find<Button>("BgmButton2").image.sprite.name);
            Assert.Equal("base", Find<Button>("BgmButton1").image.sprite.name);
            // Clicking the button of the BGM that is already playing prints no new start.
            Assert.DoesNotContain("BGM start", Run("click BgmButton2"));
        }

        [Fact]
        public void TopButtonsFocusACharacterAndTheAllButtonOrARightClickGoBack()
        {
            Open();
            // Focusing the third character, Ko, sets Ko's voice to 0.3 and An's voice to 0.06, and
            // disables window 1's raycaster so that window takes no clicks.
            Run("click TopButton3", "wait 0.5");

            Assert.True(Find<Transform>("BackBlack").gameObject.activeSelf);
            Assert.Equal(Vector3.zero, Position("CharaWindow3"));
            Assert.Equal(new Vector2(1100, 1000), Find<RectTransform>("CharaWindow3/Mask").sizeDelta);
            Assert.Equal(10, Find<Canvas>("CharaWindow3").sortingOrder);
            Assert.Equal(0.3f, Volume("Voice_Ko"), 3);
            Assert.Equal(0.06f, Volume("Voice_An"), 3);
            Assert.False(Find<GraphicRaycaster>("CharaWindow1").enabled);

            Run("click AllCharaButton", "wait 0.5");
            Assert.False(Find<Transform>("BackBlack").gameObject.activeSelf);
            Assert.Equal(new Vector3(210, 0), Position("CharaWindow3"));
            Assert.Equal(0.3f, Volume("BGS_An"), 3);
            Assert.True(Find<GraphicRaycaster>("CharaWindow1").enabled);

            // A right click from a focused view goes back like AllCharaButton does: BackBlack
            // hides, CharaWindow2 returns to x -185 and AllCharaButton shows its on sprite.
            Run("click TopButton2", "wait 0.5", "rightclick", "wait 0.5");
            Assert.False(Find<Transform>("BackBlack").gameObject.activeSelf);
            Assert.Equal(new Vector3(-185, 0), Position("CharaWindow2"));
            Assert.Equal("on", Find<Button>("AllCharaButton").image.sprite.name);
        }

        [Fact]
        public void TheTrialBuildPlaysMotionOneAndLocksMotionsTwoToFive()
        {
            Open();

            // A locked motion shows its Lock child; MotionButton5 is not interactable, and
            // clicking locked MotionButton2 prints no start.
            Assert.True(Find<Transform>("CharaWindow1/MotionButton2/Lock").gameObject.activeSelf);
            Assert.False(Find<Button>("CharaWindow1/MotionButton5").interactable);
            Assert.DoesNotContain("start", Run("click CharaWindow1/MotionButton2"));
            var output = Run("click CharaWindow1/MotionButton1");
            Assert.Contains("CharaWindow1 start Movie/An/Movie_1", output);
            Assert.Contains("Voice_An start Audio/Voice/An/Movie_1", output);
            Assert.DoesNotContain("Exception", output);

            // The focus panel's RightButton3 for motion 3 is likewise not interactable and starts
            // nothing.
            Run("click TopButton1", "wait 0.5");
            Assert.False(Find<Button>("RightButton3").interactable);
            Assert.DoesNotContain("start", Run("click RightButton3"));
        }

        [Fact]
        public void TheFullBuildChangesMotionAndPlaysTheEndClipWithItsVoiceAndSe()
        {
            Load("Main");
            // The flag is set between Load and the opening wait, and after that wait
            // MotionButton3's Lock is hidden.
            MasterLoader.TrialFlg = false;
            Run("wait 2.5");
            Assert.False(Find<Transform>("CharaWindow1/MotionButton3/Lock").gameObject.activeSelf);

            // Waiting 5.1 s covers motion 3 and its end clip; the end clip's voice and SE must
            // each start exactly once, which Assert.Single checks line by line.
            var output = Run("click RightButton3", "wait 5.1");

            Assert.Contains("CharaWindow1 start Movie/An/Movie_3", output);
            Assert.Contains("Voice_An start Audio/Voice/An/Movie_3", output);
            Assert.Contains("BGS_An start Audio/SE/Movie_3", output);
            Assert.Contains("CharaWindow1 start Movie/An/Movie_End_3", output);
            Assert.Single(output.Split('\n'), line => line.Contains("Voice_An start Audio/Voice/An/Movie_End_3"));
            Assert.Single(output.Split('\n'), line => line.Contains("BGS_An start Audio/SE/Movie_End_3"));
            // Only the focused character changes motion; Ka's window does not start motion 3.
            Assert.DoesNotContain("Movie/Ka/Movie_3", output);
            Assert.Equal("on", Find<Button>("RightButton3").image.sprite.name);
            Assert.Equal("on", Find<Button>("CharaWindow1/MotionButton3").image.sprite.name);
        }

        [Fact]
        public void WindowAndFocusPanelSlidersSetTheCharactersVolumes()
        {
            Open();
            // CharaWindow2's sliders set Ka's BGS and voice volumes and store them at index 1 of
            // the save lists.
            Run("slider CharaWindow2/SeSlider 60", "slider CharaWindow2/VoiceSlider 40");

            Assert.Equal(0.6f, Volume("BGS_Ka"), 3);
            Assert.Equal(0.4f, Volume("Voice_Ka"), 3);
            Assert.Equal(0.6f, MasterLoader.SaveData.charaVolumeList[1], 3);
            Assert.Equal(0.4f, MasterLoader.SaveData.charaVoiceVolumeList[1], 3);

            Run("click TopButton2", "wait 0.5");
            // The focus panel under BackBlack mirrors the window's sliders both ways: it opens
            // showing 60, moving it moves CharaWindow2's slider too, and An's entry at index 0
            // stays at 0.3.
            Assert.Equal(60, Find<Slider>("BackBlack/SeSlider").value);
            Run("slider BackBlack/SeSlider 80", "slider BackBlack/VoiceSlider 20");
            Assert.Equal(80, Find<Slider>("CharaWindow2/SeSlider").value);
            Assert.Equal(0.8f, Volume("BGS_Ka"), 3);
            Assert.Equal(0.2f, Volume("Voice_Ka"), 3);
            Assert.Equal("20", Find<TextMeshProUGUI>("BackBlack/VoiceSlider/Value").text);
            Assert.Equal(0.3f, MasterLoader.SaveData.charaVolumeList[0], 3);
        }

        [Fact]
        public void TheWheelZoomsTheHoveredWindowWithinItsBoundsAndThePointerDragsIt()
        {
            Open();
            // A scroll before any window is entered leaves the scale at its default of 0.8.
            Run("scroll 1", "wait 0.2");
            Assert.Equal(Vector3.one * 0.8f, Find<Transform>("CharaWindow2/MovieGrp").localScale);

            // After entering CharaWindow2 and waiting, two scroll steps raise the scale from 0.8
            // to 1.2, which is 0.2 per step.
            Run("enter CharaWindow2", "wait 0.3", "scroll 1", "scroll 1", "wait 0.2");
            Assert.Equal(Vector3.one * 1.2f, Find<Transform>("CharaWindow2/MovieGrp").localScale);
            // Three steps down would reach 0.6, yet the saved scale stays at 0.8, so the zoom is
            // bounded below at 0.8.
            Run("scroll -1", "scroll -1", "scroll -1", "wait 0.2");
            Assert.Equal(0.8f, MasterLoader.SaveData.charaScaleList[1], 3);

            // Pressing at (100, 100) and moving to (150, 80) drags the group by (+50, -20). The
            // move to (400, 400) after release does not move it, and the offset is saved at index
            // 1.
            Run("mouse 100 100", "press", "mouse 150 80", "wait 0.1", "release", "mouse 400 400", "wait 0.1");
            Assert.Equal(new Vector3(50, -20), Position("CharaWindow2/MovieGrp"));
            Assert.Equal(50, MasterLoader.SaveData.charaPostionList[1].x);
            Assert.Equal(-20, MasterLoader.SaveData.charaPostionList[1].y);

            // Once the pointer has left the window, a press and move leaves the group where it
            // was.
            Run("exit CharaWindow2", "wait 0.3", "press", "mouse 0 0", "wait 0.1", "release");
            Assert.Equal(new Vector3(50, -20), Position("CharaWindow2/MovieGrp"));
        }

        [Fact]
        public void ResetPutsEveryWindowBackAndSavesAtOnce()
        {
            Open();
            // Entering, scrolling and dragging change window 2 before the reset.
            Run("enter CharaWindow2", "wait 0.3", "scroll 1", "mouse 0 0", "press", "mouse 30 30", "release");

            // The file is read straight from disk before any wait, so it shows the reset window 2
            // at y -26 and scale 0.8 right after the click.
            Run("click ResetButton");
            var saved = NJsonSave.LoadData<SaveData>(SaveData.FileName, true);
            Assert.Equal(-26, saved.charaPostionList[1].y);
            Assert.Equal(0.8f, saved.charaScaleList[1], 3);
            // The on-screen reset needs a short wait, after which window 2's group sits at (0,
            // -26) and window 4 is back at scale 0.8.
            Run("wait 0.3");
            Assert.Equal(new Vector3(0, -26), Position("CharaWindow2/MovieGrp"));
            Assert.Equal(Vector3.one * 0.8f, Find<Transform>("CharaWindow4/MovieGrp").localScale);
        }

        [Fact]
        public void SettingsAreSavedAfterThreeSecondsAndThenEveryTwo()
        {
            Load("Main");
            // At 2.9 s no audio settings file exists yet.
            Run("wait 2.9");
            var audioFile = Path.Combine(DataPath, N_AudioManager.FileName);
            Assert.False(File.Exists(audioFile));

            // Once 3 s have passed, slider value 70 is on disk as 0.7, and the save data file
            // exists as well.
            Run("slider BgmSlider 70", "wait 0.2");
            Assert.Equal(0.7f, NJsonSave.LoadData<N_AudioManager.AudioSettingData>(N_AudioManager.FileName, true).bgmVolume, 3);
            Assert.True(File.Exists(Path.Combine(DataPath, SaveData.FileName)));

            // The value 20 is set at about 3.1 s. It is not on disk at 4.6 s but is at 5.2 s,
            // which fits a save at three seconds and then one every two.
            Run("slider BgmSlider 20", "wait 1.5");
            Assert.Equal(0.7f, NJsonSave.LoadData<N_AudioManager.AudioSettingData>(N_AudioManager.FileName, true).bgmVolume, 3);
            Run("wait 0.6");
            Assert.Equal(0.2f, NJsonSave.LoadData<N_AudioManager.AudioSettingData>(N_AudioManager.FileName, true).bgmVolume, 3);
        }

        [Fact]
        public void ASecondStartRestoresWhatTheFirstSaved()
        {
            // Runs the built player in its own process, pointed at this test's data folder through
            // the environment setting. It feeds the commands on standard input and closes it so
            // the player reaches the end of input, then returns everything printed.
            string Start(string input)
            {
                var start = new ProcessStartInfo("dotnet", $"\"{typeof(Player.Program).Assembly.Location}\" Main")
                {
                    RedirectStandardInput = true,
                    RedirectStandardOutput = true,
                };
                start.Environment[Player.Program.DataFolderSetting] = DataPath;
                using var process = Process.Start(start);
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }

            // The first run picks BGM 3, BGM volume 40 and SE 60 for CharaWindow2, then waits 3 s
            // so the timed save writes them before input ends.
            Start("wait 2.5\nclick BgmButton3\nslider BgmSlider 40\nrightclick\nslider CharaWindow2/SeSlider 60\nwait 3\n");
            // The second run only shows the two sliders, so BGM 3 starting and the values 40 and
            // 60 must come from the saved files.
            var output = Start("wait 2.5\nshow BgmSlider\nshow CharaWindow2/SeSlider\n");

            Assert.Contains("BGM start Audio/BGM/BGM3", output);
            Assert.Contains("Slider value=40", output);
            Assert.Contains("Slider value=60", output);
        }

        [Fact]
        public void TheTitleSceneStartsItsPhase()
        {
            Load("Title");
            // show TitleScene prints the scene's state, including its current phase.
            Assert.Contains("phase=TitleMainPhase", Run("wait 0.1", "show TitleScene"));
        }
    }
}
