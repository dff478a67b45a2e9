/*
 * Holds scene-assigned cameras, textures, materials, fonts, GUI styles and equipment prefabs on
 * one component, and exposes them through static getters so other code can reach them without a
 * reference to the component. Awake copies instance fields into static fields and sets up the four
 * GUI styles. The getters then read either those statics or instance fields through the static
 * myObj, so none returns meaningful data before Awake has run. Several getters pick a full or half
 * variant by comparing DeviceInfo.ResolutionWidth with a threshold, and GetPrizePrefab maps a
 * category index and a variant index onto the forty-two prefab fields.
 */
using UnityEngine;

[System.Serializable]
public class CommonObject : MonoBehaviour
{

	/// <summary>
	/// Set in Awake; the material, font and prefab getters dereference it, so calling them before
	/// any instance has woken throws a NullReferenceException. If several instances wake, the last
	/// Awake decides which instance this refers to.
	/// </summary>
	static public CommonObject myObj;
										
	// cameraを取るよ
	public Camera	cam;
	// textureを取るよ
	public Texture	tex;
	public Texture	tex_half;
	// マテリアルを取るよ
	public Material	uiall_mat;
	public Material	uiall_mat_add;

	public Texture batte_tex;
	public Texture enemy_tex;
	public Texture shop_tex;
	//
	public Material battle_mat;
	public Material enemy_mat;
	public Material shop_mat;

	// フォントを取るよ
	public Font		font;
	public Font		font_half;
	// ガットスタイルを取るよ
	public GUIStyle	gui_style;
	public GUIStyle	gui_style_half;

	public GUIStyle gui_black;
	public GUIStyle gui_black_half;
	
    public Font ja_font;
    public Font ja_font_half;
	
	// ステータスカメラはここから参照して使ってくれやでー
	static public Camera			main_cam;
	// テクスチャーも持たせておくで
	static public Texture			tex_all;
	static public Texture			tex_all_half;
	// フォント　もちたせとくで
	static public Font				main_font;
	static public Font				main_font_half;
	// ガットも！
	static public GUIStyle			main_gui_style;
	static public GUIStyle			main_gui_style_half;
	static public GUIStyle			main_gui_black;
	static public GUIStyle			main_gui_black_half;
		
	static public Texture main_battle_tex;
	static public Texture main_enemy_tex;
	static public Texture main_shop_tex;

	// Prefab1
	public Transform Met1prefab;
	public Transform Met2prefab;
	public Transform Met3prefab;
	public Transform Met4prefab;
	public Transform Met5prefab;
	public Transform Met6prefab;
	// Prefab1
	public Transform Brecelet1prefab;
	public Transform Brecelet2prefab;
	public Transform Brecelet3prefab;
	public Transform Brecelet4prefab;
	public Transform Brecelet5prefab;
	public Transform Brecelet6prefab;
	// Prefab1
	public Transform Armor1prefab;
	public Transform Armor2prefab;
	public Transform Armor3prefab;
	public Transform Armor4prefab;
	public Transform Armor5prefab;
	public Transform Armor6prefab;
	// Prefab1
	public Transform Hammer1prefab;
	public Transform Hammer2prefab;
	public Transform Hammer3prefab;
	public Transform Hammer4prefab;
	public Transform Hammer5prefab;
	public Transform Hammer6prefab;
	// Prefab1
	public Transform Sword1prefab;
	public Transform Sword2prefab;
	public Transform Sword3prefab;
	public Transform Sword4prefab;
	public Transform Sword5prefab;
	public Transform Sword6prefab;
	// Prefab1
	public Transform Shield1prefab;
	public Transform Shield2prefab;
	public Transform Shield3prefab;
	public Transform Shield4prefab;
	public Transform Shield5prefab;
	public Transform Shield6prefab;
	// Prefab1
	public Transform Leg1prefab;
	public Transform Leg2prefab;
	public Transform Leg3prefab;
	public Transform Leg4prefab;
	public Transform Leg5prefab;
	public Transform Leg6prefab;     
	
