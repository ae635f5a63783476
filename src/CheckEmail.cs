/*
 * Deletes expired mail on a timer: Update adds up frame time, and once 60 seconds have built up it
 * checks every email from EmailManager and deletes each whose deletion time has passed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CheckEmail : MonoBehaviour
{ 
    private float time;

    private Button getBtn;

    private GameObject vc_gettoolTipImagePrefab;
    private VC_GetAttachmentTooltip haha;

    // Use this for initialization
    void Awake()
    {
    }

    // Update is called once per frame
    void Update()
    {
        time += Time.deltaTime;
        if (time < 60)
            return;

        List<Pk2Proto.Email> emails = EmailManager.Instance.GetAllEmails();

        foreach (var item in emails)
        {
            if (item == null)
                continue;
            long lefttime = item.DelTime - TimeHelper.utcNow;
            if (lefttime <= 0)
            {
                EmailManager.Instance.DeleteEmail(item.Id);
            }
        }

        // The timer is reset only after a check runs, so the next check waits another 60 seconds.
        time = 0;
    }
}
