/*
 * Awake records every child particle system's transform and starting local scale, including
 * inactive ones. Start then multiplies each by the screen aspect divided by 16:9 when the screen
 * is narrower, and otherwise restores the starting scale. Scaling runs once, so later resolution
 * changes are not followed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 因为粒子特效的渲染独立于canvas 对比参考的分辨率无效，这需要根据一个参照物来确定缩放比
/// 参考物就是参考分辨率对应的粒子特效的缩放比
/// </summary>
public class UIParticleScale : MonoBehaviour
{
    //当前界面中的所有的粒子的缩放的Transform和初始的Vector3
    private List<ScaleData> scaleDatas;
    /// <summary>
    /// 在这里进行数据的收集
    /// </summary>
	void Awake()
	{
	    scaleDatas = new List<ScaleData>();
	    ParticleSystem[] particles = transform.GetComponentsInChildren<ParticleSystem>(true);
	    foreach (var particle in particles)
	    {
	        scaleDatas.Add(new ScaleData()
	        {
	            transform = particle.transform,
	            beginScale = particle.transform.localScale
	        });
	    }
	}
    void Start()
    {
        //这里填入的UI的参考分辨率，根据实际情况更换
        float scaleWidth = 1920f;
        float scaleHeight = 1080f;
        float scaleAspect = scaleWidth / scaleHeight;

        //当屏幕分辨率小于参考分辨率的时候缩小如果宽高比相同不缩小
        float cameraAspect = (float)Screen.width / Screen.height;
        foreach (var data in scaleDatas)
        {
            // Entries whose particle object was destroyed between Awake and Start compare equal to
            // null and are skipped.
            if (data.transform != null)
            {
                if (cameraAspect < scaleAspect)
                {
                    // A 4:3 screen gives 1.333 / 1.778 = 0.75, so a scale of (1,1,1) becomes
                    // (0.75,0.75,0.75).
                    float scaleRatio = cameraAspect / scaleAspect;
                    data.transform.localScale = data.beginScale * scaleRatio;
                }
                else
                {
                    data.transform.localScale = data.beginScale;
                }
            }
        }
    }
    class ScaleData
    {
        public Transform transform;
        /// <summary>
        /// The default of one is always overwritten in Awake.
        /// </summary>
        public Vector3 beginScale = Vector3.one;
    }
}
