// Stand-in for the Asset Store package Modern UI Pack (Michsky.MUIP).
using UnityEngine;
using UnityEngine.UI;

namespace Michsky.MUIP
{
    public class SliderManager : MonoBehaviour
    {
        public Slider mainSlider;

        /// <summary>Refreshes the slider's own look after a change; this stand-in draws nothing.</summary>
        public void UpdateUI() { }
    }
}
