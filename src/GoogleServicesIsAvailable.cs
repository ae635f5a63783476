/*
 * Creates, on first access, a persistent GameObject holding this component and asks a native
 * Android helper to check for Google services. The answer comes back as a string to MessageReturn,
 * which sets IsAvailable; on any answer other than "success" it also marks the Google login result
 * as failed.
 */
using UnityEngine;

public class GoogleServicesIsAvailable :MonoBehaviour{

	public bool? IsAvailable=null;

	AndroidJavaObject javaObject;

	static GoogleServicesIsAvailable instance;

	public static GoogleServicesIsAvailable Instance{
		get{ 
			if(instance==null){
				GameObject go= new GameObject ("GoogleServicesIsAvailable");
				DontDestroyOnLoad (go);
				instance=go.AddComponent<GoogleServicesIsAvailable> ();
			}
			return instance;
		}
	}

	public void Inital(){
		// In the editor there is no Android activity, so IsAvailable stays null.
		if (Application.isEditor) {
			return;
		}
		
		AndroidJavaClass jo=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity= jo.GetStatic<AndroidJavaObject>("currentActivity");
		if(currentActivity==null){
			Debug.LogError("Services获得不到JAVA对象");
			return;
		}
		javaObject=new AndroidJavaObject("com.evlano.perfectkick2.GoogleServicesIsAvailable");
		if(javaObject==null){
			Debug.LogError("Services获得不到JAVA对象servives对象");
			return;
		}
		Debug.LogError("intail   services::::");
		javaObject.Call("Initail",currentActivity);
		Debug.LogError("intail    services end::::");
	}

	public  void MessageReturn(string result)
	{
		if (result == "success") {
			IsAvailable=true;
			Debug.LogError("google services  success");
		} else {
			IsAvailable=false;
			Debug.LogError("google services  false");
			GoogleGameLogin.Instance.result=false;
		}

	}
}
