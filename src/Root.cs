/*
 * Shows one of eighteen scene objects, A00 to A17, that share the "Dino" tag, and routes the
 * screen's button callbacks to the shown object's Dino component. Start caches scene lookups,
 * hides the payment panel and calls SetDino. SetDino deactivates the tagged objects, activates the
 * one chosen by DinoCount, resets it to pose 0, and refreshes the pose buttons, the pack offset
 * and the lock badge. CK_Touch is the shared input gate: TouchOff and TouchOn set it together with
 * the Dino's own touch state, and the capture, store and shadow handlers do nothing while it is
 * false.
 */
using UnityEngine;

public class Root : MonoBehaviour
{
	/// <summary>
	/// Starts as the first object tagged Dino and is reassigned by SetDino to the selected entry;
	/// every Dino call goes through it.
	/// </summary>
	GameObject GDino;
	GameObject GO_UICam;
	GameObject BT_Shadow;
	GameObject GO_Shadow;
	
	/// <summary>
	/// Pose buttons; changeSC highlights the one matching SC_Count and dims the rest.
	/// </summary>
	UISprite S01;
	UISprite S02;
	UISprite S03;
	UISprite S04;
	UISprite S05;
	
	bool CK_SHD=true;
	/// <summary>
	/// Set by SetDino; when true, the lock badge shows unless the stored "Lock" value equals
	/// "Lock".
	/// </summary>
	bool CK_Lock=true;
	/// <summary>
	/// False only for entries 11 and 12, which hide the fourth and fifth pose buttons.
	/// </summary>
	bool CK_Five=true;
	bool CK_Touch=true;
	
	GameObject A00;
	GameObject A01;
	GameObject A02;
	GameObject A03;
	GameObject A04;
	GameObject A05;
	GameObject A06;
	GameObject A07;
	GameObject A08;
	GameObject A09;
	GameObject A10;
	GameObject A11;
	GameObject A12;
	GameObject A13;
	GameObject A14;
	GameObject A15;
	GameObject A16;
	GameObject A17;

	GameObject Pack;
	GameObject AudioStart;
	GameObject S_Lock;

	private GameObject GPayment;
	private AudioClip SFlip, SCam;

