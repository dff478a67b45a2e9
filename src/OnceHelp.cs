/*
 * Shows the in-game help overlay as soon as it starts. Start calls BtnOn, which plays the opening
 * sound, switches to help input, instantiates the Japanese or English prefab under /HelpUI/Canvas
 * and wires two close handlers. Start then hides ads unless they were removed and pauses time.
 * HelpClose undoes the pause, the ad hiding and the overlay, while the static On lets HelpBtn poll
 * for when to restore game input.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable()]
public class OnceHelp : MonoBehaviour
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

  public virtual void Start()
  {
    BtnOn();
    state = 0;
    tim = 0;
    help_flg = true;
    if (ProjManage.removeAds == 0) PocAdManage.AllAdHide();
    // A timeScale of 0 stops scaled time, but Update still runs, so Escape can still close the
    // overlay.
    Time.timeScale = 0;
  }

  public virtual void  Update(){
		tim++;
		if (help_flg && Input.GetKey (KeyCode.Escape)) HelpClose ();
	}

	public virtual void  BtnOn(){
    if (snd_in != null) snd_in.Play();
    ProjManage.SetHelpInput();

		if (DeviceInfo.Language() == LanguageDefin.Japanese) helpUI = GameObject.Instantiate<GameObject> (helpUIPrefab);
      else helpUI = GameObject.Instantiate<GameObject>(helpUIEnPrefab);
      GameObject canvasObj;
      canvasObj = GameObject.Find ("/HelpUI/Canvas");
			// Reparented, then reset to zero offset, zero size delta and unit scale, so its rect
			// matches its anchors inside the canvas.
			helpUI.transform.parent = canvasObj.transform;

			RectTransform rect = helpUI.GetComponent (typeof(RectTransform)) as RectTransform;
			rect.anchoredPosition = new Vector2 (0.0f, 0.0f);
			rect.localPosition = new Vector3 (0.0f, 0.0f, 0.0f);
			rect.sizeDelta = new Vector2 (0.0f, 0.0f);
			rect.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
			Button helpbtn = helpUI.GetComponentInChildren (typeof(Button)) as Button;
      helpbtn.onClick.AddListener(HelpClose);

      // A Button is also added to the clone's bg object, so tapping the background closes help
      // too; the path depends on the "(Clone)" name Unity gives the prefab instance.
      if (DeviceInfo.Language() == LanguageDefin.Japanese) helpbtn = (Button)GameObject.Find("/HelpUI/Canvas/ui01_help(Clone)/bg").AddComponent(typeof(Button));
      else helpbtn = (Button)GameObject.Find("/HelpUI/Canvas/ui01_help_en(Clone)/bg").AddComponent(typeof(Button));
      helpbtn.onClick.AddListener(HelpClose);

      help_flg = true;
    state++;
	}

	public virtual void  HelpClose(){
		// Clearing help_flg stops the Escape check from calling this again and makes On report
		// false; the input mode is restored by HelpBtn, not here.
		help_flg = false;
		if (snd_out != null) snd_out.Play ();
        Time.timeScale = 1.0f;
        Destroy (helpUI);
    if (ProjManage.removeAds == 0) PocAdManage.AllAdShow();
	}

	//help中はＴｒｕｅを返し、off状態ならばFalseを返す
	public static bool  On () {return help_flg;}

  // Main
	public virtual void  Main(){}
}
