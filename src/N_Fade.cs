/*
 * Drives the Range of a FadeImage on the same object over a given time, from 1 down to 0 for a
 * fade out and from 0 up to 1 for a fade in, then runs an optional callback. Each public fade call
 * first stops every coroutine on this component, so only the latest fade runs and a cancelled
 * fade's callback never fires. Start and OnValidate look up the FadeImage and push the stored
 * range, 0 by default, to it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class N_Fade : MonoBehaviour
{
    private FadeImage _fade;
    private float _cutoutRange;

    // Start is called before the first frame update
    void Start()
    {
        Init();

        _fade.Range = _cutoutRange;
    }

    void Init()
    {
        //FadeImage取得
        _fade = GetComponent<FadeImage>();
    }

    /// <summary>
    /// インスペクター専用
    /// </summary>
    void OnValidate()
    {
        Init();

        if (_fade != null)
        {

            _fade.Range = _cutoutRange;
        }
    }


    IEnumerator FadeoutCoroutine(float time, System.Action action)
    {
        float _addTime = 0;
        while (_addTime < time)
        {
            // Advances by the frame's time, so the fade takes the requested time at any frame rate.
            _addTime += Time.deltaTime;
            // With time 2 and 0.5 s elapsed, the range is 1 - 0.25 = 0.75.
            _cutoutRange = 1 - (_addTime / time);
            _fade.Range = _cutoutRange;

            yield return null;
        }

        // The last loop step can overshoot, for example time 1 with 1.02 s elapsed gives -0.02, so
        // the end value is set exactly. With a time of 0 or less the loop is skipped and this runs
        // at once.
        _cutoutRange = 0;
        _fade.Range = _cutoutRange;

        action?.Invoke();
    }

    IEnumerator FadeinCoroutine(float time, System.Action action)
    {
        float _addTime = 0;
        while (_addTime < time)
        {
            _addTime += Time.deltaTime;
            _cutoutRange = (_addTime / time);
            _fade.Range = _cutoutRange;

            yield return null;
        }

        _cutoutRange = 1;
        _fade.Range = _cutoutRange;

        action?.Invoke();
    }

    //引数
    //１　時間
    public Coroutine FadeOut(float time)
    {
        return FadeOut(time, null);
    }

    //引数
    //１　時間　２　Fade後動作
    public Coroutine FadeOut(float time, System.Action action)
    {
        StopAllCoroutines();

        return StartCoroutine(FadeoutCoroutine(time, action));
    }

    //引数:1
    //1:時間
    public Coroutine FadeIn(float time)
    {
        return FadeIn(time, null);
    }

    //引数
    //１　時間　２　Fade後動作
    public Coroutine FadeIn(float time, System.Action action)
    {
        StopAllCoroutines();

        return StartCoroutine(FadeinCoroutine(time, action));
    }

    //引数
    //１　テクスチャ
    public void Fade_ImgSet(Texture _SetTxt)
    {
        _fade.maskTexture = _SetTxt;
    }

    public void Fade_Color(Color color)
    {
        _fade.color = color;
    }
}
