/*
 * Plays two preview camera clips in sequence, StadiumPreview1 then StadiumPreview2, chaining them
 * through AnimationManager callbacks. When the second ends, it tells the game the intro is done
 * and switches to the PVE game view with the config it was given. With useFixupdateMode set, the
 * Animator is disabled and stepped by hand in OnFixedUpdate using the game's own delta time.
 */
using DG.Tweening;
using PK2;
using Pk2Proto;
using UnityEngine;

public class VC_PveCourtPreview : ViewComponetBase
    {
         private Animator previewCameraAnimator;
        private AnimationEventInfo preview1Info;
        private AnimationEventInfo preview2Info;
        private PVEBaseConfig pveBaseConfig;
        
        /// <summary>
        /// True here, so the Animator advances only through OnFixedUpdate.
        /// </summary>
        private bool useFixupdateMode = true;
        
        public override void Intial(params object[] paras)
        {
            base.Intial(paras);
            // The config is optional; without it pveBaseConfig stays null and null is passed on to
            // the next view.
            if (paras.Length > 0)
            {
                pveBaseConfig = paras[0] as PVEBaseConfig;
            }
            CameraManager.Instance.SwitchCamera(CameraManager.CameraType.PreviewCamera);
            Camera previewCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.PreviewCamera);
            previewCameraAnimator = previewCamera.GetComponent<Animator>();
            if (useFixupdateMode)
            {
                previewCameraAnimator.enabled = false;
            }
            else
            {
                
                previewCameraAnimator.enabled = true;
            }
            preview1Info = new AnimationEventInfo(previewCameraAnimator, 1, "StadiumPreview1", OnPreview1Complete);
			AnimationManager.Instance.AddAnimationEvent(preview1Info);
			previewCameraAnimator.Play("StadiumPreview1");
        }

        private void OnPreview1Complete(AnimationEventInfo obj)
        {
            preview2Info = new AnimationEventInfo(previewCameraAnimator, 1f, "StadiumPreview2", OnPreview2Complete);
			AnimationManager.Instance.AddAnimationEvent(preview2Info);
			previewCameraAnimator.Play("StadiumPreview2");
        }
        private void OnPreview2Complete(AnimationEventInfo obj)
        {
            // Both events are removed once the sequence ends, so AnimationManager keeps no
            // callbacks into this component.
            AnimationManager.Instance.RemoveAnimationEvent(preview1Info);
            AnimationManager.Instance.RemoveAnimationEvent(preview2Info);
            var playerIntroFinishedMsg = new PlayerIntroFinishedMsg();
            Singleton<Game>.Instance.SendExternalMsg(playerIntroFinishedMsg);
            Singleton<ViewManager>.Instance.SwitchView("GameCore/PveGameView6", pveBaseConfig);
        }

        public override void OnFixedUpdate()
        {
            if (useFixupdateMode)
            {
                previewCameraAnimator.Update(PK2.Time.DeltaTimeS);
            }
        }
    }
