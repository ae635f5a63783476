/*
 * Starts Bugly crash reporting on Start. It then waits in a coroutine until DataCenter has the
 * local player's data and tags reports with that player's id.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BugLyInit : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        InitalBugLy();
    }

    //初始化BugLy终端
    void InitalBugLy()
    {
        //iOS填写AppID，Android填InputField面板上的AppID，实际项目中请勿将AppID等信息硬编码
        BuglyAgent.InitWithAppId("YOUR_BUGLY_APP_ID");
        BuglyAgent.EnableExceptionHandler();

        StartCoroutine(SetBuglyID());
    }
    IEnumerator SetBuglyID()
    {
        // WaitUntil checks the condition once per frame until MyPlayerMsg is set.
        yield return new WaitUntil(() => Singleton<DataCenter>.Instance.MyPlayerMsg != null);
        BuglyAgent.SetUserId(Singleton<DataCenter>.Instance.MyPlayerMsg.BasicData.Id.ToString());
    }
}
