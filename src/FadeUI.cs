using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// RawImageにアタッチ
/// Maskを必ずつける
/// 画像をフェードすることができる　シェーダーが必要　Maskつける
/// BG
/// </summary>
[RequireComponent(typeof(RawImage))]
[RequireComponent(typeof(Mask))]
public class FadeUI : MonoBehaviour, IFade
{
    [SerializeField, Range(0, 1f)]
    private float cutoutRange;

#if UNITY_EDITOR
    [SerializeField]
    Text debugText;
#endif
    [SerializeField]
    Material mat;
    [SerializeField]
    RenderTexture rt;
    [SerializeField]
    Texture texture;

    public float Range
    {
        set
        {
            cutoutRange = value;
            UpdateMaskCutout(cutoutRange);
#if UNITY_EDITOR
            if (debugText == null) return;
            debugText.text = "FadeRange:" + value;
#endif
        }

        get { return cutoutRange; }
    }

    //テクスチャをshaderで表示と切り替え
    void UpdateMaskCutout(float range)
    {
        mat.SetFloat("_Range", range);

        Graphics.Blit(texture, rt, mat);

        //これが留意点　
        Behaviour behaviour = GetComponent<Mask>();
        behaviour.enabled = false;
        behaviour.enabled = true;
    }


}
