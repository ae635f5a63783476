/*
 * Holds an image type and a shadow value per instance, with 0.4 as the default shadow value.
 */
using DG.Tweening;
using PK2;
using UnityEngine;
using UnityEngine.UI;

namespace PK2
{
    /// <summary>
    /// 观赛模式滚动图片
    /// </summary>
    public class VC_SpectatorType : MonoBehaviour
    {
        public ImageType imageType;
        public float shadow = 0.4f;
    }



}
