/*
 * Computes a reflected direction once in Start: it turns (-1,0,0) part of the way toward (0,-1,0)
 * and reflects (1,-1,0) across the result. Nothing keeps the result.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Pk2Proto;
using DG.Tweening;

public class Test : MonoBehaviour
{
    public AnimationCurve curve;
    public Player player;
    Quaternion start;
    Quaternion end;
    void Start()
    {
      
            Vector3 originalDirection = new Vector3(1f, -1f, 0f);
            float flipSpeed=0.3f;
            float flipTime=0.5f;
            Vector3 fromDir = new Vector3(-1f, 0f, 0f);
            Vector3 toDir= new Vector3(0f,-1f,0f);
            Quaternion _tempQ1 = Quaternion.FromToRotation(fromDir, toDir);
            // The slerp factor is 0.3*0.25/0.5 = 0.15, so 15% of the 90-degree turn is applied,
            // about 13.5 degrees.
            _tempQ1 = Quaternion.Slerp(Quaternion.identity, _tempQ1, flipSpeed * 0.25f / flipTime);
            Vector3 _reflectVector =_tempQ1 * fromDir;                     
            _reflectVector = _reflectVector.normalized;
            Vector3 n2 = Vector3.Reflect(originalDirection, _reflectVector);
            

    }
    void OnLaLa()
    {
    }
    void OnAnimationEvent(string pa)
    {
    }
    void Update()
    {
    }
}
