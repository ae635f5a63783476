/*
 * Tracks whether the rating prompt has been shown and whether today differs from the day in the
 * first entry of the order record file. getGradingInfo refreshes both flags from OrderManager, and
 * the singleton starts with isFirstDay true and isOpened false.
 */
using System;
using UnityEngine;

public class GradingSystemManager
{
    private bool isFirstDay = false;

    public bool IsFirstDay { 
        get { 
            return isFirstDay;
        } 
        set { 
            isFirstDay = value;
        }
    }

    public bool canOpen = false;

    private bool isOpened = false;

    public bool IsOpened { 
        get { 
            return isOpened;
        } 
        set { 
            isOpened = value;
        }
    }


    private static GradingSystemManager instance;

    public static GradingSystemManager Instance{
        get{ 
            if(instance==null){
                instance=new GradingSystemManager ();
                instance.isFirstDay = true;
                instance.isOpened = false;
            }
            return instance;
        }
    }

    public void getGradingInfo()
    {
        string[] info = OrderManager.GetAllOrders();

        // No file or no entries counts as a first day with the prompt never opened.
        if (info == null || info.Length == 0) {
            isFirstDay = true;
            instance.isOpened = false;
        }
        else {
            if(info.Length==2)
            {
                isOpened=true;
            }
            // Today's key joins year, month and day with no separators or zero padding, so any
            // first entry must be built the same way to match.
            if(info[0]!=string.Concat(DateTime.Now.Year.ToString(),DateTime.Now.Month.ToString(),DateTime.Now.Day.ToString()))
            {
                isFirstDay=true;
            }
            else
            {
                isFirstDay=false;
            }
        }
    }
}