	// furst_start
	public void Awake()
	{
		// GetComponent looks on this GameObject, so when only one CommonObject sits there, the
		// handle is this component.
		myObj = (CommonObject)gameObject.GetComponent( typeof(CommonObject) );

		main_cam = cam;

		tex_all = tex;
		tex_all_half = tex_half;

		// The static fonts take ja_font and ja_font_half, not the font and font_half fields.
		main_font = ja_font;
		main_font_half = ja_font_half;

		main_battle_tex = batte_tex;
		main_enemy_tex = enemy_tex;
		main_shop_tex = shop_tex;
		
		// All four interaction states get the same colour, so the text does not change colour on
		// hover, press or focus.
		gui_style.normal.textColor = Color.white;
		gui_style.hover.textColor = Color.white;
		gui_style.active.textColor = Color.white;
		gui_style.focused.textColor = Color.white;
		
		// The full style uses ja_font and the half style uses ja_font_half, the same pair GetFont
		// chooses between.
		gui_style.font = ja_font;
		gui_style.alignment = TextAnchor.UpperLeft;
		
		gui_style_half.normal.textColor = Color.white;
		gui_style_half.hover.textColor = Color.white;
		gui_style_half.active.textColor = Color.white;
		gui_style_half.focused.textColor = Color.white;
		
		gui_style_half.font = ja_font_half;
		gui_style_half.alignment = TextAnchor.UpperLeft;
				
		// These hold references to the objects configured above, so GetGUIStyle hands out exactly
		// this white, upper-left setup.
		main_gui_style = gui_style;
		main_gui_style_half = gui_style_half;
		
		// The black pair mirrors the white setup with black text, the same fonts and the same
		// alignment; GetGUIStyleBlackl chooses between them.
		gui_black.normal.textColor = Color.black;
		gui_black.hover.textColor = Color.black;
		gui_black.active.textColor = Color.black;
		gui_black.focused.textColor = Color.black;
		
		gui_black.font = ja_font;
		gui_black.alignment = TextAnchor.UpperLeft;
		
		gui_black_half.normal.textColor = Color.black;
		gui_black_half.hover.textColor = Color.black;
		gui_black_half.active.textColor = Color.black;
		gui_black_half.focused.textColor = Color.black;
		
		gui_black_half.font = ja_font_half;
		gui_black_half.alignment = TextAnchor.UpperLeft;
				
		main_gui_black = gui_black;
		main_gui_black_half = gui_black_half;
	}
	// カメラを持たせてもらう
	public static Camera GetCamera()
	{
		return main_cam;
	}
	
	// テクスチャを持たせてもらう
	public static Texture GetTexture()
	{	
		// The threshold here is 1, while the font and style getters use 1.2. For example, a width
		// of 1.1 returns the full texture together with the half font and the half style.
		return (DeviceInfo.ResolutionWidth > 1	?	( tex_all )	:( tex_all_half ));
	}
	// マテリアルを渡したるわ
	public static Material GetMaterial(){
		// Returns the instance's uiall_mat for any ResolutionWidth. It reads through myObj, so
		// Awake must have run first.
		return	( DeviceInfo.ResolutionWidth != 1 )	?	( myObj.uiall_mat ) :( myObj.uiall_mat );
	}
	public static Material GetMaterialAdditive(){
		// Returns the instance's uiall_mat_add for any ResolutionWidth, also through myObj.
		return	( DeviceInfo.ResolutionWidth != 1 )	?	( myObj.uiall_mat_add ) :( myObj.uiall_mat_add );
	}
	// フォントもたせてくれるで
	public static Font GetFont()
	{	
		// Reads the fonts through myObj rather than the main_font statics, which hold the same
		// fonts after Awake. A width of 1.2 is not above 1.2 and gets ja_font_half; a width of 1.3
		// gets ja_font.
		return (DeviceInfo.ResolutionWidth > 1.2f   ?	myObj.ja_font :myObj.ja_font_half);
	}
	//ガットスタイルもたしてくれるで
	public static GUIStyle GetGUIStyle()
	{
		// Uses the same 1.2 threshold as GetFont, so for any width the returned style carries the
		// font GetFont returns.
		return ( DeviceInfo.ResolutionWidth > 1.2f   ?	(main_gui_style) :(main_gui_style_half) );
	}
	
	public static GUIStyle GetGUIStyleBlackl()
	{
		// Black counterpart of GetGUIStyle, with the same 1.2 threshold, so font size and text
		// colour can be chosen independently.
		return (DeviceInfo.ResolutionWidth > 1.2f   ?	main_gui_black :main_gui_black_half);
	}
	
		
	/// <summary>
	/// Returns the static copy of batte_tex made in Awake.
	/// </summary>
	public static Texture GetBattleTexture(){
		return ( main_battle_tex );
	}
	
