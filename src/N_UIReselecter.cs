using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// When the EventSystem selection becomes null, the last selected object is selected again.
/// </summary>
public class N_UIReselecter : MonoBehaviour
{
    [HideInInspector]
    public GameObject previousSelection;
    private IEnumerator preIEnumerator1;
    private IEnumerator preIEnumerator2;

    private void Awake()
    {
        // Created once so OnDisable stops the same instances OnEnable started; re-enabling resumes
        // them.
        preIEnumerator1 = PreviousSelectionSetting();
        preIEnumerator2 = RestrictSelection();
    }

    void OnEnable()
    {
        StartCoroutine(preIEnumerator1);
        StartCoroutine(preIEnumerator2);
    }

    private void OnDisable()
    {
        StopCoroutine(preIEnumerator1);
        StopCoroutine(preIEnumerator2);
    }

    IEnumerator PreviousSelectionSetting()
    {

        while (true)
        {
            if (EventSystem.current.currentSelectedGameObject != null)
            {
                previousSelection = EventSystem.current.currentSelectedGameObject;
            }

            yield return null;
        }
    }

    IEnumerator RestrictSelection()
    {

        while (true)
        {
            // Waits until nothing is selected, then restores; previousSelection keeps the last
            // non-null selection.
            yield return new WaitUntil(() => EventSystem.current.currentSelectedGameObject == null);

            if (previousSelection != null)
            {
                EventSystem.current.SetSelectedGameObject(previousSelection);
            }
        }
    }
}
