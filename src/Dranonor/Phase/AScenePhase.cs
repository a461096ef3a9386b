/*
 * Scene phases each have optional enter and exit coroutines plus per-frame hooks.
 * ScenePhaseManager holds the current phase and forwards the scene's Update, FixedUpdate and
 * LateUpdate to it. On a change it runs the old phase's PhaseEnd and then the new phase's PhaseIn,
 * in one coroutine on the scene.
 */
using System.Collections;
using UnityEngine;

namespace Dranonor.Phase
{
    /// <summary>
    /// シーン内のフェーズの基底
    /// </summary>
    public abstract class AScenePhase
    {
        public virtual IEnumerator PhaseIn()
        {
            yield break;
        }

        public virtual IEnumerator PhaseEnd()
        {
            yield break;
        }

        public virtual void PhaseUpdate()
        {
        }

        public virtual void PhaseFixedUpdate()
        {
        }

        public virtual void PhaseLateUpdate()
        {
        }
    }

    /// <summary>
    /// 現在のフェーズを持ち、シーンの Update 系から呼び出す
    /// </summary>
    public class ScenePhaseManager
    {
        private readonly MonoBehaviour _scene;

        public AScenePhase CurrentPhase { get; private set; }

        public ScenePhaseManager(MonoBehaviour scene)
        {
            _scene = scene;
        }

        /// <summary>
        /// 現在のフェーズを終了し、新しいフェーズの PhaseIn をシーン上のコルーチンで流す
        /// </summary>
        public void CngPhase(AScenePhase phase)
        {
            var endPhase = CurrentPhase;
            // Switched before the coroutine runs, so the new phase's update hooks already fire
            // while the old PhaseEnd or the new PhaseIn is still in progress.
            CurrentPhase = phase;
            _scene.StartCoroutine(CngPhaseCoroutine(endPhase, phase));
        }

        private IEnumerator CngPhaseCoroutine(AScenePhase endPhase, AScenePhase phase)
        {
            // Yielding an IEnumerator runs it as a nested coroutine, so PhaseIn starts only after
            // PhaseEnd has finished.
            if (endPhase != null) yield return endPhase.PhaseEnd();
            yield return phase.PhaseIn();
        }

        public IEnumerator EndPhase()
        {
            var endPhase = CurrentPhase;
            // Because this is an iterator, nothing here happens until the caller runs it. At that
            // point the phase is cleared first, so no update hook reaches it while it ends.
            CurrentPhase = null;
            if (endPhase != null) yield return endPhase.PhaseEnd();
        }

        public void Update()
        {
            CurrentPhase?.PhaseUpdate();
        }

        public void FixedUpdate()
        {
            CurrentPhase?.PhaseFixedUpdate();
        }

        public void LateUpdate()
        {
            CurrentPhase?.PhaseLateUpdate();
        }
    }
}