	public static Texture GetEnemyTexture(){
		return ( main_enemy_tex );
	}
	
	public static Texture GetShopTexture(){
		return ( main_shop_tex );
	}
	
	
	/// <summary>
	/// The three material getters have no static copies; they read the instance fields through
	/// myObj.
	/// </summary>
	public static Material GetBattleMaterial(){
		return ( myObj.battle_mat );
	}
	
	public static Material GetEnemyMaterial(){
		return ( myObj.enemy_mat );
	}
	
	public static Material GetShopMaterial(){
		return ( myObj.shop_mat );
	}

	/// <summary>
	/// GetBear1 to GetBear6 return Met1prefab to Met6prefab, category 0 of GetPrizePrefab.
	/// </summary>
	public static Transform GetBear1()
	{
		return( myObj.Met1prefab );
	}
	public static Transform GetBear2()
	{
		return( myObj.Met2prefab );
	}
	public static Transform GetBear3()
	{
		return( myObj.Met3prefab );
	}
	public static Transform GetBear4()
	{
		return( myObj.Met4prefab );
	}
	public static Transform GetBear5()
	{
		return( myObj.Met5prefab );
	}
	public static Transform GetBear6()
	{
		return( myObj.Met6prefab );
	}
	
	/// <summary>
	/// GetBrecelet1 to GetBrecelet6 serve category 1.
	/// </summary>
	public static Transform GetBrecelet1()
	{
		return( myObj.Brecelet1prefab );
	}
	public static Transform GetBrecelet2()
	{
		return( myObj.Brecelet2prefab );
	}
	public static Transform GetBrecelet3()
	{
		return( myObj.Brecelet3prefab );
	}
	public static Transform GetBrecelet4()
	{
		return( myObj.Brecelet4prefab );
	}
	public static Transform GetBrecelet5()
	{
		return( myObj.Brecelet5prefab );
	}
	public static Transform GetBrecelet6()
	{
		return( myObj.Brecelet6prefab );
	}
	/// <summary>
	/// GetCrown1 to GetCrown6 return the Armor prefabs, category 2.
	/// </summary>
	public static Transform GetCrown1()
	{
		return( myObj.Armor1prefab );
	}
	public static Transform GetCrown2()
	{
		return( myObj.Armor2prefab );
	}
	public static Transform GetCrown3()
	{
		return( myObj.Armor3prefab );
	}
	public static Transform GetCrown4()
	{
		return( myObj.Armor4prefab );
	}
	public static Transform GetCrown5()
	{
		return( myObj.Armor5prefab );
	}
	public static Transform GetCrown6()
	{
		return( myObj.Armor6prefab );
	}
	
	/// <summary>
	/// GetHammer1 to GetHammer6 serve category 3.
	/// </summary>
	public static Transform GetHammer1()
	{
		return( myObj.Hammer1prefab );
	}
	public static Transform GetHammer2()
	{
		return( myObj.Hammer2prefab );
	}
	public static Transform GetHammer3()
	{
		return( myObj.Hammer3prefab );
	}
	public static Transform GetHammer4()
	{
		return( myObj.Hammer4prefab );
	}
	public static Transform GetHammer5()
	{
		return( myObj.Hammer5prefab );
	}
	public static Transform GetHammer6()
	{
		return( myObj.Hammer6prefab );
	}
	
	/// <summary>
	/// GetKabin1 to GetKabin6 return the Sword prefabs, category 4.
	/// </summary>
	public static Transform GetKabin1()
	{
		return( myObj.Sword1prefab );
	}
	public static Transform GetKabin2()
	{
		return( myObj.Sword2prefab );
	}
	public static Transform GetKabin3()
	{
		return( myObj.Sword3prefab );
	}
	public static Transform GetKabin4()
	{
		return( myObj.Sword4prefab );
	}
	public static Transform GetKabin5()
	{
		return( myObj.Sword5prefab );
	}
	public static Transform GetKabin6()
	{
		return( myObj.Sword6prefab );
	}
	
