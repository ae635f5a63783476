/*
 * Shows the wind readout and a 3D wind arrow and particle effect during a match. Intial finds the
 * view's wind widgets, the dedicated wind camera and the arrow object, and turns them on only when
 * the game's wind direction is non-zero. SetWinParticle then aims the wind camera like the current
 * gameplay camera, points the arrow and the particle along the wind, and attaches the particle in
 * front of the keeper or shooter camera. OnLeave and a replayed shooter run hide the readout
 * again, and OnLeave also destroys the particle.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Google.Protobuf;
using Pk2Proto;

public class VC_wind : ViewComponetBase
{
    public GameObject windParticleOrigin;
    public GameObject windParticle;
    private GameObject arrowObj;
    private Camera myCamera;
    private RawImage windImage;
    private Text windValueText;
    private Text windTitleText;
    private Transform wind;

    #region 处理风
    /// <summary>
    /// Requires an ancestor whose name starts with "gameview", in any letter case, because the
    /// widgets are searched for beneath it.
    /// </summary>
    public override void Intial(params object[] paras)
    {
        base.Intial();
        if (windParticleOrigin == null)
            windParticleOrigin = ResourceManager.Instance.Load<GameObject>("Effects/package/MyWind");

        Transform trans = this.transform;
        while (!trans.name.ToLower().StartsWith("gameview"))
        {
            trans = trans.parent;
        }
        if (myCamera == null)
        {
            // Found once by name and cached, so later calls reuse the same camera.
            myCamera = GameObject.Find("WindCamera").GetComponent<Camera>();
        }
        wind = trans.transform.FindChildRecursive("WindBg", false);
        windImage = trans.FindChildRecursive("WindImage", false).GetComponent<RawImage>();
        windValueText = windImage.transform.Find("WindValueText").GetComponent<Text>();
        windTitleText = windImage.transform.Find("WindTitleText").GetComponent<Text>();
        windTitleText.text = (string) Singleton<TextManager>.Instance["TXT_00485"];

        // Everything starts hidden and is turned back on below only when wind is present.
        wind.gameObject.SetActive(false);
        myCamera.enabled = false;
        float displayWind = Court.GetCourt().GetDisplayWind();
        // Shows one decimal place, so a wind of 3.46 reads 3.5km/h.
        windValueText.text = displayWind.ToString("F1") + "km/h";

        //设置箭头物体
        if (GameObject.Find("MyArrow") != null)
        {
            // An arrow named MyArrow that is already in the scene is reused, so repeated setups do
            // not stack copies.
            arrowObj = GameObject.Find("MyArrow").gameObject;
        }
        else
        {
            GameObject go = ResourceManager.Instance.Load<GameObject>("UIPrefab/MyArrow");
            arrowObj = UnityEngine.Object.Instantiate(go);
            arrowObj.name = "MyArrow";
            // The new arrow is renamed so the lookup above finds it next time, and it is put on
            // the Wind layer.
            arrowObj.layer = LayerMask.NameToLayer("Wind");
        }

        //初始特效是关闭的
        if (Game.Instance.myWindDirection == Vector3.zero)
        {
            wind.gameObject.SetActive(false);
            myCamera.enabled = false;
        }
        else
        {
            #region 设置特效父物体
            if (windParticle == null)
            {
                // Created only once per component; later setups keep the existing instance.
                windParticle = UnityEngine.Object.Instantiate(windParticleOrigin);
                windParticle.transform.localScale = Vector3.one;
                windParticle.name = "windParticle";
            }
            #endregion

            wind.gameObject.SetActive(true);
            windImage.gameObject.SetActive(true);
            windValueText.gameObject.SetActive(true);
            windTitleText.gameObject.SetActive(true);
            myCamera.enabled = true;
        }

        //设置风矢量特效位置
        SetWinParticle();

    }

    /// <summary>
    /// 有风时设置风矢量特效位置
    /// </summary>
    private void SetWinParticle()
    {
        // Leaves everything unchanged when there is no wind, no current camera, or no wind camera
        // or arrow; the wind check also ensures that Intial has created windParticle.
        if (Game.Instance.myWindDirection == Vector3.zero)
        {
            return;
        }
        if (CameraManager.Instance.CurrentCamera == null)
        {
            return;
        }
        if (myCamera == null || arrowObj == null)
        {
            return;
        }
        //设置风箭头相机的位置
        myCamera.transform.position = CameraManager.Instance.CurrentCamera.transform.position;
        Vector3 vecRotation = CameraManager.Instance.CurrentCamera.transform.rotation.eulerAngles;
        if (Game.Instance.GameMode == E_GAME_MODE.EGM_SHOOTING)
        {
            // Only the pitch is fixed, at 20 degrees when shooting and 10 otherwise, while yaw and
            // roll follow the gameplay camera so the arrow is seen from the same heading.
            myCamera.transform.rotation = Quaternion.Euler(20, vecRotation.y, vecRotation.z);
        }
        else
        {
            myCamera.transform.rotation = Quaternion.Euler(10, vecRotation.y, vecRotation.z);
        }

        //设置风箭头的位置
        arrowObj.transform.forward = Game.Instance.myWindDirection.normalized;
        // Placed 0.6 units below the wind camera's first child.
        arrowObj.transform.position = myCamera.transform.GetChild(0).position + Vector3.down * 0.6f;

        //设置风的特效位置
        windParticle.transform.forward = Game.Instance.myWindDirection.normalized;

        if (myPlayer.IsKeeper)
        {
            Camera cm = CameraManager.Instance.GetCamera(CameraManager.CameraType.KeeperCamera);
            windParticle.transform.SetParent(cm.transform);
            windParticle.transform.localPosition = Vector3.zero;
            // A transform's own forward expressed in its local space is (0, 0, 1), so the particle
            // ends up 1.2 units straight ahead of the camera.
            Vector3 vec = cm.transform.InverseTransformDirection(cm.transform.forward);
            windParticle.transform.localPosition += vec * 1.2f;
        }
        else
        {
            Camera cm = CameraManager.Instance.GetCamera(CameraManager.CameraType.ShootCamera);
            windParticle.transform.SetParent(cm.transform);
            windParticle.transform.localPosition = Vector3.zero;
            Vector3 vec = cm.transform.InverseTransformDirection(cm.transform.forward);
            windParticle.transform.localPosition += vec * 1.2f;
        }

    }

    public override void OnLeave()
    {
        base.OnLeave();
        // A null windImage means Intial never reached the widget lookup, so there is nothing to
        // hide.
        if (windImage != null)
        {
            windImage.gameObject.SetActive(false);
            windValueText.gameObject.SetActive(false);
            wind.gameObject.SetActive(false);
            myCamera.enabled = false;
        }

        if(windParticle!=null)
        {
            // The particle system is stopped before its object is destroyed.
            windParticle.GetComponentInChildren<ParticleSystem>().Stop();
            UnityEngine.Object.Destroy(windParticle.gameObject);
        }
    }


    public override void ReciveMessage(IMessage message)
    {
        base.ReciveMessage(message);

        OPCODE_GAME opCode = message.OpCode();
        switch (opCode)
        {
           case OPCODE_GAME.MsgShooterStartRun:
                {
                    var clientMsg = message as ClientInnerMsg;
                    // Only a run flagged as a replay hides the readout and the wind camera; other
                    // runs leave them as they are.
                    if (clientMsg.Get<bool>("replay"))//reset
                    {
                               windImage.gameObject.SetActive(false);
                               wind.gameObject.SetActive(false);
                               myCamera.enabled = false;
                    } 
                    
                    break;
                }
            default:
                break;
        }
    }
	#endregion
}
