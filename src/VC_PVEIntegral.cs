/*
 * In integral mode, covers the goal's BaZiBox with one quad per grid cell, using the
 * IntegralQuad12 prefab when moreArea is set and IntegralQuad9 otherwise, and creates one text
 * object per quad. It then grays out limitPoint distinct random quads, with GetRandom and the
 * shared limitInts list preventing repeats. OnLeave destroys quads and texts, clears limitInts so
 * the next round can pick from every cell again, and shows the opponent model again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PK2;
using Pk2Proto;
using Google.Protobuf;
using UnityEngine;
using Random = UnityEngine.Random;


public class VC_PVEIntegral : ViewComponetBase
    {
        private Transform integralQuadOrigin;

        /// <summary>
        /// Quads are added column by column, so cell (i, j) sits at index (i - 1) * rows + (j - 1);
        /// in a 3 by 3 grid cell (2, 3) is index 5.
        /// </summary>
        private List<Transform> integralList = new List<Transform>();

        private Transform integralTextOrigin;

        private List<Transform> integralTextList = new List<Transform>();
        /// <summary>
        /// Cell count, x times y; GetRandom draws indices below it.
        /// </summary>
        private int totalAreas;
        /// <summary>
        /// Indices already grayed out this round; cleared in OnLeave.
        /// </summary>
        private List<int> limitInts = new List<int>();
        private Material grayMaterial;
        public override void Intial(params object[] paras)
        {
            base.Intial(paras);
            if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_INTEGRAL) return;
            grayMaterial = ResourceManager.Instance.Load<Material>("UI/SpriteMat/Gray3DQuad");
            Player.GetOppPlayer().GetModel().gameObject.SetActive(false);
            var pveIntegralConfig = Singleton<PveIntegralSever>.Instance.PveBaseConfig;
            // E.g. a 3 by 3 grid gives 9 cells; the int cast drops any fraction.
            totalAreas = (int) (pveIntegralConfig.totalAreaNum.x * pveIntegralConfig.totalAreaNum.y);
            if (pveIntegralConfig.moreArea)
            {
                integralQuadOrigin = Resources.Load<Transform>("GamePlay/IntegralQuad12");
            }
            else
            {
                integralQuadOrigin = Resources.Load<Transform>("GamePlay/IntegralQuad9");
            }
            integralTextOrigin = Resources.Load<Transform>("GamePlay/IntegralText");
            var cGoal = Goal.GetGoal();
            var colId = cGoal.transform.Find("BaZiBox");
            var bounds = colId.GetComponent<Renderer>().bounds;
            var min = bounds.min;
            var totalWidth = bounds.extents.x * 2;
            var totalHeight = bounds.extents.y * 2;
            var itemX = totalWidth / pveIntegralConfig.totalAreaNum.x ;
            var itemY = totalHeight / pveIntegralConfig.totalAreaNum.y;
            // i runs 1 to totalAreaNum.x and j runs 1 to totalAreaNum.y, so each centre follows
            // the 1-based rule min + (index - 0.5) * cell size used for fixed targets.
            for (int i = 1; i < pveIntegralConfig.totalAreaNum.x + 1; i++)
            {
                for (int j = 1; j < pveIntegralConfig.totalAreaNum.y + 1; j++)
                {
                    var centerArea = new Vector2(i, j); 
                    var realX = min.x + (centerArea.x - 0.5f)*itemX;
                    var realY = min.y + (centerArea.y - 0.5f) * itemY;
                    var endPos = new Vector3(realX, realY, min.z);
                    var instanceQuad = GameObject.Instantiate(integralQuadOrigin);
                    instanceQuad.transform.SetParent(cGoal.transform);
                    instanceQuad.transform.localScale *= 1;
                    instanceQuad.transform.position=endPos;
                    integralList.Add(instanceQuad);
                    var integralText = GameObject.Instantiate(integralTextOrigin);
                    integralTextList.Add(integralText);
                }
            }
            for (int i = 0; i < pveIntegralConfig.limitPoint; i++)
            {
                // Each of the limitPoint picks is a different quad; its child receives the shared
                // gray material and an empty name.
                var transf = integralList[GetRandom()];
                var childTransform = transf.GetChild(0);
                childTransform.GetComponent<MeshRenderer>().material = grayMaterial;
                childTransform.name = String.Empty;
            }

        }

        /// <summary>
        /// Draws an index in [0, totalAreas), redraws by recursion while it is already in
        /// limitInts, then records it; e.g. with 9 cells and {2, 5} taken, a draw of 5 repeats and
        /// a draw of 7 is returned and stored.
        /// </summary>
        public int GetRandom()
        {
            var randomInt = Random.Range(0, totalAreas);
            var anyValue = limitInts.Any(s => s == randomInt);
            if (anyValue)
            {
                return GetRandom();
            }
            limitInts.Add(randomInt);
            return randomInt;
        }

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
                        if (trigger.Contains("Integral"))
                        {
                            foreach (var xTransf in integralList)
                            {
                                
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
            // Returns early outside integral mode, matching Intial, so other modes keep the
            // opponent model as it is.
            if (Singleton<Game>.Instance.GameType != GAME_TYPE.GAME_PVE_MODE_INTEGRAL) return;
            Player.GetOppPlayer().GetModel().gameObject.SetActive(true);

            integralList.ForEach(s =>
            {
                if (s != null)
                {
                    GameObject.Destroy(s.gameObject);
                }
            });
            // Clearing limitInts lets the next Intial choose gray cells from the full range again.
            limitInts.Clear();
            integralList.Clear();
            integralTextList.ForEach(s =>
            {
                if (s != null)
                {
                    GameObject.Destroy(s.gameObject);
                }
            });
            integralTextList.Clear();
            goal.RefreshCollider();
        }
    }