	/// <summary>
	/// Current pose index, 0 to 4, set by the PoseNN methods.
	/// </summary>
	int SC_Count;
	/// <summary>
	/// Selected entry, 0 to 17; it defaults to 0, so Start shows A00.
	/// </summary>
	int DinoCount;
	void Start () {
		
		// Cached while still active, because GameObject.Find cannot locate them after SetDino
		// deactivates them.
		A00 = GameObject.Find ("A00");
		A01 = GameObject.Find ("A01");
		A02 = GameObject.Find ("A02");
		A03 = GameObject.Find ("A03");
		A04 = GameObject.Find ("A04");
		A05 = GameObject.Find ("A05");
		A06 = GameObject.Find ("A06");
		A07 = GameObject.Find ("A07");
		A08 = GameObject.Find ("A08");
		A09 = GameObject.Find ("A09");
		A10 = GameObject.Find ("A10");
		A11 = GameObject.Find ("A11");
		A12 = GameObject.Find ("A12");
		A13 = GameObject.Find ("A13");
		A14 = GameObject.Find ("A14");
		A15 = GameObject.Find ("A15");
		A16 = GameObject.Find ("A16");
		A17 = GameObject.Find ("A17");
		
		GDino = GameObject.FindGameObjectWithTag("Dino");	
		GO_UICam = GameObject.Find ("UICam");
		GO_Shadow = GameObject.Find ("Shadow");
		BT_Shadow = GameObject.Find ("BT_Shadow");
		
		GPayment = GameObject.Find ("P_Payment");
		
		S01 = GameObject.Find ("BT_SC_01").GetComponent<UISprite>();
		S02 = GameObject.Find ("BT_SC_02").GetComponent<UISprite>();
		S03 = GameObject.Find ("BT_SC_03").GetComponent<UISprite>();
		S04 = GameObject.Find ("BT_SC_04").GetComponent<UISprite>();
		S05 = GameObject.Find ("BT_SC_05").GetComponent<UISprite>();

		if(PlayerPrefs.GetString("Lock")=="Lock")
	    {
			GameObject.Find ("BT_Store").SetActive(false);
			GameObject.Find ("ScrollMove").transform.localPosition=new Vector3(0,30,0);
			GameObject.Find ("BT_Front").transform.localPosition=new Vector3(-60,250,0);
		}
		
		Pack = GameObject.Find ("PackGroup");
		AudioStart = GameObject.Find ("DinoRot");
	    SFlip = Resources.Load("S_Flip") as AudioClip;SCam = Resources.Load("S_Cam") as AudioClip;
		
		S_Lock = GameObject.Find("Lock");
		
		// Found while still active and kept in GPayment, so StoreOn can show it again after it is
		// hidden here.
		GPayment.SetActive(false);
		
		SetDino();
		
	}
	/// <summary>
	/// Culling mask 0 hides every layer from the UI camera during the capture; CamOn restores it
	/// after one second.
	/// </summary>
	void Play_Cam()
	{
		if(CK_Touch)
		{
			GO_UICam.GetComponent<Camera>().cullingMask=0;
			audio.PlayOneShot(SCam);
			StartCoroutine(ScreenshotManager.Save("AniCam", "AnimalCam", false));
			Invoke("CamOn",1);
		}
		
	}
	void CamOn()
	{
		CK_Touch=true;
		GDino.GetComponent<Dino>().TouchOn();
		// 512 is 1 << 9, so only layer 9 is drawn again.
		GO_UICam.GetComponent<Camera>().cullingMask=512;
		if(GameObject.Find ("WebTexture")){GameObject.Find ("WebTexture").GetComponent<DeviceCam>().CamOn();}
	}
	public void ExitOn()
	{
		// Find returns only active objects, so this closes the payment panel only when it is open.
		if(GameObject.Find ("P_Payment")){GameObject.Find ("P_Payment").SetActive(false);}
		if(CK_Touch)
		{
			TouchOff();audio.PlayOneShot(SFlip);
		}
	}
	public void ExitOff()
	{
		TouchOn();
	}
	void GoExit()
	{ 
		// Resets the time scale, then quits 0.2 seconds later through ExitOk.
		Time.timeScale = 1f;
		Invoke("ExitOk",0.2f);
	}
	void ExitOk()
	{ Application.Quit(); }
	public void GoStore()
	{
		if(CK_Touch)
		{
			TouchOff();
			StoreOn();
		}
	}
	void StoreOn()
	{
		GPayment.SetActive(true);
		// Pauses the device camera while the panel is open; ExitStore resumes it.
		if(GameObject.Find ("WebTexture")){GameObject.Find ("WebTexture").GetComponent<DeviceCam>().CamPause();}
	}
	void ExitStore()
	{
		GPayment.SetActive(false);TouchOn();
		if(GameObject.Find ("WebTexture")){GameObject.Find ("WebTexture").GetComponent<DeviceCam>().CamOn();}
	}
	void GoShadow()
	{
		if(CK_Touch)
		{
			if(CK_SHD)
			{
				CK_SHD=false;
			GO_Shadow.SetActive(false);
			BT_Shadow.GetComponentInChildren<UILabel>().text="OFF";
			}
			else
			{
				CK_SHD=true;
			GO_Shadow.SetActive(true);
			BT_Shadow.GetComponentInChildren<UILabel>().text="ON";
			}
		}
	}
	public void TouchOn()
	{
		CK_Touch=true;GDino.GetComponent<Dino>().TouchOn();
	}
	public void TouchOff()
	{
		CK_Touch=false;GDino.GetComponent<Dino>().TouchOff();
	}
	public bool TouchIs()
	{
		return CK_Touch;
	}
	
	
	/// <summary>
	/// Dims all five pose buttons (S04 and S05 become fully transparent when CK_Five is false),
	/// then highlights the button at SC_Count and stops the DinoRot audio.
	/// </summary>
	void changeSC()
	{
		S01.color=new Color32(100, 100, 100, 120);
		S02.color=new Color32(100, 100, 100, 120);
		S03.color=new Color32(100, 100, 100, 120);
		if(CK_Five)
		{
		S04.color=new Color32(100, 100, 100, 120);
		S05.color=new Color32(100, 100, 100, 120);
		}
		else
		{
		S04.color=new Color32(100, 100, 100, 0);
		S05.color=new Color32(100, 100, 100, 0);
		}
		switch(SC_Count)
		{
			case 0:S01.color=new Color32(125, 225, 255, 200);
			break;
			case 1:S02.color=new Color32(125, 225, 255, 200);
			break;
			case 2:S03.color=new Color32(125, 225, 255, 200);
			break;
			case 3:S04.color=new Color32(125, 225, 255, 200);
			break;
			case 4:S05.color=new Color32(125, 225, 255, 200);
			break;
		}
		AudioStart.GetComponent<AudioPlay>().AudioStop();
	}
	public void Pause()
	{
		GDino.GetComponent<Dino>().Pause();
	}
	
