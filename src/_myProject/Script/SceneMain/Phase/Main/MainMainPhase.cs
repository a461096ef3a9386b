/*
 * Runs the main screen, where several character windows each play looping motion videos with
 * matching voice and sound effects, plus background music. PhaseIn wires every button, slider,
 * pointer and input callback, then loads each character's clips one after another and starts
 * playback. TopChangeBtnAction switches between an overview of all windows and a focus on one, and
 * MotionCngAction switches the motion a window plays. Pointer hover picks the window that scroll
 * and drag act on, and PhaseUpdate writes the shared save data back to disk on a countdown.
 * Volumes, positions and scales live in MasterLoader.SaveData, indexed by each window's charaNo.
 */
using _myProject.Script._DataBase;
using _myProject.Script.SceneMain.Phase.Main.View;
using DG.Tweening;
using Dranonor;
using Dranonor.Extensions.UnityEngine.UI;
using Dranonor.Phase;
using Script.Addressable;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Video;

namespace _myProject.Script.SceneMain.Phase.Main
{
    public class MainMainPhase : AScenePhase
    {
        /// <summary>
        /// Input actions read in PhaseIn: right click, scroll wheel, click and pointer position.
        /// They are enabled in the constructor, so they respond as soon as the phase exists.
        /// </summary>
        private InputSetting _input;
        /// <summary>
        /// Holds each character window's home position, recorded in PhaseIn. TopChangeBtnAction
        /// reads it back to return windows from the focus layout.
        /// </summary>
        private SaveTransformData _saveTransformData;
        /// <summary>
        /// Extra voice volume factor for each charaNo, multiplied onto the saved voice level
        /// wherever voice volume is set. Index 3 is boosted to 2.5, and the other three stay at
        /// 1.0.
        /// </summary>
        private List<float> _charaVolSettings;
        /// <summary>
        /// Scene view that owns every widget used here. It also runs this phase's coroutines.
        /// </summary>
        private MainMainPhaseView _view;

        /// <summary>
        /// Creates the transform store and the per-character voice factors, keeps the view, and
        /// enables input. No callbacks are attached until PhaseIn runs.
        /// </summary>
        public MainMainPhase(MainMainPhaseView view)
        {
            _saveTransformData = new SaveTransformData();
            _charaVolSettings = new List<float>
            {
                1.0f,
                1.0f,
                1.0f,
                2.5f,
            };
            _view = view;
            _input = new InputSetting();
            _input.Enable();
        }

        /// <summary>
        /// Frames left until the next autosave. It starts at 180, so the first save comes later
        /// than every save after it, which use SaveFlame.
        /// </summary>
        private int _saveCounter = 180;
        private const int SaveFlame = 120; //N秒毎に自動セーブ実行
        /// <summary>
        /// Not read or written anywhere in this class.
        /// </summary>
        private int flame;
        /// <summary>
        /// Window that scroll and drag act on. It is set when a hover fade-in finishes or a
        /// character is focused, and cleared when a hover fade-out finishes or the overview is
        /// restored.
        /// </summary>
        private MovieSettingData _editMovieSettingData;
        /// <summary>
        /// Running Drag coroutine, if any. It is stopped on click release and by any slider change,
        /// and it is never reset to null.
        /// </summary>
        private IEnumerator _dragCol;
        /// <summary>
        /// Window being dragged, captured from _editMovieSettingData when the click starts. It
        /// stays fixed even if the hover target changes during the drag.
        /// </summary>
        private MovieSettingData _dragMovieSettingData;
        /// <summary>
        /// Snapshots taken at click start. Drag adds the pointer's movement since then to the
        /// group's starting local position.
        /// </summary>
        private Vector2 _dragStartMoviePositon;
        private Vector2 _dragStartPostion;

