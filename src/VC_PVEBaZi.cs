/*
 * In target mode, places one or two target boards from the PveBazi prefab inside the goal's
 * BaZiBox. The box is split into a grid of totalAreaNum.x by totalAreaNum.y cells taken from the
 * shared target config. Intial sizes each board to the box height times baseBaziScale, then picks
 * a cell: GetVec3ByVec2 for a moving board, the cell centre for a fixed one, and a random other
 * cell from GetMultiPleVec3 for a second board. Boards are kept in totalBaZiList. A shooting
 * result rotates and stops each board the ball touched, and OnLeave destroys them and shows the
 * opponent model again.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using PK2;
using Pk2Proto;
using Google.Protobuf;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class VC_PVEBaZi : ViewComponetBase
    {
        private Transform BaZiOrigin;

        /// <summary>
        /// Holds the boards created in Intial; ReciveMessage matches hits against it and OnLeave
        /// empties it.
        /// </summary>
        private List<Transform> totalBaZiList = new List<Transform>();
        /// <summary>
        /// Read once in Intial from PveTargetSever; GetMultiPleVec3 and GetVec3ByVec2 depend on it
        /// having been set there first.
        /// </summary>
        private PVETargetConfig pveTargetConfig;
   
        public override void Intial(params object[] paras)
        {
            base.Intial(paras);
            // Every other game type returns here, so the scene is left untouched and
            // pveTargetConfig stays unset.
            if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_TARGET) return;
            // The opponent model is hidden for the whole target round and made visible again in
            // OnLeave.
            Player.GetOppPlayer().GetModel().gameObject.SetActive(false);
            pveTargetConfig = Singleton<PveTargetSever>.Instance.PveBaseConfig;
            var baziRes = Resources.Load<Transform>("GamePlay/PveBazi");
            var cGoal = Goal.GetGoal();
            Goal.GetGoal().SetGoalNetParentScale(new Vector3(pveTargetConfig.goalScale, pveTargetConfig.goalScale,1));
            var colId = cGoal.transform.Find("BaZiBox");
            var bounds = colId.GetComponent<Renderer>().bounds;
            var min = bounds.min;
            // Full width and height come from doubling the world-space extents, and each cell is
            // total size over cell count, e.g. a 6-unit wide box split into 3 columns gives 2-unit
            // cells.
            var totalWidth = bounds.extents.x * 2;
            var totalHeight = bounds.extents.y * 2;
            var itemX = totalWidth / pveTargetConfig.totalAreaNum.x;
            var itemY = totalHeight / pveTargetConfig.totalAreaNum.y;
            var baziInstance1 = Object.Instantiate(baziRes);
            // Stores the current shader time (the y of _Time) in the material so the flow effect
            // counts from this moment; because sharedMaterial is written, every renderer using
            // that material gets the value.
            baziInstance1.GetComponent<Renderer>().sharedMaterial.SetFloat("_FlowBeginTime",Shader.GetGlobalVector("_Time").y);
            // The child collider is renamed so ReciveMessage can tell which board the ball
            // touched; a second board gets col_bazi2.
            baziInstance1.transform.GetChild(0).name = "col_bazi1";
            baziInstance1.transform.SetParent(cGoal.transform);
            // The board is measured after parenting, scaled so its height equals the box height,
            // then multiplied by baseBaziScale; e.g. a 0.5-unit board in a 2-unit box gets factor
            // 4, and with baseBaziScale 0.5 ends up 1 unit tall.
            var adaptiveHeight = baziInstance1.GetComponent<Renderer>().bounds.extents.y * 2;
            var heightRatio = totalHeight / adaptiveHeight;
            baziInstance1.transform.localScale *= heightRatio;
            baziInstance1.transform.localScale *= pveTargetConfig.baseBaziScale;
            if (pveTargetConfig.baziType == BaZiType.MOVE)
            {
                // A moving board starts at its configured cell pressed against the box edge, then
                // its z is reset before VC_Bazi starts the motion.
                baziInstance1.transform.position=GetVec3ByVec2(pveTargetConfig.currentAreaNum,baziInstance1.transform);  
                baziInstance1.transform.ResetZ();
                baziInstance1.GetComponent<VC_Bazi>().StartMove();
            }
            if (pveTargetConfig.baziType == BaZiType.FIXED)
            {
                // A fixed board sits at the centre of its 1-based cell: with min.x 0, itemX 2 and
                // currentAreaNum.x 2, realX is 0 + 1.5 * 2 = 3.
                var realX = min.x + (pveTargetConfig.currentAreaNum.x - 0.5f) * itemX;
                var realY = min.y + (pveTargetConfig.currentAreaNum.y - 0.5f) * itemY;
                var endPos = new Vector3(realX, realY, min.z);
                baziInstance1.transform.position = endPos;
                baziInstance1.transform.ResetZ();
                // The second board is sized exactly like the first, but it is placed in a random
                // cell other than the first board's.
                if (pveTargetConfig.multipleBazi)
                {
                    var baziInstance2 = Object.Instantiate(baziRes);
                    baziInstance2.transform.GetChild(0).name = "col_bazi2";
                    baziInstance2.transform.SetParent(cGoal.transform);
                    var adaptiveHeight2 = baziInstance2.GetComponent<Renderer>().bounds.extents.y * 2;
                    var heightRatio2 = totalHeight / adaptiveHeight2;
                    baziInstance2.transform.localScale *= heightRatio2;
                    baziInstance2.transform.localScale *= pveTargetConfig.baseBaziScale;
                    baziInstance2.transform.position=GetMultiPleVec3();

                    baziInstance2.transform.ResetZ();
                    totalBaZiList.Add(baziInstance2.transform);
                }
            }
            // The first board is added for both board types, and RefreshCollider runs only once
            // all boards are parented under the goal.
            totalBaZiList.Add(baziInstance1.transform);
            cGoal.RefreshCollider();
        }

        /// <summary>
        /// Draws a 1-based cell; Random.Range excludes its upper bound, so totalAreaNum itself is
        /// the largest value. Any draw equal to currentAreaNum is retried by recursion, so the
        /// second board never shares the first board's cell. The result is that cell's centre,
        /// computed as in Intial's fixed case.
        /// </summary>
        public Vector3 GetMultiPleVec3()
        {
            var x = Random.Range(1, (int)pveTargetConfig.totalAreaNum.x+1);
            var y = Random.Range(1, (int)pveTargetConfig.totalAreaNum.y+1);
            if (x == pveTargetConfig.currentAreaNum.x && y == pveTargetConfig.currentAreaNum.y)
            {
                return GetMultiPleVec3();// collide  make sure not at the same pos.
            }
            Debug.LogError("x:"+x+"y:"+y);
            var colId = goal.transform.Find("BaZiBox");
            var bounds = colId.GetComponent<Renderer>().bounds;
            var min = bounds.min;
            var totalWidth = bounds.extents.x * 2;
            var totalHeight = bounds.extents.y * 2;
            var itemX = totalWidth / pveTargetConfig.totalAreaNum.x;
            var itemY = totalHeight / pveTargetConfig.totalAreaNum.y;
            var realX = min.x + (x - 0.5f) * itemX;
            var realY = min.y + (y - 0.5f) * itemY;
            var endPos = new Vector3(realX, realY, min.z);
            return endPos;
        }

        /// <summary>
        /// Maps a 1-based cell of a 3 by 3 grid to a moving board's start point. Index 1 puts the
        /// board's edge on the box's low edge (min plus half the board size), and index 3 puts it
        /// on the far edge. Index 2 uses the cell centre. E.g. with min.x 0, itemX 2 and a board
        /// half-width of 0.5, column 1 gives 0.5, column 2 gives 3 and column 3 gives 6 - 0.5 =
        /// 5.5.
        /// </summary>
        public Vector3 GetVec3ByVec2(Vector2 vec2, Transform baziTransform)
        {
            Vector3 endPos;
            var colId = goal.transform.Find("BaZiBox");
            var bounds = colId.GetComponent<Renderer>().bounds;
            var min = bounds.min;
            var totalWidth = bounds.extents.x * 2;
            var totalHeight = bounds.extents.y * 2;
            var itemX = totalWidth / pveTargetConfig.totalAreaNum.x;
            var itemY = totalHeight / pveTargetConfig.totalAreaNum.y;

            float realX;
            float realY;
            
            if (vec2 == new Vector2(1, 1))
            {
                realX = min.x + baziTransform.GetComponent<Renderer>().bounds.extents.x;
                realY = min.y + baziTransform.GetComponent<Renderer>().bounds.extents.y;
            }
            else if (vec2 == new Vector2(1, 2))
            {
                realX = min.x + baziTransform.GetComponent<Renderer>().bounds.extents.x;
                realY = min.y + (2 - 0.5f) * itemY;
            }
            else if (vec2 == new Vector2(1, 3))
            {
                realX = min.x + baziTransform.GetComponent<Renderer>().bounds.extents.x;
                // min.y + 3 * itemY equals the box's top edge only when totalAreaNum.y is 3; the
                // same holds for the x cases.
                realY = min.y + 3 * itemY  - baziTransform.GetComponent<Renderer>().bounds.extents.y;
            }
            else if (vec2 == new Vector2(2, 1))
            {
                realX = min.x + (2 - 0.5f) * itemX ;
                realY = min.y + baziTransform.GetComponent<Renderer>().bounds.extents.y;
            }
            else if (vec2 == new Vector2(2, 3))
            {
                realX = min.x + (2 - 0.5f) * itemX ;
                realY = min.y + 3 * itemY  - baziTransform.GetComponent<Renderer>().bounds.extents.y;
            }
            else if (vec2 == new Vector2(3, 1))
            {
                realX = min.x + 3 * itemX  - baziTransform.GetComponent<Renderer>().bounds.extents.x;
                realY = min.y + baziTransform.GetComponent<Renderer>().bounds.extents.y;
            }
            else if (vec2 == new Vector2(3, 2))
            {
                realX = min.x + 3 * itemX  - baziTransform.GetComponent<Renderer>().bounds.extents.x;
                realY = min.y + (2 - 0.5f) * itemY ;
            }
            else if (vec2 == new Vector2(3, 3))
            {
                realX = min.x + 3 * itemX  - baziTransform.GetComponent<Renderer>().bounds.extents.x;
                realY = min.y + 3 * itemY  - baziTransform.GetComponent<Renderer>().bounds.extents.y;
            }
            else if (vec2 == new Vector2(2, 2))
            {
                realX = min.x + (2 - 0.5f) * itemX ;
                realY = min.y + (2 - 0.5f) * itemY ;
            }
            else
            {
                // Anything outside the 3 by 3 grid falls back to the box corner and
                // log an error.
                realX = min.x;
                realY = min.y;
                Debug.LogError("vc_pvebazi: this point is not matchingx:"+vec2.x+",y:"+vec2.y);
            }
            // The z is taken from the box's minimum z; Intial resets it right after placing the
            // board.
            endPos = new Vector3(realX, realY, min.z);
            return endPos;
        }

        /// <summary>
        /// On a shooting result, each ball trigger name containing col_bazi is compared with each
        /// board's renamed child, and every matching board rotates and stops moving.
        /// </summary>
        public override void ReciveMessage(IMessage message)
        {
            base.ReciveMessage(message);
            var opCode = message.OpCode();
            switch (opCode)
            {
                case OPCODE_GAME.MsgShootingResult:
                {
                    var allCollideTrigger = Ball.GetBall().GetAllCollideTrigger();
                    foreach (var trigger in allCollideTrigger)
                    {
                        if (trigger.Contains("col_bazi"))
                        {
                            foreach (var xTransf in totalBaZiList)
                            {
                                if (trigger == xTransf.transform.GetChild(0).name)
                                {
                                    xTransf.GetComponent<VC_Bazi>().Rotate();
                                    xTransf.GetComponent<VC_Bazi>().StopMove();
                                }
                            }
                        }
                    }
                    break;
                }
            }
        }

        public override void OnLeave()
        {
            base.OnLeave();
            // Non-target modes return before touching the opponent model, matching the early exit
            // in Intial.
            if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_TARGET) return;
            Player.GetOppPlayer().GetModel().gameObject.SetActive(true);
            // Object.Destroy takes effect at frame end, so each live board is detached first and
            // is no longer under the goal when RefreshCollider runs below; boards Unity already
            // destroyed compare as null and are skipped.
            totalBaZiList.ForEach(s =>
            {
                if (s != null)
                {
                    s.transform.SetParent(null);
                    Object.Destroy(s.gameObject);
                }
            });
            totalBaZiList.Clear();
            goal.RefreshCollider();
        }
    }
