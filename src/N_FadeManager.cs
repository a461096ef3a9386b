/*
 * Forwards fade requests to an N_Fade on the same object. Every call does nothing when none was
 * found in Start, including calls made before Start has run.
 */
using UnityEngine;

public class N_FadeManager : Dranonor.Singleton_MonoBehaviour<N_FadeManager>
{
    private N_Fade _nFade;

    void Start()
    {
        _nFade = GetComponent<N_Fade>();
    }

    public void FadeIn(float time)
    {
        if (_nFade == null) return;
        _nFade.FadeIn(time);
    }

    public void FadeIn(float time, System.Action action)
    {
        if (_nFade == null) return;
        _nFade.FadeIn(time, action);
    }

    public void FadeOut(float time)
    {
        if (_nFade == null) return;
        _nFade.FadeOut(time);
    }

    public void FadeOut(float time, System.Action action)
    {
        if (_nFade == null) return;
        _nFade.FadeOut(time, action);
    }

    public void SetFadeTexture(string resoucesPath)
    {
        if (_nFade == null) return;
        // A path with no texture under Resources yields null, which is still passed on as the mask
        // texture.
        Texture NextTxt = Resources.Load(resoucesPath, typeof(Texture)) as Texture;
        _nFade.Fade_ImgSet(NextTxt);
    }

    public void SetFadeColor(Color color)
    {
        if (_nFade == null) return;
        _nFade.Fade_Color(color);
    }
}