        /// <summary>
        /// Makes motion pushNo the active clip of one window and updates its switch buttons. When
        /// rndStartFlg is set, video, SE and voice all start at the same random point between 0 and
        /// 4 seconds, so windows started together fall out of step. The switch button list must be
        /// at least as long as the clip list.
        /// </summary>
        private IEnumerator MotionCngAction(MovieSettingData movieSettingData, int pushNo, bool rndStartFlg = true)
        {
            var setCharaMovieWin = movieSettingData.charaWindowViews;
            var switchBtns = setCharaMovieWin.motionCngRightBtnsViews.switchBtnViews;
            // Stored before playback because the loopPointReached handler reads playVideoNo to
            // pick the matching end clip.
            movieSettingData.playVideoNo = pushNo;
            // The clip lists hold one entry a loaded motion: one in the trial build, videoCount otherwise.
            for (int k = 0; k < movieSettingData.saveVideoClips.Count; k++)
            {
                VideoClip setClip = movieSettingData.saveVideoClips[k];
                AudioClip seAudioClip = movieSettingData.saveSeAudioClips[k];
                AudioClip voiceAudioClip = movieSettingData.saveVoiceAudioClips[k];
                float startTime = 0;
                if (rndStartFlg)
                {
                    // Random.value is in 0 to 1, so the offset is 0 to 4 seconds. For example, 0.5
                    // gives 2.0 seconds, used for the video time and both audio clips.
                    startTime = Random.value * 4.0f;
                }
                if (movieSettingData.playVideoNo == k)
                {
                    switchBtns[k].SetOnSprite();
                    setCharaMovieWin.videoPlayer.clip = setClip;
                    setCharaMovieWin.videoPlayer.time = startTime;
                    while (setCharaMovieWin.videoPlayer.isPrepared)
                    {
                        yield return null;
                    }
                    setCharaMovieWin.videoPlayer.Play();
                    // The SE and voice IDs are movieFileName, the same key the volume sliders and
                    // TopChangeBtnAction pass to VolumeChange. That shared ID is how later volume
                    // changes reach these sounds.
                    if (seAudioClip != null)
                    {
                        var bgsParam = new AudioManager.BgsManager.PlayParam();
                        bgsParam.ID = movieSettingData.movieFileName;
                        bgsParam.StartTime = startTime;
                        bgsParam.Volume = MasterLoader.SaveData.charaVolumeList[movieSettingData.charaNo];
                        N_AudioManager.Instance.BGS.Play(seAudioClip, bgsParam);
                    }
                    if (voiceAudioClip != null)
                    {
                        var voiceParam = new AudioManager.VoiceManager.PlayParam();
                        voiceParam.ID = movieSettingData.movieFileName;
                        voiceParam.StartTime = startTime;
                        // Voice volume is the saved level times the per-character factor. For
                        // example, a level of 0.4 on charaNo 3 plays at 0.4 × 2.5 = 1.0.
                        voiceParam.Volume = MasterLoader.SaveData.charaVoiceVolumeList[movieSettingData.charaNo] * _charaVolSettings[movieSettingData.charaNo];
                        voiceParam.LoopFlg = true;
                        N_AudioManager.Instance.Voice.Play(voiceAudioClip, voiceParam);
                    }
                }
                else
                {
                    switchBtns[k].SetBaseSprite();
                }
            }
            // Resets the phase-wide motion buttons to their base look. Callers that highlight one
            // of them do so after starting this coroutine.
            for (int removeNo = 0; removeNo < _view.rightButtonsView.buttons.Count; removeNo++)
            {
                _view.rightButtonsView.buttons[removeNo].SetBaseSprite();
            }
            yield break;
        }

        /// <summary>
        /// Each call counts _saveCounter down by one. When it reaches zero, audio settings and save
        /// data are written to disk and the count restarts at SaveFlame. Edits to volume, scale and
        /// position between saves stay only in memory.
        /// </summary>
        public override void PhaseUpdate()
        {
            base.PhaseUpdate();

            _saveCounter--;
            if (_saveCounter == 0)
            {
                _saveCounter = MainMainPhase.SaveFlame;
                N_AudioManager.Instance.AudioSettingSave();
                MasterLoader.SaveData.Save(SaveData.FileName);
            }
        }

