/*
 * ApplyEffect sets fixed display values, with the image count tied to the skill level. If the user
 * is the opponent, it backs up both players' head materials; otherwise it scatters tomato images
 * over the UI canvas. PlayUIFX places images of random size at random normalized positions and
 * throws away any image that overlaps one already kept. ImageTrans then slides each kept image
 * down and destroys it later. CancelEffect destroys the remaining images, puts the backed-up head
 * materials back and resets both heads. ReciveMessage does nothing.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Pk2Proto;
using Google.Protobuf;
using System.Linq;
using DG.Tweening;

/// <summary>
/// 效果：西红柿
/// </summary>
public class TomatoEffect : MonoBase, IUIEffect, IGameMessageReceiver
{
	int UIFXPlayTime;                            //播放时间
	int UIFXMoveTime;                           //移动时间
	int UIFXNum;                                //每次产生图片的个数
	float UIFXScale;                            //大小
	float UIFXTransp;                           //透明度
	int UIFXDir;                                //方向
	float UIFXDist;                             //移动的距离
	string UIFXAni;                             //图片动画效果
	List<RectTransform> imageRecList = new List<RectTransform>();       //图片列表
    Material myHeadMat;
    Material oppHeadMat;
	GameObject tomato;

    public TomatoEffect()
    {
	}

    #region Interface

	public void ApplyEffect(int level, SkillUser user)
    {
		UIFXPlayTime = 10 ;
		UIFXMoveTime = 3 ;
		// Level 1 gives 10 images and level 3 gives 30.
		UIFXNum = level * 10 ; 
		UIFXScale =  1f;
		UIFXTransp = 1f ;
		UIFXDir = 180; 
		UIFXDist =  0.1f; 
		UIFXAni =  "TomatoBomb";                              
        if (user == SkillUser.OppPlayer)
        {
            ChangeOppHead();
        }
        else
        {
            PlayUIFX();
        }
	}

#endregion

    public void PlayUIFX()
    {
		// UIFXScale is overwritten for each image further down, so the spread is taken once here.
		// With 1, every scale is drawn from the range 0 to 2.
		float scalevalue = Math.Abs(UIFXScale);
		if(imageRecList.Count != 0)
		{
			imageRecList.Clear();
		}
		Canvas tempUICanvas = GameObject.Find("Canvas").GetComponent<Canvas>();
		for(int i = 0; i < UIFXNum; i++)
		{
		// A rejected image raises UIFXNum, so the loop keeps going until UIFXNum images have been
		// kept. Example: 10 wanted and 5 rejected gives 15 passes and 10 images kept. Once UIFXNum
		// is above 1000 the loop stops.
		if(UIFXNum > 1000)
		{
			break;
		}

			GameObject UIElement = ResourceManager.Instance.Load<GameObject>("GamePlay/TomatoBomb");
			RectTransform UIFXImage = GameObject.Instantiate(UIElement ).GetComponent<RectTransform>();
			UIFXImage.transform.SetParent(tempUICanvas.transform);
			UIFXImage.transform.localScale = Vector3.one;
			Vector3 pos = UIFXImage.transform.localPosition;
			UIFXImage.transform.localPosition = new Vector3(pos.x ,pos.y,0) ;
			UIFXImage.localScale = new Vector3(1f, 1f, 0f);
			// As the first sibling, the image is drawn behind the canvas's other children.
			UIFXImage.transform.SetAsFirstSibling ();
			UIFXScale = UnityEngine.Random.Range(1f- scalevalue , 1f + scalevalue);
			UIFXTransp = UnityEngine.Random.Range(0,10)/10f ;
			float posx = UnityEngine.Random.Range(0f, 1f);           
			float posy  = UnityEngine.Random.Range(0f ,  1f);         
			Vector2 curPos = new Vector2(posx,posy);
			UITools.SetNormaizePos(UIFXImage, curPos);
			UIFXImage.localScale = new Vector3(UIFXScale, UIFXScale, 0f); 
			// Despite its name, overlap is true when the image is accepted. The first image is
			// always accepted; a later one is accepted only if it overlaps none of the images
			// already kept.
			bool overlap = false;
			if(imageRecList.Count == 0)
			{
				overlap = true;
			}
			else
			{
				overlap = !imageRecList.Any(r => 
					UITools.IsOverLap(r, UIFXImage)
				); 
			}
			if(!overlap)
			{
				GameObject.Destroy (UIFXImage.gameObject);
				UIFXNum++;
			}
			if(overlap)
			{
				imageRecList.Add (UIFXImage);
			}
		}
		ImageTrans();
    }

	public void ImageTrans()
	{

		for(int i = 0; i < imageRecList.Count; i++)
		{
			RectTransform re = imageRecList[i];
			// Each image moves down by UIFXDist times the screen height over UIFXMoveTime seconds;
			// 0.1 × 1080 gives 108. It is destroyed 7 s after the move ends, so it lives 10 s in
			// all.
			re.DOLocalMoveY (re.localPosition.y - UIFXDist * Screen.height , UIFXMoveTime).OnComplete (() => { 
				GameObject.Destroy (re.gameObject , UIFXPlayTime - UIFXMoveTime);
			});
		}
	}			       		       		
    /// <summary>
    /// 替换对手牛牛头部
    /// </summary>
    private void ChangeOppHead()
    {
        var meshHead = Player.GetOppPlayer().transform.FindChildRecursive(
                   (tt) =>
             {
                 return tt.tag == Tags.MeshHead;
             }).transform;
        var myHead = Player.GetMyPlayer().transform.FindChildRecursive(
                   (tt) =>
                   {
                       return tt.tag == Tags.MeshHead;
                   }).transform;
        //先备份oppHeadMat
        if (oppHeadMat == null || meshHead.GetComponent<SkinnedMeshRenderer>().material.name != "mat_Tomato")
        {
            oppHeadMat = new Material(meshHead.GetComponent<SkinnedMeshRenderer>().material);
        }
        if (myHeadMat == null || myHead.GetComponent<SkinnedMeshRenderer>().material.name != "mat_Tomato")
        {
            myHeadMat = new Material(myHead.GetComponent<SkinnedMeshRenderer>().material);
        }

        var sm = meshHead.GetComponent<SkinnedMeshRenderer>();
        MaterialPropertyBlock matpro = new MaterialPropertyBlock();
        // The property block is read and then set back unchanged.
        sm.GetPropertyBlock(matpro);
        sm.SetPropertyBlock(matpro);
    }

    public void CancelEffect()
    {
        foreach (var image in imageRecList)
        {
            // The null check skips images that the ImageTrans timers have already destroyed,
            // because Unity's overloaded equality reports them as null.
            if(image != null)
            GameObject.Destroy(image.gameObject);
        }
        imageRecList.Clear();
        //恢复oppHeadMat
        var meshHead = Player.GetOppPlayer().transform.FindChildRecursive(
            (tt) =>
            {
                return tt.tag == Tags.MeshHead;
            }).transform;
        // The material is put back only when a backup exists.
        if (oppHeadMat != null)
        {
            var oppSk = meshHead.GetComponent<SkinnedMeshRenderer>();
            oppSk.material = oppHeadMat;
        }
        var myHead = Player.GetMyPlayer().transform.FindChildRecursive(
           (tt) =>
           {
               return tt.tag == Tags.MeshHead;
           }).transform;
        if (myHeadMat != null)
        {
            var mySk = myHead.GetComponent<SkinnedMeshRenderer>();
            mySk.material = myHeadMat;
        }
        EntityGenerator.Instance.OppPlayerHeadReset();
        EntityGenerator.Instance.MyPlayerHeadReset();
    }

    public void ReciveMessage(IMessage message)
    {


    }
}
