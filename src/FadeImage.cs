/*
 * A UI graphic whose cutout range and mask texture live in serialized fields. Setting them through
 * the properties also copies the values to the material's "_Range" and "_MaskTex".
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// N_Fade が動かすフェード用の画像
/// Range とマスク画像をマテリアルに渡す（シェーダーが必要）
/// </summary>
public class FadeImage : Graphic, IFade
{
    [SerializeField, Range(0, 1f)]
    private float cutoutRange;

    [SerializeField]
    private Texture _maskTexture;

    public float Range
    {
        set
        {
            cutoutRange = value;
            // The Range attribute limits only the inspector; this setter passes any value through
            // to the material.
            material.SetFloat("_Range", cutoutRange);
        }

        get { return cutoutRange; }
    }

    public Texture maskTexture
    {
        set
        {
            _maskTexture = value;
            material.SetTexture("_MaskTex", _maskTexture);
        }

        get { return _maskTexture; }
    }
}