	/// <summary>
	/// GetKey1 to GetKey6 return the Shield prefabs, category 5.
	/// </summary>
	public static Transform GetKey1()
	{
		return( myObj.Shield1prefab );
	}
	public static Transform GetKey2()
	{
		return( myObj.Shield2prefab );
	}
	public static Transform GetKey3()
	{
		return( myObj.Shield3prefab );
	}
	public static Transform GetKey4()
	{
		return( myObj.Shield4prefab );
	}
	public static Transform GetKey5()
	{
		return( myObj.Shield5prefab );
	}
	public static Transform GetKey6()
	{
		return( myObj.Shield6prefab );
	}

			/// <summary>
			/// GetLeg1 to GetLeg6 serve category 6.
			/// </summary>
			public static Transform GetLeg1()
	{
		return( myObj.Leg1prefab );
	}
	public static Transform GetLeg2()
	{
		return( myObj.Leg2prefab );
	}
	public static Transform GetLeg3()
	{
		return( myObj.Leg3prefab );
	}
	public static Transform GetLeg4()
	{
		return( myObj.Leg4prefab );
	}
	public static Transform GetLeg5()
	{
		return( myObj.Leg5prefab );
	}
	public static Transform GetLeg6()
	{
		return( myObj.Leg6prefab );
	}
    /// <summary>
    /// idx picks the category from 0 to 6 and col the variant from 0 to 5. For example, idx 3 and
    /// col 2 call GetHammer3 and return Hammer3prefab. An idx outside 0..6, including a negative
    /// one, or a col outside 0..5 matches no case.
    /// </summary>
    public static Transform GetPrizePrefab(int idx, int col)
    {
        // Starts as null, so indices that match no case fall through to a null return.
        Transform tr = null;

        switch (idx)
        {
            case 0:
                {
                    switch (col)
                    {
                        case 0: tr = GetBear1(); break;
                        case 1: tr = GetBear2(); break;
                        case 2: tr = GetBear3(); break;
                        case 3: tr = GetBear4(); break;
                        case 4: tr = GetBear5(); break;
                        case 5: tr = GetBear6(); break;
                    }
                    break;
                }
            case 1:
                {
                    switch (col)
                    {
                        case 0: tr = GetBrecelet1(); break;
                        case 1: tr = GetBrecelet2(); break;
                        case 2: tr = GetBrecelet3(); break;
                        case 3: tr = GetBrecelet4(); break;
                        case 4: tr = GetBrecelet5(); break;
                        case 5: tr = GetBrecelet6(); break;
                    }
                    break;
                }
            case 2:
                {
                    switch (col)
                    {
                        case 0: tr = GetCrown1(); break;
                        case 1: tr = GetCrown2(); break;
                        case 2: tr = GetCrown3(); break;
                        case 3: tr = GetCrown4(); break;
                        case 4: tr = GetCrown5(); break;
                        case 5: tr = GetCrown6(); break;
                    }
                    break;
                }
            case 3:
                {
                    switch (col)
                    {
                        case 0: tr = GetHammer1(); break;
                        case 1: tr = GetHammer2(); break;
                        case 2: tr = GetHammer3(); break;
                        case 3: tr = GetHammer4(); break;
                        case 4: tr = GetHammer5(); break;
                        case 5: tr = GetHammer6(); break;
                    }
                    break;
                }
            case 4:
                {
                    switch (col)
                    {
                        case 0: tr = GetKabin1(); break;
                        case 1: tr = GetKabin2(); break;
                        case 2: tr = GetKabin3(); break;
                        case 3: tr = GetKabin4(); break;
                        case 4: tr = GetKabin5(); break;
                        case 5: tr = GetKabin6(); break;
                    }
                    break;
                }
            case 5:
                {
                    switch (col)
                    {
                        case 0: tr = GetKey1(); break;
                        case 1: tr = GetKey2(); break;
                        case 2: tr = GetKey3(); break;
                        case 3: tr = GetKey4(); break;
                        case 4: tr = GetKey5(); break;
                        case 5: tr = GetKey6(); break;
                    }
                    break;
                }
            case 6:
                {
                    switch (col)
                    {
                        case 0: tr = GetLeg1(); break;
                        case 1: tr = GetLeg2(); break;
                        case 2: tr = GetLeg3(); break;
                        case 3: tr = GetLeg4(); break;
                        case 4: tr = GetLeg5(); break;
                        case 5: tr = GetLeg6(); break;
                    }
                    break;
                }
        }
        // Null here means either unmatched indices or an unassigned prefab field; callers must
        // handle both.
        return tr;
    }
}
