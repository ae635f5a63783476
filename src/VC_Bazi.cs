/*
 * Drives the target object in the PVE target game. Rotate spins it for half a second, then snaps
 * it to a fixed rotation and swaps its material to "bazi2", which Start loads. StartMove reads the
 * grid size and starting cell from PveTargetSever's config and picks a random movement pattern.
 * Each pattern tweens the target to a cell at the grid edge over turnTime seconds and starts the
 * next leg from OnComplete, so the motion repeats until StopMove kills the tweens. GetVec3ByVec2
 * turns a grid cell into a world position inside the goal's "BaZiBox" bounds.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;
public class VC_Bazi : MonoBehaviour
{
    Material bazi2;
    bool startRotate;
    float currentTime = 0;
    float totalTime = 0.5f;
    float turnTime = 10f;//每次运动时间
    public Vector2 totalArea;//靶子上下左右四个边距之间的网格总数
    public Vector2 currentArea;//靶子当前网格数量 1-3

    public void Start()
    {
        bazi2 = ResourceManager.Instance.Load<Material>("bazi2");
    }
    public void Rotate()
    {
        startRotate = true;
    }

    void Update()
    {
        if (startRotate)
        {
            // Spins 360 degrees per second, so about half a turn passes before the snap at
            // totalTime 0.5.
            transform.Rotate(Vector3.back, 360 * Time.deltaTime);
            currentTime += Time.deltaTime;

            // currentTime is never reset, so a later Rotate call ends on its first frame.
            if (currentTime > totalTime)
            {
                transform.rotation =Quaternion.Euler(270,0,0);
                transform.GetComponent<MeshRenderer>().material = bazi2;
                startRotate = false;
            }
        }
    }
    public void StartMove()
    {
        // Must run after PveTargetSever.SetConfig. GetVec3ByVec2 reads the config cached here, so
        // it needs StartMove to have run first.
        pveTargetConfig = Singleton<PveTargetSever>.Instance.PveBaseConfig;
        totalArea = pveTargetConfig.totalAreaNum;
        currentArea = pveTargetConfig.currentAreaNum;

        MoveToNextPos(currentArea);
    }
    /// <summary>
    /// Columns and rows run from 1 to 3. Edge cells place the target flush with the box edge by
    /// offsetting it by its own half size; the middle column or row sits at 1.5 cells. Example: box
    /// width 6, totalAreaNum.x 3 gives everyWidth 2, so column 2 is at min.x+3 and column 3 is at
    /// min.x+6 minus the target's half width.
    /// </summary>
    public Vector3 GetVec3ByVec2(Vector2 vec2)
    {
        Vector3 vec3;

        var bazi = Goal.GetGoal().transform.Find("BaZiBox");
        var rect = bazi.GetComponent<Renderer>().bounds;
        // rect.min is the corner with the smallest x, y and z.
        var lefTopPos = rect.min;
        float width = rect.extents.x * 2;
        float height = rect.extents.y * 2;
        float everyWidth = width / pveTargetConfig.totalAreaNum.x;
        float everyHeight = height / pveTargetConfig.totalAreaNum.y;

        float x;
        float y;
        
        // Any cell not listed below, including (2,2), falls to the last branch. That branch logs
        // an error and returns the box's min corner.
        if (vec2 == new Vector2(1,1))
        {
            x = lefTopPos.x + GetComponent<Renderer>().bounds.extents.x;
            y = lefTopPos.y + GetComponent<Renderer>().bounds.extents.y;
        }
        else if (vec2 == new Vector2(1,2))
        {
            x = lefTopPos.x + GetComponent<Renderer>().bounds.extents.x;
            y = lefTopPos.y + 1.5f*everyHeight;
        }
        else if (vec2 == new Vector2(1,3))
        {
            x = lefTopPos.x + GetComponent<Renderer>().bounds.extents.x;
            y = lefTopPos.y + 3 * everyHeight - GetComponent<Renderer>().bounds.extents.y;
        }
        else if (vec2 == new Vector2(2, 1))
        {
            x = lefTopPos.x + 1.5f * everyWidth;
            y = lefTopPos.y + GetComponent<Renderer>().bounds.extents.y;
        }
        else if (vec2 == new Vector2(2, 3))
        {
            x = lefTopPos.x + 1.5f * everyWidth;
            y = lefTopPos.y + 3 * everyHeight - GetComponent<Renderer>().bounds.extents.y;
        }
        else if (vec2 == new Vector2(3, 1))
        {
            x = lefTopPos.x + 3 * everyWidth - GetComponent<Renderer>().bounds.extents.x;
            y = lefTopPos.y + GetComponent<Renderer>().bounds.extents.y;
        }
        else if (vec2 == new Vector2(3, 2))
        {
            x = lefTopPos.x + 3 * everyWidth - GetComponent<Renderer>().bounds.extents.x;
            y = lefTopPos.y + 1.5f * everyHeight;
        }
        else if (vec2 == new Vector2(3, 3))
        {
            x = lefTopPos.x + 3 * everyWidth - GetComponent<Renderer>().bounds.extents.x;
            y = lefTopPos.y + 3 * everyHeight - GetComponent<Renderer>().bounds.extents.y;
        }
        else
        {
            x = lefTopPos.x;
            y = lefTopPos.y;
            Debug.LogError("vc_pvebazi: this point is not matchingx:" + vec2.x + ",y:" +vec2.y);
        }

        // Depth is taken from the box's minimum z.
        vec3 = new Vector3(x, y, lefTopPos.z);

        return vec3;
    }

    public void DiagonalMovement() //斜向运动
    {
        Vector2 endPosVec2;
        // In a 3x3 grid the diagonal bounces (1,1) to (3,3) to (1,1). Any other start cell first
        // travels to (1,1).
        if (currentArea.x == 1 && currentArea.y == 1) //如果当前点为1,1 , 那么终点为3,3
        {
            endPosVec2 = new Vector2(totalArea.x,totalArea.y);
        }
        else//如果当前点不为1,1 那么终点为1,1
        {
            endPosVec2 = new Vector2(1,1);
        }
        Vector3 endPosVec3 = GetVec3ByVec2(endPosVec2);

        // Every leg is appended to tweenes so StopMove can kill the running one. Finished legs
        // stay in the list.
        tweenes.Add(transform.DOMove(endPosVec3, turnTime).OnComplete(() => 
        {
            currentArea = endPosVec2;
            DiagonalMovement();
        }));
    }

    public void HorizontalMovement() //横向运动
    {
        Vector2 endPosVec2;
        // Bounces between column 1 and the last column, keeping the row.
        if (currentArea.x == 1)
        {
            endPosVec2 = new Vector2(totalArea.x,currentArea.y);
        }
        else
        {
            endPosVec2 = new Vector2(1, currentArea.y);
        }
        Vector3 endPosVec3 = GetVec3ByVec2(endPosVec2);

        tweenes.Add(transform.DOMove(endPosVec3, turnTime).OnComplete(() =>
        {
            currentArea = endPosVec2;
            HorizontalMovement();
        }));
    }

    public void VerticalMovement() //纵向运动
    {
        Vector2 endPosVec2;
        // Bounces between row 1 and the last row, keeping the column.
        if (currentArea.y == 1)
        {
            endPosVec2 = new Vector2(currentArea.x, totalArea.y);
        }
        else
        {
            endPosVec2 = new Vector2(currentArea.x, 1);
        }
        Vector3 endPosVec3 = GetVec3ByVec2(endPosVec2);

        tweenes.Add(transform.DOMove(endPosVec3, turnTime).OnComplete(() =>
        {
            currentArea = endPosVec2;
            VerticalMovement();
        }));
    }

    public void MoveToNextPos(Vector2 CurrentVec2) //向下一个点运动
    {

        // Diagonal motion is offered only when the start cell divides the grid size on both axes.
        // In a 3x3 grid, (1,1) and (3,3) qualify, but (2,1) does not, since 3 % 2 = 1. The integer
        // Range(1,5) yields 1 to 4: half diagonal, a quarter vertical, a quarter horizontal.
        if (totalArea.x % CurrentVec2.x == 0 && totalArea.y % CurrentVec2.y ==0)
        {
            int ranNum = UnityEngine.Random.Range(1,5);
            if(ranNum == 1 || ranNum == 2)   //随机到斜向运动
            {
                DiagonalMovement();
            }
            else if (ranNum == 3)   //随机到竖向运动
            {
                VerticalMovement();
            }
            else   //随机到横向运动
            {
                HorizontalMovement();
            }
        }
        else
        {
            // Range(1,3) yields 1 or 2, an even split between vertical and horizontal.
            int ranNum = UnityEngine.Random.Range(1,3);
            if (ranNum == 1)
            {
                VerticalMovement();
            }
            else
            {
                HorizontalMovement();
            }
        }
    }

    public void StopMove()
    {
        // Killed tweens never fire OnComplete, which ends the chain of legs. The list itself is
        // not cleared.
        tweenes.ForEach(s=>s.Kill());
    }
    PVETargetConfig pveTargetConfig;
    List<Tween> tweenes = new List<Tween>();
}
