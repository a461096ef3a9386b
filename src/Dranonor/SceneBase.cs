/*
 * Base for a scene's root component. Awake creates the phase manager and calls AwakeVoid. Start
 * runs Initialize, Apply and In in order as one coroutine, and each update callback forwards to
 * the current phase. Subclasses override the hooks, and only Apply must be written.
 */
using System.Collections;
using Dranonor.Phase;
using UnityEngine;

namespace Dranonor
{
    /// <summary>
    /// シーンの引数。SceneName でシーンを指す。
    /// </summary>
    public abstract class SceneParam
    {
        public abstract string SceneName { get; }
    }

    /// <summary>
    /// シーンの開始点。Start で Initialize、Apply、In の順に流す。
    /// </summary>
    public abstract class SceneBase<TParam> : MonoBehaviour where TParam : SceneParam, new()
    {
        public ScenePhaseManager scenePhaseManager { get; private set; }

        private void Awake()
        {
            // Created before AwakeVoid, so subclasses can already use it there; Host reads this
            // property by reflection.
            scenePhaseManager = new ScenePhaseManager(this);
            AwakeVoid();
        }

        private void Start()
        {
            StartCoroutine(SceneStart());
        }

        private IEnumerator SceneStart()
        {
            // Each step is yielded, so each waits for the previous one to finish.
            yield return Initialize();
            // 引数を受け渡す仕組みはまだ無いので、新しい TParam を渡す
            yield return Apply(new TParam());
            yield return In();
        }

        private void Update()
        {
            scenePhaseManager.Update();
        }

        private void FixedUpdate()
        {
            scenePhaseManager.FixedUpdate();
        }

        private void LateUpdate()
        {
            scenePhaseManager.LateUpdate();
        }

        public virtual void AwakeVoid()
        {
        }

        public virtual IEnumerator Initialize()
        {
            yield break;
        }

        public abstract IEnumerator Apply(TParam param);

        public virtual IEnumerator In()
        {
            yield break;
        }

        /// <summary>
        /// 現在のフェーズを終了する
        /// </summary>
        public virtual IEnumerator Out()
        {
            // Ends the current phase without starting another one, so afterwards no phase receives
            // updates.
            yield return scenePhaseManager.EndPhase();
        }
    }
}
