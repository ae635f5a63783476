/*
 * Mirrors Unity's renderer visibility callbacks into the Visible flag, which reads false until the
 * first OnBecameVisible call arrives.
 */
using UnityEngine;

//检查模型是否在摄像机的可见区域内，需要添加在有mesh的node上
public class CheckVisible : MonoBehaviour
{
    /// <summary>
    /// 该node是否在可见范围内
    /// </summary>
    public bool Visible { get; set; }

    private void OnBecameInvisible()
    {
        Visible = false;
    }

    private void OnBecameVisible()
    {
        Visible = true;
    }
}