	/// <summary>
	/// Each PoseNN forwards to the Dino, records its index and refreshes the highlight.
	/// </summary>
	public void Pose00()
	{
		GDino.GetComponent<Dino>().Pose00();
		SC_Count=0;changeSC();
	}
	public void Pose01()
	{
		GDino.GetComponent<Dino>().Pose01();
		SC_Count=1;changeSC();
	}
	public void Pose02()
	{
		GDino.GetComponent<Dino>().Pose02();
		SC_Count=2;changeSC();
	}
	public void Pose03()
	{
		GDino.GetComponent<Dino>().Pose03();
		SC_Count=3;changeSC();
	}
	public void Pose04()
	{
		GDino.GetComponent<Dino>().Pose04();
		SC_Count=4;changeSC();
	}
	/// <summary>
	/// Each SC_NN selects entry NN and rebuilds the display.
	/// </summary>
	void SC_00()
	{
		DinoCount=0;SetDino();
	}
	void SC_01()
	{
		DinoCount=1;SetDino();
	}
	void SC_02()
	{
		DinoCount=2;SetDino();
	}
	void SC_03()
	{
		DinoCount=3;SetDino();
	}
	void SC_04()
	{
		DinoCount=4;SetDino();
	}
	void SC_05()
	{
		DinoCount=5;SetDino();
	}
	void SC_06()
	{
		DinoCount=6;SetDino();
	}
	void SC_07()
	{
		DinoCount=7;SetDino();
	}
	void SC_08()
	{
		DinoCount=8;SetDino();
	}
	void SC_09()
	{
		DinoCount=9;SetDino();
	}
	void SC_10()
	{
		DinoCount=10;SetDino();
	}
	void SC_11()
	{
		DinoCount=11;SetDino();
	}
	void SC_12()
	{
		DinoCount=12;SetDino();
	}
	void SC_13()
	{
		DinoCount=13;SetDino();
	}
	void SC_14()
	{
		DinoCount=14;SetDino();
	}
	void SC_15()
	{
		DinoCount=15;SetDino();
	}
	void SC_16()
	{
		DinoCount=16;SetDino();
	}
	void SC_17()
	{
		DinoCount=17;SetDino();
	}
	void SetDino()
	{
		// FindGameObjectsWithTag returns only active objects, so this hides the currently shown
		// entry; the cached Axx fields are what allow reactivation.
		GameObject[] AniS=GameObject.FindGameObjectsWithTag("Dino");
		for(int n=0;n<AniS.Length;n++)
		{
			AniS[n].SetActive(false);
		}
		
		// Defaults are reset first. Entries 0, 1, 4, 5, 9, 10, 13 and 14 clear CK_Lock, and
		// entries 11 and 12 clear CK_Five.
		CK_Five=true;
		CK_Lock=true;
		
		switch(DinoCount)
		{
			case 0:	A00.SetActive(true);
			GDino = GameObject.Find ("A00");CK_Lock=false;
			break;
			case 1:	A01.SetActive(true);
			GDino = GameObject.Find ("A01");CK_Lock=false;
			break;
			case 2:	A02.SetActive(true);
			GDino = GameObject.Find ("A02");
			break;
			case 3:	A03.SetActive(true);
			GDino = GameObject.Find ("A03");
			break;
			case 4:	A04.SetActive(true);
			GDino = GameObject.Find ("A04");CK_Lock=false;
			break;
			case 5:	A05.SetActive(true);
			GDino = GameObject.Find ("A05");CK_Lock=false;
			break;
			case 6:	A06.SetActive(true);
			GDino = GameObject.Find ("A06");
			break;
			case 7:	A07.SetActive(true);
			GDino = GameObject.Find ("A07");
			break;
			case 8:	A08.SetActive(true);
			GDino = GameObject.Find ("A08");
			break;
			case 9: A09.SetActive(true);
			GDino = GameObject.Find ("A09");CK_Lock=false;
			break;
			case 10:A10.SetActive(true);
			GDino = GameObject.Find ("A10");CK_Lock=false;
			break;
			case 11:A11.SetActive(true);
			GDino = GameObject.Find ("A11");CK_Five=false;
			break;
			case 12:A12.SetActive(true);
			GDino = GameObject.Find ("A12");CK_Five=false;
			break;
			case 13:A13.SetActive(true);
			GDino = GameObject.Find ("A13");CK_Lock=false;
			break;
			case 14:A14.SetActive(true);
			GDino = GameObject.Find ("A14");CK_Lock=false;
			break;
			case 15:A15.SetActive(true);
			GDino = GameObject.Find ("A15");
			break;
			case 16:A16.SetActive(true);
			GDino = GameObject.Find ("A16");
			break;
			case 17:A17.SetActive(true);
			GDino = GameObject.Find ("A17");
			break;
		}
	    // Runs after GDino is reassigned, so pose 0 goes to the new entry. Because changeSC runs
	    // before changePack, changePack's transparency for S04 and S05 is the one that stays.
	    Pose00();
		GDino.GetComponent<Dino>().PauseReset();
		changePack();
		checkLock();
	}
	void changePack()
	{
		if(CK_Five)
		{
			Pack.transform.localPosition=new Vector3(0,0,0);
		}
		else
		{
			// Shifts PackGroup 70 units right when only three pose buttons are used.
			Pack.transform.localPosition=new Vector3(70,0,0);
			S04.color=new Color32(100, 100, 0, 0);
			S05.color=new Color32(100, 100, 0, 0);
		}
	}
	public void checkLock()
	{
		S_Lock.SetActive(false);
		// The badge shows only when the global unlock is not stored and the entry has CK_Lock set.
		if(PlayerPrefs.GetString("Lock")!="Lock")
		{if(CK_Lock){S_Lock.SetActive(true);}}
	}
}
