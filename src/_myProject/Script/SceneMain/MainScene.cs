/*
 * Main scene controller. AwakeVoid copies the inspector trial flag into MasterLoader. Initialize
 * resets the phase view and waits for Addressables initialization. In builds the main phase around
 * that view and hands it to the phase manager. Its Param names the scene "Main".
 */
using System.Collections;
using System.Collections.Generic;
using Script.Addressable;
using UnityEngine;
using UnityEngine.SceneManagement;
using Dranonor;

using _myProject.Script._DataBase;
using _myProject.Script.SceneMain.Phase.Main;


namespace _myProject.Script.SceneMain
{
    public class MainScene : SceneBase<MainScene.Param>
    {
        public bool trialFlg;
        public MainMainPhaseView mainPhaseView;

        private MainMainPhase _mainPhase;
        
        public override void AwakeVoid()
        {
            // The first access to MasterLoader runs its static initializer, which loads or creates
            // the save data.
            MasterLoader.TrialFlg = trialFlg;
        }
        
        

        public override IEnumerator Initialize()
        {
            mainPhaseView.ViewReset();
            // The coroutine form returns at once if another scene has already initialized
            // Addressables.
            yield return AddressableAsset.Initialize();
        }

        public override IEnumerator Apply(Param param)
        {
            yield break;
        }

        public override IEnumerator In()
        {
            // A new phase object is created each time In runs.
            _mainPhase = new MainMainPhase(mainPhaseView);
            
            scenePhaseManager.CngPhase(_mainPhase);
            yield break;
        }


        public override IEnumerator Out()
        {
            yield return base.Out();
        }

        public class Param : SceneParam
        {
            public override string SceneName => "Main";
        }
    }
}
