/*
 * Opens the title screen's help overlay from the title's LB button. BtnOn plays a sound, switches
 * to help input and instantiates the Japanese or English prefab under /TitleUI/Canvas; either its
 * first Button or its background closes it. HelpClose restores title input, plays the closing
 * sound and destroys the overlay. Unlike OnceHelp, it neither pauses time nor touches ads, and its
 * help_flg is a separate static.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable()]
public class TitleHelp : MonoBehaviour
{
  private int state;
  private int tim;
  public GameObject helpUIPrefab;
  public GameObject helpUIEnPrefab;
  public AudioSource snd_in;
  public AudioSource snd_out;
  [NonSerialized]
  public static bool help_flg;
  private Button helpBtn;
  private GameObject helpUI;

  public virtual void  Start (){
    helpBtn = GameObject.Find("/TitleUI/Canvas/ui00_title/LB").GetComponent(typeof(Button)) as Button;
    // The listener stays registered, so every LB press runs BtnOn and creates a new overlay
    // instance.
    helpBtn.onClick.AddListener(BtnOn);
    state = 0;
		tim = 0;
		help_flg = false;
  }

	public virtual void  Update(){
		tim++;
		// Escape is checked only while the overlay is open, so it cannot trigger HelpClose a
		// second time.
		if (help_flg && Input.GetKey (KeyCode.Escape)) HelpClose ();
	}

	//help中はＴｒｕｅを返し、off状態ならばFalseを返す
	public static bool  On () {return help_flg;}

	public virtual void  BtnOn(){
		snd_in.Play ();
		ProjManage.SetHelpInput();

		if (DeviceInfo.Language() == LanguageDefin.Japanese) helpUI = GameObject.Instantiate<GameObject> (helpUIPrefab);
		else helpUI = GameObject.Instantiate<GameObject> (helpUIEnPrefab);
		GameObject canvasObj;
		canvasObj = GameObject.Find ("/TitleUI/Canvas");
		helpUI.transform.parent = canvasObj.transform;

		RectTransform rect = helpUI.GetComponent (typeof(RectTransform)) as RectTransform;
		// Resets the clone's offset, size delta and scale so its rect matches its anchors inside
		// the canvas.
		rect.anchoredPosition = new Vector2 (0.0f, 0.0f);
		rect.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
		rect.sizeDelta = new Vector2 (0.0f, 0.0f);
		rect.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
    Button helpbtn = helpUI.GetComponentInChildren (typeof(Button)) as Button;
    helpbtn.onClick.AddListener(HelpClose);

    // Adds a Button to the clone's bg so a tap anywhere on the background closes help; the path
    // relies on the "(Clone)" suffix of the instance name.
    if (DeviceInfo.Language() == LanguageDefin.Japanese) helpbtn = (Button)GameObject.Find("/TitleUI/Canvas/ui01_help(Clone)/bg").AddComponent(typeof(Button));
    else helpbtn = (Button)GameObject.Find("/TitleUI/Canvas/ui01_help_en(Clone)/bg").AddComponent(typeof(Button));
    helpbtn.onClick.AddListener(HelpClose);

    help_flg = true;
    state++;
	}
  //ゲーム画面はDestroyしない
	public virtual void  HelpClose(){
		// Only the overlay is destroyed; the title gets its input back.
		help_flg = false;
		ProjManage.SetTitleInput();
		snd_out.Play ();
    Destroy (helpUI);
  }

  // Main
	public virtual void  Main(){}
}
