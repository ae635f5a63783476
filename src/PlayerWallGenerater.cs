using System;
using System.Collections.Generic;
using Google.Protobuf;
using UnityEngine;
using Random = System.Random;

public class PlayerWallGenerater : MonoBase, IFixedUpdate, IObstacle, IGameMessageReceiver
{
    /// <summary>
    /// Number of wall players, read from growth param1.
    /// </summary>
    int _playerWallCount;
    private Random _random;
    protected Ball _ball;
    /// <summary>
    /// 玩家墙障碍物生成
    /// </summary>
    /// <param name="para1"></param>
    public void Generate(SkillGrowthData para1)
    {
        // Seeding with the frame id makes the layout depend only on that frame and the order of
        // draws.
        _random = new Random((int)Singleton<FrameManager>.Instance.FrameId);
        // int.Parse throws if param1 is missing or not an integer.
        _playerWallCount = int.Parse(para1.param1);
        _ball = EntityManager.Instance.GetEntity(Pk2Proto.Etype.Ball) as Ball;
        for (int i = 0; i < _playerWallCount; i++)
        {
            GameObject go = Singleton<ObjectPool>.Instance.Pop(k_playerWall_Prefab_Path);
            go.gameObject.SetActive(true);
            _playerWallAnimators.Add(go.GetComponent<Animator>());

            string str = "PlayerWall" + (i + 1);
            BasePlayer player = go.GetComponent<BasePlayer>();
            player.PlayerType = (Pk2Proto.Etype)Enum.Parse(typeof(Pk2Proto.Etype), str);
            EntityManager.Instance.RegisterEntity(player);
            // With more than two players the first two get random slots, otherwise only the first,
            // e.g. count 4 gives two random slots and then two adjacent ones.
            if (_playerWallCount > 2)
            {
                if (i < 2)
                    player.SetPosition(GetRandomPlayerWallPos().ToMyVector3());
                else
                    player.SetPosition(GetSerieslayerWallPos().ToMyVector3());
            }
            else
            {
                if (i < 1)
                    player.SetPosition(GetRandomPlayerWallPos().ToMyVector3());
                else
                    player.SetPosition(GetSerieslayerWallPos().ToMyVector3());
            }
            // The rotation turns Vector3.forward onto the direction from the player to the
            // shooter's dummy.
            Vector3 takerPos = Singleton<Dummys>.Instance.GetDummyTransform(Player.GetShooter().DummyType).position;
            Vector3 pos = player.GetPosition().ToUnityVector3();
            Vector3 dir = takerPos - pos;
            var rot = Quaternion.FromToRotation(Vector3.forward, dir).ToMyRotation();
            player.SetRotation(rot);
            player.SetAnimationClip(AnimationId.FreeKickWallWait, true);

            _playerWallList.Add(player);
        }
        // Slots are only reserved within one Generate, so the list is emptied after all players
        // are placed.
        _randomList.Clear();
    }


    /// <summary>
    /// Distance from the shooter to the wall line, the 9.15 m free-kick distance.
    /// </summary>
    private const float _barrierDist = 9.15f;


    /// <summary>
    /// A player jumps once the ball's distance to its center dummy is at most this and the ball's
    /// height reaches _playerAnimationMinHeight.
    /// </summary>
    private float _playerAnimationDistance = 1.8f;
    private float _playerAnimationMinHeight = 1.0f;

    private List<int> _randomList = new List<int>();
    private List<BasePlayer> _playerWallList = new List<BasePlayer>();
    private List<Animator> _playerWallAnimators = new List<Animator>();
    private const string k_playerWall_Prefab_Path = "GamePlay/PlayerWall";



    /// <summary>
    /// 清除障碍物
    /// </summary>
    public void Clear()
    {
        // Entities are unregistered before their objects go back to the pool, and the animator
        // list is emptied so later ticks skip them.
        _randomList.Clear();
        for (int i = 0; i < _playerWallList.Count; i++)
        {
            EntityManager.Instance.RemoveEntity(_playerWallList[i]);
        }
        _playerWallList.ForEach(t => Singleton<ObjectPool>.Instance.Push(k_playerWall_Prefab_Path, t.gameObject));
        _playerWallList.Clear();
        _randomList.Clear();
        _playerWallAnimators.Clear();
    }