        public override IEnumerator PhaseIn()
        {
            base.PhaseIn();
            // The slider works on a 0 to 100 scale and the audio manager on 0 to 1. For example, a
            // BGM volume of 0.35 shows as 35.
            _view.bgmSlider.slider.mainSlider.value = N_AudioManager.Instance.BGMVolume * 100.0f;
            _view.bgmSlider.text.text = _view.bgmSlider.slider.mainSlider.value.ToString();
            _view.bgmSlider.slider.mainSlider.onValueChanged.AddListener((float value) =>
            {
                N_AudioManager.Instance.BGMVolume = _view.bgmSlider.slider.mainSlider.value / 100.0f;
                _view.bgmSlider.text.text = _view.bgmSlider.slider.mainSlider.value.ToString();
                // Moving any slider stops a drag. The click that grabs a slider inside a hovered
                // window also starts Drag, and this keeps the character from following the slider
                // handle.
                if (_dragCol != null)
                {
                    _view.StopCoroutine(_dragCol);
                }
            });
            for (int clickBtnNo = 0; clickBtnNo < _view.bgmSlider.bgmBtns.Count; clickBtnNo++)
            {
                // Copied because a C# for loop variable is shared by every closure made in the
                // loop. Without the copy, every button would see the final count.
                int ckNo = clickBtnNo;
                _view.bgmSlider.bgmBtns[clickBtnNo].button.onClick.AddListener(() =>
                {
                    // playBgmNo is 1-based, so button 0 plays BGM1. Clicking the track already
                    // playing skips the restart and only refreshes the sprites.
                    if (MasterLoader.SaveData.playBgmNo != ckNo + 1)
                    {
                        PlayIndexBGM(ckNo + 1);
                        MasterLoader.SaveData.playBgmNo = ckNo + 1;
                    }
                    for (int rt = 0; rt < _view.bgmSlider.bgmBtns.Count; rt++)
                    {
                        if (MasterLoader.SaveData.playBgmNo == rt + 1)
                        {
                            _view.bgmSlider.bgmBtns[rt].SetOnSprite();
                        }
                        else
                        {
                            _view.bgmSlider.bgmBtns[rt].SetBaseSprite();
                        }
                    }
                });
                // Only highlights the saved track. The other buttons keep whatever sprite they
                // already have.
                if (MasterLoader.SaveData.playBgmNo == clickBtnNo + 1)
                {
                    _view.bgmSlider.bgmBtns[clickBtnNo].SetOnSprite();
                }
            }

            _view.topButtonsView.allCharaBtn.button.onClick.AddListener(() =>
            {
                TopChangeBtnAction(-1);
            });
            for (int setNo = 0; setNo < _view.topButtonsView.topButtons.Count; setNo++)
            {
                int topNo = setNo;
                _view.topButtonsView.topButtons[setNo].button.onClick.AddListener(() =>
                {
                    TopChangeBtnAction(topNo);
                });
            }
            // -1 means no motion button is selected yet.
            _view.rightButtonsView.selectNo = -1;
            for (int clickNo = 0; clickNo < _view.rightButtonsView.buttons.Count; clickNo++)
            {
                int pushNo = clickNo;
                // Switches every window to motion pushNo. MotionCngAction ends by setting all of
                // these buttons to base sprites. When it finishes without yielding, that happens
                // inside StartCoroutine, before the loop below highlights pushNo.
                _view.rightButtonsView.buttons[clickNo].button.onClick.AddListener(() =>
                {
                    foreach (var movieSettingData in _view.charaMoviesView.movieSettingDatas)
                    {
                        _view.StartCoroutine(MotionCngAction(movieSettingData, pushNo));
                    }
                    _view.rightButtonsView.selectNo = pushNo;
                    for (int rt = 0; rt < _view.rightButtonsView.buttons.Count; rt++)
                    {
                        if(pushNo == rt)
                        {
                            _view.rightButtonsView.buttons[rt].SetOnSprite();
                        }
                        else
                        {
                            _view.rightButtonsView.buttons[rt].SetBaseSprite();
                        }
                    }
                });
            }
            for (int charaNo = 0; charaNo < _view.charaMoviesView.movieSettingDatas.Count; charaNo++)
            {
                var movieSettingData = _view.charaMoviesView.movieSettingDatas[charaNo];
                // charaNo is the index into every SaveData list and into _charaVolSettings, so it
                // must be assigned before any callback below runs.
                movieSettingData.charaNo = charaNo;
                string setCharaName = movieSettingData.movieFileName;
                var setCharaMovieWin = movieSettingData.charaWindowViews;

                // Spaces the windows 395 units apart starting at -580, giving x = -580, -185, 210
                // and 605 for charaNo 0 to 3.
                setCharaMovieWin.transform.localPosition = new Vector3(-580.0f + 395.0f * charaNo, 0.0f, 0.0f);
                setCharaMovieWin.charaMaskImage.rectTransform.sizeDelta = setCharaMovieWin.firstSize;
                setCharaMovieWin.canvas.sortingOrder = 0;
                // Recorded after the layout is applied, because TopChangeBtnAction later moves
                // windows back to exactly this position.
                _saveTransformData.SetPostionData(setCharaMovieWin.gameObject);

                setCharaMovieWin.uiCanvasGroup.alpha = 0;
                setCharaMovieWin.eventTrigger.RemoveAllListener();
                // The hover controls fade in over 0.2 seconds, and the window becomes the scroll
                // and drag target only once the fade completes. A click in those first 0.2 seconds
                // therefore does not start a drag.
                setCharaMovieWin.eventTrigger.AddEventAction(EventTriggerType.PointerEnter,
                    eventData =>
                    {
                        setCharaMovieWin.uiCanvasGroup.gameObject.SetActive(true);
                        DOTween.To(() => setCharaMovieWin.uiCanvasGroup.alpha, num => setCharaMovieWin.uiCanvasGroup.alpha = num, 1, 0.2f).onComplete = () =>
                        {
                            _editMovieSettingData = movieSettingData;
                        };
                    });
                setCharaMovieWin.eventTrigger.AddEventAction(EventTriggerType.PointerExit,
                    eventData =>
                    {
                        // On exit the target is cleared only after the 0.2-second fade-out. Moving
                        // straight into another window lets that window's fade-in completion set
                        // the target last.
                        DOTween.To(() => setCharaMovieWin.uiCanvasGroup.alpha, num => setCharaMovieWin.uiCanvasGroup.alpha = num, 0, 0.2f).onComplete = () =>
                        {
                            _editMovieSettingData = null;
                        };
                    });

                setCharaMovieWin.videoPlayer.targetTexture = setCharaMovieWin.videoRenderTexture;
                // The video lists are recreated, but the voice and SE lists below are appended to.
                // Their indexes match the video lists only when those lists start empty.
                movieSettingData.saveVideoClips = new List<VideoClip>();
                movieSettingData.saveEndVideoClips = new List<VideoClip>();
                int setVideoLength = setCharaMovieWin.videoCount;
                // Trial mode loads only motion 1, so every clip list holds one entry and only
                // index 0 can be played.
                if (MasterLoader.TrialFlg)
                {
                    setVideoLength = 1;
                }
                for (int movieIndex = 0; movieIndex < setVideoLength; movieIndex++)
                {
                    {
                        // A null placeholder is added before loading, so index movieIndex stays
                        // aligned even when a load returns nothing or an optional asset does not
                        // exist.
                        movieSettingData.saveVideoClips.Add(null);
                        movieSettingData.saveEndVideoClips.Add(null);
                        //通常クリップ
                        var localPath = $"Movie/{setCharaName}/Movie_{movieIndex + 1}";
                        // The normal clip is loaded without an Exist check. The end clips, voices
                        // and SEs are optional and are loaded only when the address exists. Each
                        // load is awaited frame by frame, so all clips for all characters load one
                        // after another.
                        var asyncHandle = AddressableAsset<VideoClip>.LoadAsync(localPath);
                        while (asyncHandle.keepWaiting)
                        {
                            yield return null;
                        }
                        if (asyncHandle.Result != null)
                        {
                            movieSettingData.saveVideoClips[movieIndex] = asyncHandle.Result;
                        }
                        //エンドクリップ
                        localPath = $"Movie/{setCharaName}/Movie_End_{movieIndex + 1}";
                        if (AddressableAsset.Exist(localPath))
                        {
                            asyncHandle = AddressableAsset<VideoClip>.LoadAsync(localPath);
                            while (asyncHandle.keepWaiting)
                            {
                                yield return null;
                            }
                            if (asyncHandle.Result != null)
                            {
                                movieSettingData.saveEndVideoClips[movieIndex] = asyncHandle.Result;
                            }
                            asyncHandle = null;
                        }
                    }
                    movieSettingData.saveVoiceAudioClips.Add(null);
                    movieSettingData.saveEndVoiceAudioClips.Add(null);
                    //通常ボイス
                    {
                        var localPath = $"Audio/Voice/{setCharaName}/Movie_{movieIndex + 1}";
                        if (AddressableAsset.Exist(localPath))
                        {
                            var asyncHandle = AddressableAsset<AudioClip>.LoadAsync(localPath);
                            while (asyncHandle.keepWaiting)
                            {
                                yield return null;
                            }
                            if (asyncHandle.Result != null)
                            {
                                movieSettingData.saveVoiceAudioClips[movieIndex] = asyncHandle.Result;
                            }
                            asyncHandle = null;
                        }
                        //エンドボイス
                        localPath = $"Audio/Voice/{setCharaName}/Movie_End_{movieIndex + 1}";
                        if (AddressableAsset.Exist(localPath))
                        {
                            var asyncHandle = AddressableAsset<AudioClip>.LoadAsync(localPath);
                            while (asyncHandle.keepWaiting)
                            {
                                yield return null;
                            }
                            if (asyncHandle.Result != null)
                            {
                                movieSettingData.saveEndVoiceAudioClips[movieIndex] = asyncHandle.Result;
                            }
                            asyncHandle = null;
                        }
                    }
                    movieSettingData.saveSeAudioClips.Add(null);
                    movieSettingData.saveEndSeAudioClips.Add(null);
                    //通常SE
                    {
                        // The SE paths carry no character name, so every character loads the same
                        // SE for a given motion number.
                        var localPath = $"Audio/SE/Movie_{movieIndex + 1}";
                        if (AddressableAsset.Exist(localPath))
                        {
                            var asyncHandle = AddressableAsset<AudioClip>.LoadAsync(localPath);
                            while (asyncHandle.keepWaiting)
                            {
                                yield return null;
                            }
                            if (asyncHandle.Result != null)
                            {
                                movieSettingData.saveSeAudioClips[movieIndex] = asyncHandle.Result;
                            }
                            asyncHandle = null;
                        }
                        //エンドSE
                        localPath = $"Audio/SE/Movie_End_{movieIndex + 1}";
                        if (AddressableAsset.Exist(localPath))
                        {
                            var asyncHandle = AddressableAsset<AudioClip>.LoadAsync(localPath);
                            while (asyncHandle.keepWaiting)
                            {
                                yield return null;
                            }
                            if (asyncHandle.Result != null)
                            {
                                movieSettingData.saveEndSeAudioClips[movieIndex] = asyncHandle.Result;
                            }
                            asyncHandle = null;
                        }
                    }
                }
                //再生終了時の処理
                setCharaMovieWin.videoPlayer.loopPointReached += source =>
                {
                    // Picks the end clips for whichever motion just finished. With no end video
                    // for that motion, nothing changes here, and the end voice and SE are not
                    // played either.
                    int setVideoNo = movieSettingData.playVideoNo;
                    VideoClip videoClipToPlay = movieSettingData.saveEndVideoClips[setVideoNo];
                    AudioClip voiceAudioClip = movieSettingData.saveEndVoiceAudioClips[setVideoNo];
                    AudioClip seAudioClip = movieSettingData.saveEndSeAudioClips[setVideoNo];
                    if (videoClipToPlay != null)
                    {
                        setCharaMovieWin.videoPlayer.clip = videoClipToPlay;
                        setCharaMovieWin.videoPlayer.time = 0;
                        // While another character is focused, this one is dimmed to 0.2 as in
                        // TopChangeBtnAction.
                        int focusNo = _view.topButtonsView.charaNo;
                        float volPar = focusNo == -1 || focusNo == movieSettingData.charaNo ? 1.0f : 0.2f;

                        if (voiceAudioClip != null)
                        {
                            AudioManager.VoiceManager.PlayParam vParam = new AudioManager.VoiceManager.PlayParam();
                            vParam.ID = setCharaName;
                            // Example: voice level 0.8 on charaNo 3 while another character is
                            // focused gives 0.8 × 2.5 × 0.2 = 0.4.
                            vParam.Volume = MasterLoader.SaveData.charaVoiceVolumeList[movieSettingData.charaNo] * _charaVolSettings[movieSettingData.charaNo] * volPar;
                            vParam.LoopFlg = true;
                            N_AudioManager.Instance.Voice.Play(voiceAudioClip, vParam);
                        }
                        if (seAudioClip != null)
                        {
                            AudioManager.BgsManager.PlayParam sParam = new AudioManager.BgsManager.PlayParam();
                            sParam.ID = setCharaName;
                            sParam.Volume = MasterLoader.SaveData.charaVolumeList[movieSettingData.charaNo] * volPar;
                            sParam.LoopFlg = true;
                            N_AudioManager.Instance.BGS.Play(seAudioClip, sParam);
                        }
                    }
                };
                var switchBtns = setCharaMovieWin.motionCngRightBtnsViews.switchBtnViews;
                for (int setBtnNo = 0; setBtnNo < switchBtns.Count; setBtnNo++)
                {
                    int pushNo = setBtnNo;
                    // These per-window switch buttons change only this window's motion, unlike the
                    // phase-wide motion buttons, which change every window.
                    switchBtns[setBtnNo].button.onClick.AddListener(() =>
                    {
                        _view.StartCoroutine(MotionCngAction(movieSettingData, pushNo));
                    });
                    // Reflects whatever playVideoNo holds before this phase starts. Lines further
                    // down in PhaseIn then set motion 0 on every window.
                    if (movieSettingData.playVideoNo == setBtnNo)
                    {
                        switchBtns[setBtnNo].SetOnSprite();
                    }
                    else
                    {
                        switchBtns[setBtnNo].SetBaseSprite();
                    }
                }
                // Restores the saved placement of the video group inside the window. The scroll,
                // drag and reset handlers all edit the same lists.
                setCharaMovieWin.movieGrp.transform.localPosition = new Vector3(MasterLoader.SaveData.charaPostionList[charaNo].x, MasterLoader.SaveData.charaPostionList[charaNo].y);
                setCharaMovieWin.movieGrp.transform.localScale = Vector3.one * MasterLoader.SaveData.charaScaleList[charaNo];
                // The slider shows 0 to 100 for a stored 0 to 1 level, so 0.6 displays as 60. The
                // old listeners are removed before a new one is added, so listeners do not pile up
                // across calls.
                movieSettingData.charaWindowViews.seSlider.mainSlider.value = MasterLoader.SaveData.charaVolumeList[charaNo] * 100.0f;
                movieSettingData.charaWindowViews.seSlider.mainSlider.onValueChanged.RemoveAllListeners();
                movieSettingData.charaWindowViews.seSlider.mainSlider.onValueChanged.AddListener((float volume) =>
                {
                    float volPar = movieSettingData.charaWindowViews.seSlider.mainSlider.value / 100.0f;
                    // Writes the new level to save data and to the playing SE by ID. The 0.2 focus
                    // dimming is not reapplied at this point.
                    MasterLoader.SaveData.charaVolumeList[movieSettingData.charaNo] = volPar;
                    N_AudioManager.Instance.BGS.VolumeChange(movieSettingData.movieFileName, volPar);
                    movieSettingData.charaWindowViews.seSlider.UpdateUI();
                    if (_dragCol != null)
                    {
                        _view.StopCoroutine(_dragCol);
                    }
                });

                movieSettingData.charaWindowViews.voiceSlider.mainSlider.value = MasterLoader.SaveData.charaVoiceVolumeList[charaNo] * 100.0f;
                movieSettingData.charaWindowViews.voiceSlider.mainSlider.onValueChanged.RemoveAllListeners();
                movieSettingData.charaWindowViews.voiceSlider.mainSlider.onValueChanged.AddListener((float volume) =>
                {
                    float volPar = movieSettingData.charaWindowViews.voiceSlider.mainSlider.value / 100.0f;
                    MasterLoader.SaveData.charaVoiceVolumeList[movieSettingData.charaNo] = volPar;
                    // Voice volume sent to the audio manager includes the per-character factor,
                    // matching MotionCngAction.
                    N_AudioManager.Instance.Voice.VolumeChange(movieSettingData.movieFileName, volPar * _charaVolSettings[movieSettingData.charaNo]);
                    movieSettingData.charaWindowViews.voiceSlider.UpdateUI();
                    if (_dragCol != null)
                    {
                        _view.StopCoroutine(_dragCol);
                    }
                });
            }
            // Starts in the overview layout. A right click anywhere returns to it.
            TopChangeBtnAction(-1);
            _input.UI.RightClick.started += context =>
            {
                TopChangeBtnAction(-1);
            };
            _input.UI.ScrollWheel.performed += context =>
            {
                // Scrolling acts only while a window is the hover or focus target. Each notch
                // changes that character's scale by 0.2, kept within 0.8 to 4. For example, 3.9
                // becomes 4.1 and is clamped to 4.
                if (_editMovieSettingData != null)
                {
                    int setNo = _editMovieSettingData.charaNo;
                    Vector2 scrollDir = context.ReadValue<Vector2>();
                    if(scrollDir.normalized.y > 0)
                    {
                        MasterLoader.SaveData.charaScaleList[setNo] += 0.2f;
                        if (MasterLoader.SaveData.charaScaleList[setNo] > 4)
                        {
                            MasterLoader.SaveData.charaScaleList[setNo] = 4;
                        }
                        _editMovieSettingData.charaWindowViews.movieGrp.DOScale(Vector3.one * MasterLoader.SaveData.charaScaleList[setNo], 0.1f);
                    }
                    // Up and down are tested separately on the same reading. A purely horizontal
                    // scroll matches neither test and leaves the scale unchanged.
                    scrollDir = context.ReadValue<Vector2>();
                    if (scrollDir.normalized.y < 0)
                    {
                        MasterLoader.SaveData.charaScaleList[setNo] -= 0.2f;
                        if (MasterLoader.SaveData.charaScaleList[setNo] < 0.8f)
                        {
                            MasterLoader.SaveData.charaScaleList[setNo] = 0.8f;
                        }
                        _editMovieSettingData.charaWindowViews.movieGrp.DOScale(Vector3.one * MasterLoader.SaveData.charaScaleList[setNo], 0.1f);
                    }
                }
            };
            _input.UI.Click.started += context =>
            {
                if (_editMovieSettingData != null)
                {
                    // The target and both start positions are captured before the coroutine
                    // starts, because Drag reads them on its first step.
                    _dragMovieSettingData = _editMovieSettingData;
                    _dragCol = Drag();
                    _dragStartMoviePositon = _dragMovieSettingData.charaWindowViews.movieGrp.transform.localPosition;
                    _dragStartPostion = _input.UI.Point.ReadValue<Vector2>();
                    _view.StartCoroutine(_dragCol);
                }
            };
            _input.UI.Click.canceled += c =>
            {
                // Clearing the target and stopping the coroutine together matter, because Drag
                // would fail on a null target if it ran another step.
                _dragMovieSettingData = null;
                if (_dragCol != null)
                {
                    _view.StopCoroutine(_dragCol);
                }
            };
            // Puts every character back to scale 0.8 at (0, -26) with a 0.2-second tween. Unlike
            // scroll and drag, it saves to disk at once.
            _view.resetButton.button.onClick.AddListener(() =>
            {
                foreach (var movieSettingData in _view.charaMoviesView.movieSettingDatas)
                {
                    int setNo = movieSettingData.charaNo;
                    MasterLoader.SaveData.charaScaleList[setNo] = 0.8f;
                    MasterLoader.SaveData.charaPostionList[setNo].x = 0.0f;
                    MasterLoader.SaveData.charaPostionList[setNo].y = -26.0f;

                    var pos = MasterLoader.SaveData.charaPostionList[setNo];
                    movieSettingData.charaWindowViews.movieGrp.transform.DOScale(Vector3.one * MasterLoader.SaveData.charaScaleList[setNo], 0.2f);
                    movieSettingData.charaWindowViews.movieGrp.transform.DOLocalMove(new Vector3(pos.x, pos.y), 0.2f);
                }
                MasterLoader.SaveData.Save(SaveData.FileName);
            });
            // Starts every window on motion 0, each at its own random offset.
            foreach (var movieSettingData in _view.charaMoviesView.movieSettingDatas)
            {
                _view.StartCoroutine(MotionCngAction(movieSettingData, 0));
            }
            PlayIndexBGM(MasterLoader.SaveData.playBgmNo);
            // After half a second, clicking the first top button focuses character 0. Then the
            // loading overlay fades out over 1.5 seconds and is deactivated so it stops covering
            // the screen.
            yield return new WaitForSeconds(0.5f);
            _view.topButtonsView.topButtons[0].button?.onClick?.Invoke();
            DOTween.To(() => _view.loadingCanvasGroup.alpha, num => _view.loadingCanvasGroup.alpha = num, 0, 1.5f).onComplete = () => { _view.loadingCanvasGroup.gameObject.SetActive(false); };
            yield break;
        }

