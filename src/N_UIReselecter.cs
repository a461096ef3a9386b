/*
 * Keeps the UI from ending up with nothing selected. One coroutine records the last non-null
 * selection each frame. The other waits until the selection becomes null and restores the recorded
 * object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class N_UIReselecter : MonoBehaviour
{
    [HideInInspector]
    public GameObject previousSelection;
    private IEnumerator previousSelectionCoroutine;
    private IEnumerator restrictSelectionCoroutine;

    private void Awake()
    {
        // The iterators are built once, so after a disable and re-enable each resumes where it
        // paused instead of starting over.
        previousSelectionCoroutine = PreviousSelectionSetting();
        restrictSelectionCoroutine = RestrictSelection();
    }

    void OnEnable()
    {
        StartCoroutine(previousSelectionCoroutine);
        StartCoroutine(restrictSelectionCoroutine);
    }

    private void OnDisable()
    {
        StopCoroutine(previousSelectionCoroutine);
        StopCoroutine(restrictSelectionCoroutine);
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
            // The condition is re-checked each frame until some click or action clears the
            // selection.
            yield return new WaitUntil(() => EventSystem.current.currentSelectedGameObject == null);

            if (previousSelection != null)
            {
                EventSystem.current.SetSelectedGameObject(previousSelection);
            }
        }
    }
}
