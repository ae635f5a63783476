/*
 * Places one pooled vortex, scaled by growth param1, midway between shooter and keeper and
 * registers it as an entity. When a MsgBallCollideInside message names the vortex, the ball is
 * detached from physics updates and given a BallCollideVotexEffect pivoting on the vortex
 * position. Clear unregisters the vortex, removes that effect from the ball if present and returns
 * the object to the pool.
 */
using Google.Protobuf;
using Pk2Proto;
using UnityEngine;

public class VortexGenerater : MonoBase, IObstacle, IFixedUpdate, IGameMessageReceiver
{
    GameObject votexObj;
    Vortex vortex;
    const string vortexPrefabPath = "GamePlay/Vortex";
    public void Generate(SkillGrowthData para1)
    {
        float range = float.Parse(para1.param1);
        votexObj = Singleton<ObjectPool>.Instance.Pop(vortexPrefabPath);
        votexObj.gameObject.SetActive(true);
        // Scale is uniform, e.g. range 3 gives localScale (3, 3, 3).
        votexObj.transform.localScale = Vector3.one * range;
        votexObj.name = "Vortex";
        vortex = votexObj.GetComponent<Vortex>();
        EntityManager.Instance.RegisterEntity(vortex);
        Player shooter = Player.GetShooter();
        Player keeper = Player.GetKeeper();
        Vector3 shooterPos = shooter.GetPosition();
        Vector3 keeperPos = keeper.GetPosition();
        // The midpoint of the two players, e.g. shooter at z 0 and keeper at z 20 on one x puts
        // the vortex at z 10.
        Vector3 pos = (shooterPos + keeperPos) / 2.0f;

        vortex.SetPosition(pos);
    }
    public void Clear()
    {
        EntityManager.Instance.RemoveEntity(vortex);
        Ball ball = Ball.GetBall();
        //如果球上黑加了漩涡施加力则移除
        var effect = ball.GetComponent<BallCollideVotexEffect>();
        // The effect exists only if the ball entered the vortex, so it is removed only when found.
        if (effect != null)
        {
            GameObject.Destroy(effect);
        }
        Singleton<ObjectPool>.Instance.Push(vortexPrefabPath, votexObj);
    }

    public void OnFixedUpdate(uint deltaTime)
    {
    }

    public void ReciveMessage(IMessage message)
    {
        OPCODE_GAME opCode = message.OpCode();
        if (opCode == OPCODE_GAME.MsgBallCollideInside)
        {
            BallCollideInsideMsg msg = message as BallCollideInsideMsg;
            // Only collisions with the vortex start the pull, and other obstacles' collisions are
            // ignored here.
            if (msg.Who == Etype.Votex)
            {
                Ball ball = Ball.GetBall();
                ball.DetachFromPhysisUpdate = true;
                //球上黑加了漩涡施加力
                BallCollideVotexEffect ballEffect = ball.gameObject.AddComponent<BallCollideVotexEffect>();
                ballEffect.SetPivot(votexObj.transform.position);
            }
        }
    }
}