        /// <summary>
        /// Runs until stopped by click release or a slider change. Each frame it sets the group's
        /// local position to the start position plus the pointer's movement, and copies the result
        /// into save data. Example: start (0, -26) with the pointer moved by (30, 10) gives (30,
        /// -16).
        /// </summary>
        private IEnumerator Drag()
        {
            while (true)
            {
                Vector2 moveDelta = _input.UI.Point.ReadValue<Vector2>() - _dragStartPostion;
                _dragMovieSettingData.charaWindowViews.movieGrp.transform.localPosition = _dragStartMoviePositon + moveDelta;
                Vector3 movePos = _dragMovieSettingData.charaWindowViews.movieGrp.transform.localPosition;
                MasterLoader.SaveData.charaPostionList[_dragMovieSettingData.charaNo].x = movePos.x;
                MasterLoader.SaveData.charaPostionList[_dragMovieSettingData.charaNo].y = movePos.y;
                yield return null;
            }
        }

        /// <summary>
        /// Builds the BGM address from the 1-based number, so 2 gives Audio/BGM/BGM2, and plays it
        /// with a 1-second fade-in.
        /// </summary>
        private static void PlayIndexBGM(int No)
        {
            string bgmName = $"Audio/BGM/BGM{No}";
            var param = new AudioManager.BgmManager.PlayParam();
            param.FadeInTime = 1.0f;
            N_AudioManager.Instance.BGM.Play(bgmName, param);
        }

