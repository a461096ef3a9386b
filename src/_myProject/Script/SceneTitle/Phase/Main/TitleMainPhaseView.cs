/*
 * Empty MonoBehaviour with no fields or methods of its own.
 */
using DG.Tweening;
using UnityEngine;

namespace _myProject.Script.SceneTitle.Phase.Main
{
    public class TitleMainPhaseView : MonoBehaviour
    {


    }
}