    public void ReceiveMsg(IMessage message)
    {
    }

    /// <summary>
    /// 得到随机的墙中不在一条线上面的某一位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetRandomPlayerWallPos()
    {
        // Next(-3, 4) returns -3 to 3, and a taken slot is redrawn by recursion, so at most seven
        // random slots exist.
        int x = _random.Next(-3, 4);
        if (_randomList.Contains(x))
        {
            return GetRandomPlayerWallPos();
        }
        _randomList.Add(x);
        Vector3 pos = GetPos(x);
        return pos;
    }


    private Vector3 GetPos(int x)
    {
        // Goes 9.15 units from the shooter toward the keeper and then x units along the horizontal
        // perpendicular, e.g. shooter at z 0 and keeper at z 20 on one x put slot 0 at z 9.15 and
        // slot 2 two units to the side.
        var gkPostion = Singleton<Dummys>.Instance.GetDummyTransform(Dummys.DummyType.DummyGK);
        var sPostion = Singleton<Dummys>.Instance.GetDummyTransform(Player.GetShooter().DummyType);
        var temX = sPostion.position.z + _barrierDist;
        Vector3 sg = sPostion.position - gkPostion.position;
        Vector3 swig = Vector3.up;

        Vector3 a = Vector3.Cross(sg, swig);
        Vector3 normal = Vector3.Normalize(a);
        normal.y = 0;
        Vector3 temVec = sg;
        float n1 = _barrierDist / Vector3.Distance(sPostion.position, gkPostion.position);
        temVec.y = 0;
        Vector3 temSG = (-n1 * temVec) + sPostion.position;
        Vector3 b = temSG + normal * x;

        b.y = 0;

        return b;
    }

    /// <summary>
    /// 得到墙中在一条线上面的某一位置
    /// </summary>
    /// <returns></returns>
    public Vector3 GetSerieslayerWallPos()
    {
        // Needs at least one used slot, which Generate ensures by drawing random slots first.
        int postion = 0;
        int index = _random.Next(0, _randomList.Count);
        var n = _random.Next(0, 2);
        // A random used slot and side are drawn, n 0 steps down from a slot above -2 and n 1 steps
        // up from one below 2, so these slots lie in -2 to 2, and any other draw or a taken
        // neighbor retries by recursion.
        if (n == 0 && _randomList[index] > -2)
        {
            postion = _randomList[index] - 1;
            if (_randomList.Contains(postion) == false)
            {
                _randomList.Add(postion);
            }
            else
            {
                return GetSerieslayerWallPos();
            }
        }
        else if (n == 1 && _randomList[index] < 2)
        {
            postion = _randomList[index] + 1;
            if (_randomList.Contains(postion) == false)
            {
                _randomList.Add(postion);
            }
            else
            {
                return GetSerieslayerWallPos();
            }
        }
        else
        {
            return GetSerieslayerWallPos();
        }
        Vector3 b = GetPos(postion);
        return b;
    }
    /// <summary>
    /// Smallest wall-to-ball distance seen so far, where -1 means none yet.
    /// </summary>
    float diss = -1;
    public override void OnFixedUpdate()
    {
        for (int i = 0; i < _playerWallList.Count; i++)
        {
            var wall = _playerWallList[i];

            var dis = Vector3.Distance(wall.GetDummyPos(Dummys.DummyType.DummyCenter),_ball.GetPosition().ToUnityVector3());
            if (diss == -1)
            {
                diss = dis;
            }
            else
            {
                if(dis<diss)
                {
                    diss = dis;
                }
            }

            if (dis <= _playerAnimationDistance)
            {
                // The jump clip is set only while it is not already playing, so it starts once
                // rather than restarting every tick.
                if (_ball.transform.position.y >= _playerAnimationMinHeight && wall.GetAnimationCurrentClipId() != AnimationId.FreeWallJump)
                {
                    wall.SetAnimationClip(AnimationId.FreeWallJump, true);
                }
                
            }
        }

        // Animators are advanced manually with PK2.Time.DeltaTimeS each fixed tick.
        foreach (var a in _playerWallAnimators)
        {
            a.Update(PK2.Time.DeltaTimeS);
        }

    }

    public void ReciveMessage(IMessage message)
    {
    }
}