        /// <summary>
        /// Does the same work as the SE slider listener set in PhaseIn. It reads the slider itself,
        /// not the volume argument, and converts 0 to 100 to 0 to 1.
        /// </summary>
        private void CharaSliderChange(float volume, MovieSettingData movieSettingData)
        {
            float volPar = movieSettingData.charaWindowViews.seSlider.mainSlider.value / 100.0f;
            MasterLoader.SaveData.charaVolumeList[movieSettingData.charaNo] = volPar;
            N_AudioManager.Instance.BGS.VolumeChange(movieSettingData.movieFileName, volPar);
            movieSettingData.charaWindowViews.seSlider.UpdateUI();
            if (_dragCol != null)
            {
                _view.StopCoroutine(_dragCol);
            }
        }

        /// <summary>
        /// Does the same work as the voice slider listener in PhaseIn. It applies the per-character
        /// factor before changing the playing voice volume.
        /// </summary>
        private void CharaSliderChangeVoice(float volume, MovieSettingData movieSettingData)
        {
            float volPar = movieSettingData.charaWindowViews.voiceSlider.mainSlider.value / 100.0f;
            MasterLoader.SaveData.charaVoiceVolumeList[movieSettingData.charaNo] = volPar;
            N_AudioManager.Instance.Voice.VolumeChange(movieSettingData.movieFileName, volPar * _charaVolSettings[movieSettingData.charaNo]);
            movieSettingData.charaWindowViews.voiceSlider.UpdateUI();
            if (_dragCol != null)
            {
                _view.StopCoroutine(_dragCol);
            }
        }

