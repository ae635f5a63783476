/*
 * Loads remote configuration through Firebase outside the Unity editor. Inital starts an
 * asynchronous dependency check, and only when it reports Available does InitializeFirebase
 * register defaults and start FetchDataAsync. FetchComplete runs as a continuation of the fetch.
 * On success it activates the fetched values and hands ad_show and ShootVersion to Archive.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Firebase;
using Firebase.RemoteConfig;
using UnityEngine;

public class FireBaseConfig : Singleton<FireBaseConfig>
{
    protected bool isFirebaseInitialized = false;
    private Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;
    
    public void Inital()
    {
        if (Application.isEditor)
        {
            return;
        }
        
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            // Any status other than Available stops here, so neither defaults nor a fetch are set
            // up.
            dependencyStatus = task.Result;
            if (dependencyStatus == DependencyStatus.Available)
            {
                InitializeFirebase(); 
            }
        });
    }
    
    private void InitializeFirebase()
    {
        //公共参数管理#
        System.Collections.Generic.Dictionary<string, object> defaults = new System.Collections.Generic.Dictionary<string, object>{ { "ShootVersion", "1" }, { "ad_show", "false" }};
        
      
       
        // Until fetched values are activated, ShootVersion reads as 1 and ad_show as false.
        FirebaseRemoteConfig.SetDefaults(defaults);

        isFirebaseInitialized = true;
        FetchDataAsync();
    }
    
    public Task FetchDataAsync()
    {
        //为了避免使用缓存的数据，传入TimeSpan.Zero,这样每次用户请求都是从服务器抓取并刷新缓存。在真实环境中并不推荐这样做。
        Task fetchTask = FirebaseRemoteConfig.FetchAsync(System.TimeSpan.Zero);
        // The returned task finishes only after FetchComplete has run on the fetch result.
        return fetchTask.ContinueWith(FetchComplete);
    }
   
    private void FetchComplete(Task fetchTask)
    {
        if (fetchTask.IsCanceled)
        {
        }
        else if (fetchTask.IsFaulted)
        {
        }
        else if (fetchTask.IsCompleted)
        {
        }

        // The outcome that matters is taken from LastFetchStatus, not from the task state checked
        // above.
        var info = FirebaseRemoteConfig.Info;
     
      switch (info.LastFetchStatus)
      {
          case LastFetchStatus.Success:
              FirebaseRemoteConfig.ActivateFetched();
              var version=  FirebaseRemoteConfig.GetValue("ShootVersion").LongValue;
              var show = FirebaseRemoteConfig.GetValue("ad_show").BooleanValue;
              Archive.SetAdsABTestConfig(show);
              // ShootVersion is read as a long and narrowed to int when stored.
              Archive.SetShootVersion((int)version);
              // The log call is handed to PK2.Application.BeginInvoke instead of running directly
              // in this continuation.
              PK2.Application.Instance.BeginInvoke(() =>
              {
                  Debug.Log("fetch shoot version:" + version);
              });
              break;
          // On failure or pending status nothing reaches Archive, so it keeps whatever values it
          // held before.
          case LastFetchStatus.Failure:
              switch (info.LastFetchFailureReason)
              {
                  case FetchFailureReason.Error:
                      break;
                  case FetchFailureReason.Throttled:
                      break;
              }
              break;
          case LastFetchStatus.Pending:
              break;
      }
    }
    
}
