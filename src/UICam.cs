/*
 * Each frame fits the UI to the screen's orientation. In portrait, it places the side button
 * panels at one eighth of the screen size and picks UICam's orthographic size from the aspect
 * ratio. In landscape, it centers the panels and uses size 1.
 */
using UnityEngine;

public class UICam : MonoBehaviour {

	GameObject BT_L,BT_R;

	void Start () 
	{
		var NUIRoot=gameObject.GetComponent<UIRoot>();
		
		BT_L=GameObject.Find ("P_BT_L");BT_R=GameObject.Find ("P_BT_R");
       NUIRoot.manualHeight=640;NUIRoot.minimumHeight=640;NUIRoot.maximumHeight=1280;	
		
	}
	void Update()
	{
		Camera CCam=GameObject.Find("UICam").GetComponent<Camera>();
		if(Screen.height>Screen.width)
		{
			// Integer division; for example, a width of 1080 gives -135.
			BT_L.transform.localPosition=new Vector3((-Screen.width/8),(-Screen.height/8),0);
			BT_R.transform.localPosition=new Vector3((Screen.width/8),(-Screen.height/8),0);
			CCam.orthographicSize=1.5f;
		// For example, 1080x1920 gives a ratio of 1.778 and size 1.5, while 1080x2400 gives 2.222
		// and size 1.922.
		if(((float)Screen.height/Screen.width)<=1.34f)
		{CCam.orthographicSize=1.4f;}
		else if(((float)Screen.height/Screen.width)<=1.50f)
		{CCam.orthographicSize=1.433f;}
		else if(((float)Screen.height/Screen.width)<=1.60f)
		{CCam.orthographicSize=1.466f;}
		else if(((float)Screen.height/Screen.width)<=1.78f)
		{CCam.orthographicSize=1.5f;}
		else
		{CCam.orthographicSize=((float)Screen.height/Screen.width)-0.3f;}
		}
		else
		{
			BT_L.transform.localPosition=new Vector3(0,0,0);
			BT_R.transform.localPosition=new Vector3(0,0,0);
			CCam.orthographicSize=1f;
		}
	}
}