        /// <summary>
        /// Switches the layout. -1 shows all windows in their home slots at full volume. Any other
        /// value focuses that window: it is centered, enlarged and drawn on top, the others are
        /// dimmed to 20% volume, and the shared motion buttons and back sliders are wired to it.
        /// The top button count must not exceed the number of windows.
        /// </summary>
        public void TopChangeBtnAction(int btnNo)
        {
            // Sets both audio channels of one character to their saved level times volPar. Voice
            // also includes the per-character factor.
            void CharaVolumeSetting(MovieSettingData movieSettingData, float volPar)
            {
                float voiceBaseVol = MasterLoader.SaveData.charaVoiceVolumeList[movieSettingData.charaNo] * _charaVolSettings[movieSettingData.charaNo];
                N_AudioManager.Instance.Voice.VolumeChange(movieSettingData.movieFileName, voiceBaseVol * volPar);
                float baseVol = MasterLoader.SaveData.charaVolumeList[movieSettingData.charaNo];
                N_AudioManager.Instance.BGS.VolumeChange(movieSettingData.movieFileName, baseVol * volPar);
            }
            // Stored so the loopPointReached handler can dim end-clip audio for characters that
            // are not focused.
            _view.topButtonsView.charaNo = btnNo;
            float setTime = 0.3f;
            // The back sliders lose their listeners first. In the focus branch their values are
            // then set with no listener attached, so the sync does not loop back into the window
            // sliders.
            _view.charaMoviesView.backBlackView.seSliderView.slider.mainSlider.onValueChanged.RemoveAllListeners();
            _view.charaMoviesView.backBlackView.voiceSliderView.slider.mainSlider.onValueChanged.RemoveAllListeners();
            if (btnNo == -1)
            {
                _editMovieSettingData = null;
                DOTween.To(() => _view.charaMoviesView.backBlackView.canvasGroup.alpha, num => _view.charaMoviesView.backBlackView.canvasGroup.alpha = num, 0, setTime)
                    .onComplete = () => { _view.charaMoviesView.backBlackView.gameObject.SetActive(false); };
                _view.topButtonsView.allCharaBtn.SetOnSprite();
                //上部ボタン設定群
                for (int setNo = 0; setNo < _view.topButtonsView.topButtons.Count; setNo++)
                {
                    _view.topButtonsView.topButtons[setNo].SetBaseSprite();
                    _view.charaMoviesView.movieSettingDatas[setNo].charaWindowViews.canvas.sortingOrder = 0;
                }

                for (int charaNo = 0; charaNo < _view.charaMoviesView.movieSettingDatas.Count; charaNo++)
                {
                    MovieSettingData movieData = _view.charaMoviesView.movieSettingDatas[charaNo];
                    CharaWindowView setCharaMovieWin = _view.charaMoviesView.movieSettingDatas[charaNo].charaWindowViews;
                    {
                        var setPosData = _saveTransformData.GetPostionData(setCharaMovieWin.gameObject);
                        setCharaMovieWin.transform.DOLocalMove(setPosData.localPosition, setTime);
                        setCharaMovieWin.charaMaskImage.rectTransform.DOSizeDelta(setCharaMovieWin.firstSize, setTime);
                        // Raycasting on the windows is turned back on only in this branch. The
                        // focus branch turns it off for every window.
                        setCharaMovieWin.graphicRaycaster.enabled = true;
                    }
                    setCharaMovieWin.movieGrp.DOScale(Vector3.one * MasterLoader.SaveData.charaScaleList[charaNo], setTime);
                    CharaVolumeSetting(movieData, 1.0f);
                }
                return;
            }

            // The dark backdrop is activated before its fade-in, because the overview branch
            // deactivates it when its own fade-out completes.
            _view.charaMoviesView.backBlackView.gameObject.SetActive(true);
            DOTween.To(() => _view.charaMoviesView.backBlackView.canvasGroup.alpha, num => _view.charaMoviesView.backBlackView.canvasGroup.alpha = num, 1, setTime);
            var backBlackView = _view.charaMoviesView.backBlackView;
            var rightButtonsView = backBlackView.rightButtonsView;
            rightButtonsView.canvasGroup.alpha = 0;
            rightButtonsView.canvasGroup.DOFade(1, setTime);
            _view.topButtonsView.allCharaBtn.SetBaseSprite();
            //上部ボタン設定群
            for (int setNo = 0; setNo < _view.topButtonsView.topButtons.Count; setNo++)
            {
                CharaWindowView setCharaMovieWin = _view.charaMoviesView.movieSettingDatas[setNo].charaWindowViews;
                MovieSettingData movieData = _view.charaMoviesView.movieSettingDatas[setNo];
                if (btnNo == setNo) //押したキャラだけいじる
                {
                    // The focused window becomes the scroll and drag target right away, without
                    // waiting for a hover fade.
                    _editMovieSettingData = movieData;
                    _view.topButtonsView.topButtons[setNo].SetOnSprite();
                    // Sorting order 10 draws the focused window above the others, which are reset
                    // to 0.
                    setCharaMovieWin.canvas.sortingOrder = 10;
                    setCharaMovieWin.transform.DOLocalMove(Vector3.zero, setTime);
                    setCharaMovieWin.charaMaskImage.rectTransform.DOSizeDelta(setCharaMovieWin.maxSize, setTime);
                    CharaVolumeSetting(movieData, 1.0f);
                    //ボタンセット
                    for (int bNo = 0; bNo < rightButtonsView.buttons.Count; bNo++)
                    {
                        int pushNo = bNo;
                        SwitchBtnView setButton = rightButtonsView.buttons[bNo];
                        setButton.button.image.color = Color.white;
                        if (bNo == movieData.playVideoNo)
                        {
                            setButton.SetOnSprite();
                        }
                        else
                        {
                            setButton.SetBaseSprite();
                        }
                        // The old listeners are replaced so these shared buttons change only the
                        // focused character's motion. Their highlight follows that character's
                        // playVideoNo.
                        setButton.button.onClick.RemoveAllListeners();
                        setButton.button.onClick.AddListener(() =>
                        {
                            _view.StartCoroutine(MotionCngAction(movieData, pushNo));
                            foreach (var bt in rightButtonsView.buttons)
                            {
                                if (bt == setButton)
                                {
                                    bt.SetOnSprite();
                                }
                                else
                                {
                                    bt.SetBaseSprite();
                                }
                            }
                        });
                    }
                    var seSlider = backBlackView.seSliderView;
                    seSlider.text.text = movieData.charaWindowViews.seSlider.mainSlider.value.ToString();
                    // Mirrors the window slider's 0 to 100 value. Changes are written back to the
                    // window slider, whose own listener from PhaseIn stores the level and updates
                    // the audio.
                    seSlider.slider.mainSlider.value = movieData.charaWindowViews.seSlider.mainSlider.value;
                    seSlider.slider.mainSlider.onValueChanged.RemoveAllListeners();
                    seSlider.slider.mainSlider.onValueChanged.AddListener(value =>
                    {
                        movieData.charaWindowViews.seSlider.mainSlider.value = value;
                        seSlider.text.text = seSlider.slider.mainSlider.value.ToString();
                        seSlider.slider.UpdateUI();
                    });

                    var voiceSlider = backBlackView.voiceSliderView;
                    voiceSlider.text.text = movieData.charaWindowViews.voiceSlider.mainSlider.value.ToString();
                    voiceSlider.slider.mainSlider.value = movieData.charaWindowViews.voiceSlider.mainSlider.value;
                    voiceSlider.slider.mainSlider.onValueChanged.RemoveAllListeners();
                    voiceSlider.slider.mainSlider.onValueChanged.AddListener(value =>
                    {
                        movieData.charaWindowViews.voiceSlider.mainSlider.value = value;
                        voiceSlider.text.text = voiceSlider.slider.mainSlider.value.ToString();
                        voiceSlider.slider.UpdateUI();
                    });
                    // While focused, the character is shown at least at scale 1.0. For example, a
                    // saved 0.8 displays as 1.0. The saved value is left unchanged.
                    float scaleUpPr = MasterLoader.SaveData.charaScaleList[setNo];
                    if(scaleUpPr < 1.0f)
                    {
                        scaleUpPr = 1.0f;
                    }
                    setCharaMovieWin.movieGrp.DOScale(Vector3.one * scaleUpPr, setTime);
                    setCharaMovieWin.graphicRaycaster.enabled = false;
                    continue;
                }
                _view.topButtonsView.topButtons[setNo].SetBaseSprite();
                setCharaMovieWin.canvas.sortingOrder = 0;
                {
                    var setPosData = _saveTransformData.GetPostionData(setCharaMovieWin.gameObject);
                    setCharaMovieWin.transform.DOLocalMove(setPosData.localPosition, setTime);
                    setCharaMovieWin.charaMaskImage.rectTransform.DOSizeDelta(setCharaMovieWin.firstSize, setTime);
                }
                setCharaMovieWin.movieGrp.DOScale(Vector3.one * MasterLoader.SaveData.charaScaleList[setNo], setTime);
                // Non-focused characters drop to 20% of their saved volumes. For example, an SE
                // level of 0.5 plays at 0.1.
                CharaVolumeSetting(movieData, 0.2f);
                setCharaMovieWin.graphicRaycaster.enabled = false;
            }
            // Focusing an end window moves its inner neighbour into the end window's home slot.
            // For character 0, window 1 is sent to x = -580, and for character 3, window 2 is sent
            // to window 3's slot. This tween is issued after the loop already sent the neighbour
            // toward its own slot.
            if (btnNo == 0)
            {
                var setCharaMovieWin = _view.charaMoviesView.movieSettingDatas[0].charaWindowViews;
                var sideWin = _view.charaMoviesView.movieSettingDatas[1].charaWindowViews;
                sideWin.canvas.sortingOrder = 0;
                var setPosData = _saveTransformData.GetPostionData(setCharaMovieWin.gameObject);
                sideWin.transform.DOLocalMove(setPosData.localPosition, setTime);
                sideWin.charaMaskImage.rectTransform.DOSizeDelta(sideWin.firstSize, setTime);
            }
            if (btnNo == 3)
            {
                var setCharaMovieWin = _view.charaMoviesView.movieSettingDatas[3].charaWindowViews;
                var sideWin = _view.charaMoviesView.movieSettingDatas[2].charaWindowViews;
                sideWin.canvas.sortingOrder = 0;
                var setPosData = _saveTransformData.GetPostionData(setCharaMovieWin.gameObject);
                sideWin.transform.DOLocalMove(setPosData.localPosition, setTime);
                sideWin.charaMaskImage.rectTransform.DOSizeDelta(sideWin.firstSize, setTime);
            }
        }
    }
}
