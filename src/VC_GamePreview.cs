/*
 * Poses the players for a game preview and moves the preview camera from its Start child to its
 * End child over 3 s. The local player stands at the keeper dummy, facing the goal's direction.
 * The opponent stands at the left shooter dummy, facing +X. OnLeave restores the camera's saved
 * position and disables it. The tween's completion callback is empty.
 */
using DG.Tweening;
using PK2;
using UnityEngine;
internal class VC_GamePreview : ViewComponetBase
{
    private Vector3 oldPos;
    private Camera previewCamera;

    public override void Intial(params object[] paras)
    {
        base.Intial();

        myPlayer.SetPosition(Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyGK).GetPosition());
        oppPlayer.SetPosition(Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyShootL).GetPosition());

        // FromToRotation turns the model's local up axis (0,1,0) onto the goal's facing direction.
        Quaternion rotation1 = Quaternion.FromToRotation(new Vector3(0, 1, 0), goal.GetTowardDir());
        myPlayer.SetRotation(rotation1);

        Quaternion rotation2 = Quaternion.FromToRotation(new Vector3(0, 1, 0), new Vector3(1, 0, 0));
        oppPlayer.SetRotation(rotation2);

        previewCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.PreviewCamera);
        // Saved before the tween moves the camera, so OnLeave can put it back.
        oldPos = previewCamera.transform.position;
        previewCamera.gameObject.SetActive(true);
        previewCamera.enabled = true;
        // Start and End are read once, as world positions, before the camera moves. This keeps the
        // path fixed even though they are children of the camera.
        Vector3 start = previewCamera.transform.Find("Start").transform.position;
        Vector3 end = previewCamera.transform.Find("End").transform.position;
        Vector3[] v = new Vector3[2] { start, end };
        previewCamera.transform.DOPath(v, 3f).onComplete = RedirectToIntroView;
    }

    void RedirectToIntroView()
    {
    }

    public override void OnLeave()
    {
        base.OnLeave();
        previewCamera.transform.position = oldPos;
        previewCamera.enabled = false;
        previewCamera.gameObject.SetActive(false);
    }
}
