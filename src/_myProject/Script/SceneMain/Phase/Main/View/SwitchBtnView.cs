/*
 * Provides a switch button that tints its image on hover and swaps between base and on sprites. At
 * Start it shows or hides a trial marker according to MasterLoader.TrialFlg.
 */
using _myProject.Script._DataBase;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace _myProject.Script.SceneMain.Phase.Main.View
{
    public class SwitchBtnView : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {
        public Button button;
        public Color overColor;
        public Sprite baseSprite;
        public Sprite onSprite;
        
        public bool trialEnable;
        public GameObject trialObject;

        void Start()
        {
            // Does nothing without a trial object. A button not flagged for trial always hides the
            // marker. A flagged one shows the marker and is disabled while TrialFlg is true.
            if (this.trialObject != null) 
            {
                if (!this.trialEnable)
                {
                    this.trialObject.SetActive(false);
                }
                else
                {
                    this.trialObject.SetActive(MasterLoader.TrialFlg);
                    // When TrialFlg is false, the button stays usable and the marker stays hidden.
                    this.button.interactable = !MasterLoader.TrialFlg;
                }
            }
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            this.button.image.color = this.overColor;
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            // Resets to white rather than to the color it had before the pointer entered.
            this.button.image.color = Color.white;
        }

        /// <summary>
        /// Sprite swaps leave the hover tint untouched, because color and sprite change
        /// independently.
        /// </summary>
        public void SetOnSprite()
        {
            this.button.image.sprite = this.onSprite;
        }

        public void SetBaseSprite()
        {
            this.button.image.sprite = this.baseSprite;
        }
    }

}
