/*
 * Main phase of the title scene. Every lifecycle hook here only calls the AScenePhase version, so
 * it behaves exactly like the base phase and adds nothing of its own.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Dranonor;
using Dranonor.Phase;
using _myProject.Script._DataBase;
using _myProject.Script.SceneMain;
using _myProject.Script.SceneMain.Phase.Main;
using DG.Tweening;

namespace _myProject.Script.SceneTitle.Phase.Main
{
    public class TitleMainPhase : AScenePhase
    {
        #region IEnumerators

        public override IEnumerator PhaseIn()
        {
            yield return base.PhaseIn();

        }


        public override IEnumerator PhaseEnd()
        {
            yield return base.PhaseEnd();
        }

        #endregion

        #region Public Methods

        public override void PhaseUpdate()
        {
            base.PhaseUpdate();

        }


        public override void PhaseFixedUpdate()
        {
            base.PhaseFixedUpdate();
        }
        
        public override void PhaseLateUpdate()
        {
            base.PhaseLateUpdate();
        }

  

        #endregion

    }
}
