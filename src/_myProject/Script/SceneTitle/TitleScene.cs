/*
 * Title scene controller. Applying parameters does nothing, and entering the scene hands a new
 * TitleMainPhase to the phase manager. Its Param names the scene "Title".
 */
using System.Collections;
using System.Collections.Generic;
using Script.Addressable;
using UnityEngine;
using UnityEngine.SceneManagement;
using _myProject.Script._DataBase;
using  Dranonor;
using _myProject.Script.SceneTitle.Phase.Main;

namespace _myProject.Script.SceneTitle
{
    public class TitleScene : SceneBase<TitleScene.Param>
    {
        public override IEnumerator Apply(Param param)
        {
            yield break;
        }

        public override IEnumerator In()
        {
            scenePhaseManager.CngPhase(new TitleMainPhase());
            yield break;
        }
        
        
        public class Param : SceneParam
        {
            public override string SceneName => "Title";
        }


      
    }
}
