/*
 * Writes a frame-rate readout every frame to a legacy Text and/or a TextMeshPro text on the same
 * object, skipping whichever is absent.
 */
using System;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.UI;
using TMPro;

public class FPSViewer : MonoBehaviour
{
    private Text _nText;
    private TextMeshProUGUI _tmpText;
    // Use this for initialization
    void Start()
    {
        _nText = GetComponent<Text>();
        _tmpText = GetComponent<TextMeshProUGUI>();
    }

    // Update is called once per frame
    void Update()
    {
        // At 0.016 s per frame, 1/0.016 = 62.5 rounds to 62, which the cap then lowers to 60.
        int fps = (int)Math.Round(1 / Time.deltaTime);

        if(fps > 60){
            fps = 60;
        }

        if (_nText != null) _nText.text = "FPS:" + fps.ToString();
        if (_tmpText != null) _tmpText.text = "FPS:" + fps.ToString();
    }
}
