/*
 * Runs one clickable 3D tile in a reward pick: when the player's diamonds cover the tile's cost, a
 * click flies the ball onto the tile, then spins it and launches fireworks. OnClick and BaziFlip
 * both lead to Instance_OnArriveEndPos, which sets startRotate. Update then turns the tile until
 * totalTime passes, snaps it flat and dispatches MsgBaZiPlayEnd with the tile's position mapped
 * into UI space. UseAllBall sets the cost and places a cost label over the tile. Labels from every
 * instance share the static diamondObjList and are removed as soon as any tile is opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Pk2Proto;
using UnityEngine.SceneManagement;

public class CubeEventItemBind : MonoBehaviour
{
	public string paramStr = string.Empty;
	/// <summary>
	/// Shared by all tiles; filled by UseAllBall and emptied by OnClick or BaziFlip, so opening one
	/// tile removes every tile's cost label.
	/// </summary>
	public static List<GameObject> diamondObjList =  new List<GameObject>();

	private GameObject g;
	private static int i;

    private Camera back3DCamera;
    private Camera uiCamera;

    public bool isOnclick = false;

    private GameObject needDiamondObj;
    private Transform canvas;

    private Material bazi2;
    /// <summary>
    /// Static, so one gold ball serves all tiles; it is made from orign on the first paid click and
    /// only removed by DestroyGoldBall.
    /// </summary>
    private static GameObject goldBall;

    /// <summary>
    /// Set by UseAllBall; while it stays 0, any diamond balance passes the check in OnClick.
    /// </summary>
    private int needExtraCount = 0;

    private GameObject orign;

    private bool startRotate = false;

    private ParticleSystem fireWorkOrigin;

    private float time = 0; 

    private float totalTime = 0;

    private float stadTime = 0.5f;

    private List<ParticleSystem> parList = new List<ParticleSystem>();

    /// <summary>
    /// Degrees per second handed to Rotate in Update; with totalTime it fixes the spin, e.g. 540
    /// for 1 s on a click, 360 for 0.5 s (about 180 degrees) on BaziFlip.
    /// </summary>
    private float rotateTimes = 1;

    /// <summary>
    /// Loads the prefabs, material and cameras that OnClick, UseAllBall and Update rely on; the
    /// canvas is looked up by the object name "Canvas".
    /// </summary>
    void Awake()
    {
        orign = ResourceManager.Instance.Load<GameObject>("GoldBall");
        if (fireWorkOrigin == null)
        {
            fireWorkOrigin = ResourceManager.Instance.Load<ParticleSystem>("Effects/Fireworks");
        }
        if (canvas == null)
        {
            canvas = GameObject.Find("Canvas").transform;
        }
        if (back3DCamera == null)
        {
            back3DCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.Back3DCamera);
        }
        if (uiCamera == null)
        {
            uiCamera = CameraManager.Instance.GetCamera(CameraManager.CameraType.UICamera);
        }
        needDiamondObj = ResourceManager.Instance.Load<GameObject>("UIPrefab/ViewComponet/NeedDiamondObject");
        if (bazi2 == null)
        {
            bazi2 = ResourceManager.Instance.Load<Material>("bazi2");
        }
    }
	
	public void OnClick()
	{
        //如果弹出费用消耗确认窗口，则点击无效
        if (GameObject.Find("GW_PromptBox(Clone)") != null)
        {
            return;
        }
        //禁止重复点击
        if (!GetComponent<CubeEventItemBind>().enabled)
        {
            return;
        }
        var otherList = transform.parent.GetComponentsInChildren<CubeEventItemBind>();
        otherList.Where(s => s != this).ToList().ForEach(s => s.enabled = false);
        //拥有的钻石总数
        if (Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Diamond >= needExtraCount)
        {
            if (goldBall == null)
            {
                goldBall = GameObject.Instantiate<GameObject>(orign);
                Ball.GetBall().ChangeModel(goldBall, true);
            }

            GetGameReward gif = new GetGameReward();
            rotateTimes = 540f;
            totalTime = 1f;
            gif.ShowReward = false;
            Singleton<Game>.Instance.SendExternalMsg(gif);
            isOnclick = true;
            this.transform.GetComponent<MeshRenderer>().material = bazi2;
            // A tile has been chosen, so the cost labels of all tiles are destroyed.
            if(diamondObjList.Count != 0)
			{
				for(int i = 0; i < diamondObjList.Count; i++)
				{
					GameObject.Destroy(diamondObjList[i]);
				}
				diamondObjList.Clear();
			}
            // Turning off the collider keeps this tile from being clicked again.
            this.transform.GetComponent<SphereCollider>().enabled = false;

            Transform bazi = Back3DCamera.inst.transform;
            // The flight starts near the back 3D camera: -0.8 on every axis, then +0.5 on x, gives
            // an offset of (-0.3, -0.8, -0.8).
            Vector3 screenPos = bazi.position - Vector3.one * 0.8f + Vector3.right * 0.5f;
            Vector3 startPos = this.transform.position;
            // Wind is zeroed in both Game and Court before the flight is set up.
            Singleton<Game>.Instance.myWindDirection = Vector3.zero;
            Court.GetCourt().WinDir = Singleton<Game>.Instance.myWindDirection;
            Singleton<FlyABall>.Instance.Stop();
            Ball.GetBall().ResetBallState();
            Singleton<FlyABall>.Instance.SetUp(screenPos, startPos, 2.6f);
            Singleton<FlyABall>.Instance.StartFly();
            Singleton<SoundsManger>.Instance.Play(SoundID.kick_ball, false, false);
            // The spin and fireworks begin only when the flight reports arrival through this
            // callback.
            Singleton<FlyABall>.Instance.OnArriveEndPos = Instance_OnArriveEndPos;
            
            GameRewardView.leaveButton.enabled = false;

        }
        else
        {
			//must make all of them enable ..... cause passive mode make them disable
            var otherLists = transform.parent.GetComponentsInChildren<CubeEventItemBind>();
            // Without enough diamonds the sibling tiles are re-enabled, so the pick stays open
            // while the shop window is shown.
            otherLists.Where(s => s != this).ToList().ForEach(s => s.enabled = true);
            Singleton<ViewManager>.Instance.OpenWindow("Club/Win_SkipShop", false, new object[] { Singleton<TextManager>.Instance["TXT_00099"], StorePart.GemAndCoinStore, false });
        }
	}

    /// <summary>
    /// Reveals a tile without a ball flight by calling the arrival handler directly. Because
    /// isOnclick is still false at that call, only the spin starts and no fireworks or goal effects
    /// play.
    /// </summary>
    public void BaziFlip()
    {
        if (!isOnclick)
        {
            if (diamondObjList.Count != 0)
            {
                for (int i = 0; i < diamondObjList.Count; i++)
                {
                    GameObject.Destroy(diamondObjList[i]);
                }
                diamondObjList.Clear();
            }
            rotateTimes = 360;
            totalTime = 0.5f;
            GetGameReward gif = new GetGameReward();
            gif.ShowReward = true;
            Singleton<Game>.Instance.SendExternalMsg(gif);
            this.transform.GetComponent<MeshRenderer>().material = bazi2;
            Instance_OnArriveEndPos();
            this.transform.GetComponent<SphereCollider>().enabled = false;
            isOnclick = true;
        }
    }

    void Instance_OnArriveEndPos()
    {
        startRotate = true;
        // Only a tile that was actually clicked, or flipped only after isOnclick was set, plays
        // the sound, the goal reaction and the fireworks.
        if (isOnclick)
        {
            Singleton<SoundsManger>.Instance.Play(SoundID.Match_Over, false, false);
            SpectatorManager.Instance.SetGoal();
            Effects.Instance.Play(EffectID.Fireworks, this.transform.position, 1f, new Quaternion(), false);
            StartCoroutine(PlayRightFireWorks());
        }
    }

    /// <summary>
    /// Waits one frame, then runs three rounds that alternate left and right bursts 0.5 s apart,
    /// about 3 s in all. Left bursts fall 3.5 to 5 units along +x from the goal, right bursts 3.5
    /// to 5 along -x, with y from 0.3 to 3.3 above the goal. Spawned systems go into parList so
    /// OnDisable can remove them.
    /// </summary>
    IEnumerator PlayRightFireWorks()
    {
        yield return null;
       
        Vector3 pos = new Vector3(Goal.GetGoal().transform.position.x,Goal.GetGoal().transform.position.y + 1f,Goal.GetGoal().transform.position.z);
        //左
        Vector3 pos1 = new Vector3(pos.x + 3.50f, pos.y, pos.z);
        //右
        Vector3 pos2 = new Vector3(pos.x - 3.50f, pos.y, pos.z);
        
        for (int i = 0; i < 3; i++)
        {
            Vector3 randomPos1 = new Vector3(pos1.x + UnityEngine.Random.Range(0, 1.5f), pos1.y + UnityEngine.Random.Range(-0.7f, 2.3f), pos1.z);
            ParticleSystem par1 = GameObject.Instantiate<ParticleSystem>(fireWorkOrigin);
            par1.transform.position = randomPos1;
            parList.Add(par1);
            yield return new WaitForSeconds(.5f);
            Vector3 randomPos = new Vector3(pos2.x + UnityEngine.Random.Range(-1.5f, 0), pos2.y + UnityEngine.Random.Range(-0.7f, 2.3f), pos2.z);
            Effects.Instance.Play(EffectID.Fireworks, randomPos, 1f, new Quaternion(), false);
            ParticleSystem par = GameObject.Instantiate<ParticleSystem>(fireWorkOrigin);
            par.transform.position = randomPos;
            parList.Add(par);
            yield return new WaitForSeconds(.5f);
        }
    }

    void Update()
    {
        if (startRotate)
        {
            this.transform.Rotate(-Vector3.forward, rotateTimes * Time.deltaTime);
            time += Time.deltaTime;

            if (time > totalTime)
            {
                // Once totalTime is passed, the tile is set to a fixed 270-degree x rotation,
                // whatever angle the spin reached.
                this.transform.rotation = Quaternion.Euler(270 , 0, 0);
                Vector3 screenPos = back3DCamera.WorldToScreenPoint(this.transform.position);
                // Setting z to 0 puts the point on the UI camera's near plane before it is
                // converted back to world space.
                screenPos.z = 0;
                Vector3 worldPos = uiCamera.ScreenToWorldPoint(screenPos);
                ClientInnerMsg msg = new ClientInnerMsg(OPCODE_GAME.MsgBaZiPlayEnd);
                msg.Put("BaziPos", worldPos);
                Singleton<MessageDispatcher>.Instance.DispatchMessage(msg);
                startRotate = false;
            }
        }
    }



    /// <summary>
    /// Stores the cost and, for a tile not yet opened, shows a label reading "X" plus the count (5
    /// gives "X5") at the tile's spot, mapped from the 3D camera onto the UI camera.
    /// </summary>
    public void UseAllBall(int diamondCount)
    {
        needExtraCount = diamondCount;
        if (!isOnclick)
        {
            Vector3 screenPos = back3DCamera.WorldToScreenPoint(this.transform.position);
            screenPos.z = 0;
            Vector3 worldPos = uiCamera.ScreenToWorldPoint(screenPos);
            GameObject go = GameObject.Instantiate<GameObject>(needDiamondObj);
            go.transform.SetParent(canvas);
            // As the first sibling, the label is drawn behind the canvas's other children.
            go.transform.SetAsFirstSibling();
            go.transform.position = worldPos;
            go.transform.localScale = Vector3.one;
            go.transform.ResetZ();
            Text text = go.transform.Find("NeedDiamondCount").GetComponent<Text>();
            text.text = "X" + diamondCount;
            diamondObjList.Add(go);
      }
    }

    public static void DestroyGoldBall()
    {
        if (CubeEventItemBind.goldBall != null)
        {
            GameObject.Destroy(CubeEventItemBind.goldBall);   
        }
    }

    /// <summary>
    /// Destroys the fireworks this tile spawned, skipping any that Unity has already destroyed,
    /// then empties the list.
    /// </summary>
    public void OnDisable()
    {
        if (parList.Count > 0)
        {
            parList.ForEach(s => 
            {
                if (s != null)
                {
                    GameObject.Destroy(s.gameObject);
                }
            });
        }
        parList.Clear();
    }
}
