/*
 * Runs one battle unit as a small per-tick state machine, drawn with immediate-mode GUI from a
 * shared battle texture and material. SetType picks the kind (1 to 4) and sets its attack value,
 * scaled size, start position, speed and sprite cells, then sets state 1; until then FixedUpdate
 * does nothing but animate. Kinds 1 to 3 walk right until BattleManage reports the attack area,
 * play a sound chosen by the damage result, show a hit effect for three ticks, apply damage, then
 * fly off spinning. Kind 4 runs its own scripted lunge instead. Each unit reports itself to
 * PeopleManage.Dead(no) before state 11 destroys it.
 */
using UnityEngine;
[System.Serializable]
public	class	BattlePeople	:	MonoBehaviour {
  
  public	GameObject	peopleobj;
  public	Texture	people_tex;
  public	Material	people_mat;
  
  private	float	sx;
  private	float	sy;

  /// <summary>
  /// Drawn sprite size in pixels; each Set method rescales the base size by the DeviceInfo
  /// resolution factors.
  /// </summary>
  private	int	size_x = 16;
  private	int	size_y = 16;
  /// <summary>
  /// Texture cell now drawn, in normalised texture coordinates; the animation methods overwrite
  /// these every tick.
  /// </summary>
  private	float	uv_x;
  private	float	uv_y = 23/32.0f;
  private	float	uv_sizex = 1/32.0f;
  private	float	uv_sizey = 1/32.0f;

  private	float	eff_uvx;
  private	float	eff_uvy;
  private	float	eff_uvsizex;
  private	float	eff_uvsizey;
  private	int	eff_sizex;
  private	int	eff_sizey;

  private	float	rot_z;
  private	float	rot_vec;

  /// <summary>
  /// Each frame array is {u, v, width, height} in 32nds of the texture; the kind-1 cells are 1x1
  /// and the other kinds use 2x2 cells.
  /// </summary>
  private	float[]	soldier_anm1 = new float[]{0/32.0f,23/32.0f,1/32.0f,1/32.0f};
  private	float[]	soldier_anm2 = new float[]{1/32.0f,23/32.0f,1/32.0f,1/32.0f};

  private	float[]	night_anm1 = new float[]{2/32.0f,22/32.0f,2/32.0f,2/32.0f};
  private	float[]	night_anm2 = new float[]{4/32.0f,22/32.0f,2/32.0f,2/32.0f};

  private	float[]	bishop_anm1 = new float[]{6/32.0f,22/32.0f,2/32.0f,2/32.0f};
  private	float[]	bishop_anm2 = new float[]{8/32.0f,22/32.0f,2/32.0f,2/32.0f};

  private	float[]	hero_anm1 = new float[]{10/32.0f,22/32.0f,2/32.0f,2/32.0f};
  private	float[]	hero_anm2 = new float[]{12/32.0f,22/32.0f,2/32.0f,2/32.0f};
  private	float[]	hero_anm3 = new float[]{14/32.0f,22/32.0f,2/32.0f,2/32.0f};

  private	float[]	soldier_eff = new float[]{0/32.0f,22/32.0f,1/32.0f,1/32.0f};

  private	float[]	night_eff = new float[]{0/32.0f,18/32.0f,2/32.0f,2/32.0f};
  private	float[]	bishop_eff = new float[]{2/32.0f,18/32.0f,2/32.0f,2/32.0f};
  private	float[]	hero_eff = new float[]{4/32.0f,18/32.0f,2/32.0f,2/32.0f};

  /// <summary>
  /// UV rect for the kind-4 flash: x from 0.5 across half the width, y from 0 across a quarter of
  /// the height.
  /// </summary>
  private Rect flash_uv = new Rect(0.5f,0,0.5f,0.25f);
  
  /// <summary>
  /// Effect position as an offset from the unit centre, since the effect is drawn under the unit's
  /// GUI matrix.
  /// </summary>
  private	float	eff_x;
  private	float	eff_y;

  /// <summary>
  /// TypeMove sends kinds 1 to 3 to Walk when this is 0 and to Walk2 otherwise.
  /// </summary>
  private	int	irregular;

  private	int	people_type;
  private	int	no;
  private	int	atk;

  public	float	vec_x;
  public	float	vec_y;

  /// <summary>
  /// 0 idle, 1 moving, 2 hit effect, 10 falling away, 11 destroy; kind 4 stays in 1 and steps
  /// through substate.
  /// </summary>
  public	int	state;
  public	int	substate;
  /// <summary>
  /// Tick counter for the two-frame loops of kinds 1 to 3; for kind 4 it is the frame index set by
  /// HeroAtk.
  /// </summary>
  public	int	anmtim;
  public	int	tim;

  private  int put_flg;
  private  int eff_flg;

  /// <summary>
  /// 1 from the kind-4 strike until it reaches the effect point, while the flash is drawn.
  /// </summary>
  private int yusya_flash_flg;


  public void  Awake(){
    vec_x = 0;
    vec_y = 0;
    substate = 0;
    anmtim = 0;
    tim = 0;
    eff_x = 0;
    eff_y = 0;
    yusya_flash_flg = 0;
  }

  public void  Start(){
      people_tex = CommonObject.GetBattleTexture();
      people_mat = CommonObject.GetBattleMaterial();
      put_flg = 1;
      eff_flg = 0;
  }


  public void  OnGUI  (){

   // Lower GUI depth draws on top, so this GUI layer sits above anything with a higher depth.
   GUI.depth = 5;
    // Drawing happens only on Repaint events, while put_flg is 1, ProjManage.CheckMainGameInput()
    // is nonzero and this unit's CheckDead() does not report state 10.
    if(Event.current.type == EventType.Repaint && put_flg == 1 &&  ProjManage.CheckMainGameInput() != 0){
     if( CheckDead() == 0 ) DrawFunc();
	}
	
  }

  /// <summary>
  /// GUI.matrix moves the origin to (sx, sy) and rotates by rot_z, so a rect centred on the origin
  /// is drawn centred on the unit and spins about its centre. The flash resets the matrix first, so
  /// it is placed in screen coordinates.
  /// </summary>
  public void	DrawFunc(){
  
    Vector3 v3 = new Vector3(sx,sy,0);

   Quaternion  k = Quaternion.Euler( 0, 0, rot_z);

   Vector3  c = new Vector3(1,1,1);
   
   if(yusya_flash_flg == 1){
    
     v3= new Vector3(0,0,0);

     k= Quaternion.Euler( 0, 0, 0);

     GUI.matrix = Matrix4x4.TRS (v3, k, c);

     // With a resolution factor of 1 on a 640-wide screen, the rect is 128x64 starting at
     // x = 320 - 64 = 256, so it sits centred at the top.
     int  draw_x = Screen.width / 2;
     int  draw_y = 0;
     int  draw_w = (int)((16 * 8) * DeviceInfo.ResolutionWidth);
     int  draw_h = (int)((16 * 4) * DeviceInfo.ResolutionHeight);

     draw_x = (int)(draw_x - (draw_w / 2f));

	Graphics.DrawTexture(new Rect(draw_x,draw_y,draw_w,draw_h),people_tex,flash_uv,0,0,0,0,people_mat);

    }
	
    if(put_flg == 1){
	
    v3 =	new Vector3(sx,sy,0);
    k = Quaternion.Euler( 0, 0, rot_z);
   GUI.matrix = Matrix4x4.TRS (v3, k, c);
			// With a size of 32 the rect is (-16, -16, 32, 32); size_x/2 is integer division.
			Graphics.DrawTexture(new Rect(-size_x/2,-size_y/2,size_x,size_y),people_tex,
			new Rect(uv_x,uv_y,uv_sizex,uv_sizey),0,0,0,0,people_mat);
	
    }


	  if(eff_flg == 1){

     // Drawn under the matrix left by the unit sprite, so eff_x and eff_y are offsets from the
     // unit centre; subtracting half the height centres it on eff_y.
     Graphics.DrawTexture(new Rect(eff_x,eff_y-(eff_sizey/2),eff_sizex,eff_sizey),people_tex,new Rect(eff_uvx,eff_uvy,eff_uvsizex,eff_uvsizey),0,0,0,0,people_mat);
    
	  }
	

  }

  public void  FixedUpdate (){
      switch(state){
        case  0:
        break;
        case  1:
        TypeMove();
        break;
        case  2:
        AtkEff();
        break;
        case  10:
        Dead();
        break;
        case  11:
        Destroy(this.gameObject);
        break;
      }

		// Runs in every state, so frames keep changing while the unit falls away or leaves.
		TypeAnm();
  }

  public void	TypeMove(){

      // Kind 4 ignores irregular and always runs its scripted attack.
      if(people_type == 4){
        HeroAtk();
        return;
      }

      if(irregular == 0){
        
        Walk();
        return;
      }


      Walk2();
  }
  
  
  public void Walk () {

     // While BattleManage reports its own dead state, the unit stops where it is.
     if(BattleManage.CheckDead() != 0) return;

     sx += vec_x;

      // Once the unit reaches the attack area the hit is resolved a single time, because state++
      // below moves it to state 2.
      if(BattleManage.CheckAtkArea(sx) != 0){

       // A result of 3 plays the KO sound, 1 or 2 the critical sound, and anything else the sound
       // for kinds 1 to 3.
       int result = BattleManage.CheckEnemyDamage(atk);

            if(result == 3){
            //Critical and KO
             MedalSound.AttackEnd();
            
            }else if(result >= 1){
            // Critical
             MedalSound.AttackCritical();

            }else{
            // Not kill
                switch(people_type){
                    case	1:
                     MedalSound.SoldierAttackSe();
                    break;
                    case	2:
                     MedalSound.KnightAttackSe();
                    break;
                    case	3:
                     MedalSound.BishopAttackSe();
                    break;
                }
            }


          eff_flg = 1;
          state++;
      }

  }
  
  public void  AtkEff () {
     // Drifts the effect right and down by 2.5 scaled pixels per tick.
     eff_x += 2.5f * DeviceInfo.ResolutionWidth;
     eff_y += 2.5f * DeviceInfo.ResolutionHeight;


          tim++;
          // tim reaches 3 on the third tick, so the effect is shown for three ticks before
          // BattleManage.Damage is applied.
          if(tim >= 3){
              eff_flg = 0;
              BattleManage.Damage(atk);
              // Flings the unit left and up: vec_x between -9 and -1, vec_y between -8 and 0, and
              // a spin of 30 to 60 degrees per tick counter-clockwise. None of this is scaled by
              // resolution.
              vec_x = -1-Random.value * 8;
              vec_y = -Random.value * 8;
              rot_vec = -30-(Random.value*30);
              tim = 0;
              // State 10 makes CheckDead return 1, so OnGUI stops drawing the unit while Dead
              // moves it off screen.
              state = 10;
          }

  }
  
  
  
      public void	Walk2(){
        switch(substate){
            case	0:
            break;
            case	1:
            break;
        }
      }

  public void  HeroAtk () {

      // x_atk is 30 scaled pixels left of the attack area and x_eff is 48 to its right. Velocity
      // is applied before the switch, so a change made in a substate first moves the unit on the
      // next tick.
      float atk_area = BattleManage.GetAtkArea();
      float x_atk = atk_area - 30 * DeviceInfo.ResolutionWidth;
      float x_eff = BattleManage.GetAtkArea() + 48 * DeviceInfo.ResolutionWidth;
    	sx += vec_x;
    	sy += vec_y;

    	switch(substate){
    		case	0:
    			vec_x = 0;
    			// Positive y moves down in GUI coordinates; substate 1 then takes away 0.275 per
    			// tick, turning the drop into a rise capped at -1.8.
    			vec_y = 2.0f*DeviceInfo.ResolutionWidth;
     		 	substate++;
    		break;
    		case	1:
    			// Eases toward the target by a fifth of the gap each tick (gap 100, then 80, then
    			// 64) and moves on once within 1 pixel.
    			sx += (atk_area - sx)/5f;
    			if(!(sx < atk_area-1)) substate++;
    			vec_y -= 0.275f*DeviceInfo.ResolutionHeight;
    			if(!(vec_y > -1.8f)) vec_y = -1.8f;
    		break;	
    		case	2:
    			vec_y = 0;
          anmtim = 1;
    			sx += (x_atk - sx)/5f;
    			// Reaching x_atk strikes a single time: sound, effect, flash and damage, then
    			// substate 3 rushes right at 15 scaled pixels per tick.
    			if(!(sx > x_atk+1)){
    				 MedalSound.BraveAttackSe();
    				eff_flg = 1;
            yusya_flash_flg = 1;
    				BattleManage.Damage(atk);
    				substate++;
    			}
    		break;
    		case	3:
          anmtim = 2;
    			vec_x = 15  * DeviceInfo.ResolutionWidth;
    			// Clamps to x_eff on arrival, then holds for 20 ticks showing frame 3.
    			if(!(sx < x_eff)){
            yusya_flash_flg = 0;
    				eff_flg = 0;
    				sx = x_eff;
    				vec_x = 0;
    				tim = 0;
    				substate++;	
    			}
    		break;
    		case	4:
    			anmtim = 3;
    			tim++;
    			if(tim >= 20){
    				vec_x = 0;
    				vec_y = 1.5f;
    				substate++;	
    			}
    		break;
    		case	5:
    			// Starts moving down at 1.5 and loses 0.125 a tick (level after 12 ticks) while
    			// speeding up leftward, until any screen edge is crossed.
    			vec_x -= 0.25f;
    			vec_y -= 0.125f;
    			if(sx < 0 || sy < 0 || sx >= Screen.width || sy >= Screen.height){
    				PeopleManage.Dead(no);
    				state = 11;
    			}
    		break;
		}
  }


  public void  Dead () {
       sx += vec_x;
       sy += vec_y;
       // Gravity of 0.1 per tick: a vec_y of -8 stops rising after 80 ticks and then falls.
       vec_y += 0.1f;
       rot_z += rot_vec;

      if(sx < 0 || sy < 0 || sx >= Screen.width || sy >= Screen.height){
            PeopleManage.Dead(no);
            state++;
      }
  }
  
  /// <summary>
  /// Skips the fall and reports the unit dead at once; the next FixedUpdate destroys it.
  /// </summary>
  public void	FourceDelete(){
    PeopleManage.Dead(no);
    state = 11;
  }
     


  public void	SetType(int t, int n){
    people_type = t;
    no = n;

    // Any kind outside 1 to 4 calls no Set method, so state stays 0 and the unit never moves.
    switch(people_type){
        case	1:
            SetSoldier();
        break;
        case	2:
            SetNight();
        break;
        case	3:
            SetBishop();
        break;
        case	4:
            SetHero();
        break;
    }

  }
  
  public void	SetSoldier(){
      atk = 1;
      size_x = 16;
      size_y = 16;
      size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
      size_y = (int)(size_y * DeviceInfo.ResolutionHeight);
    
      // Start x is the screen centre minus 102 scaled pixels plus half the size. At 640 wide with
      // factors of 1: x = 320 - 102 + 8 = 226 and y = 76 + 8 = 84.
      sx = Screen.width / 2f;
      sx -= 102 * DeviceInfo.ResolutionWidth;
      sy = 76 * DeviceInfo.ResolutionHeight;
      sx += size_x/2;
    sy += size_y/2;
      vec_x = 0.5f * DeviceInfo.ResolutionWidth;
      uv_x = soldier_anm1[0];
      uv_y = soldier_anm1[1];
      uv_sizex = soldier_anm1[2];
      uv_sizey = soldier_anm1[3];
      eff_uvx = soldier_eff[0];
      eff_uvy = soldier_eff[1];
      eff_uvsizex = soldier_eff[2];
      eff_uvsizey = soldier_eff[3];
      eff_sizex = (int)(16 * DeviceInfo.ResolutionWidth);
      eff_sizey = (int)(16 * DeviceInfo.ResolutionHeight);
      // The effect sits 8 pixels right of and 28 pixels above the unit centre.
      eff_x = 8 * DeviceInfo.ResolutionWidth;
      eff_y = -28 * DeviceInfo.ResolutionHeight;
      state = 1;
  }

  public void	SetNight(){
      atk = 2;
      size_x = 32;
      size_y = 32;
    size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
      size_y = (int)(size_y * DeviceInfo.ResolutionHeight);
     
      // At 640 wide with factors of 1 this gives x = 320 - 102 + 16 = 234 and y = 60 + 16 = 76.
      sx = Screen.width / 2f;
      sx -= 102 * DeviceInfo.ResolutionWidth;
      sy = 60 * DeviceInfo.ResolutionHeight;
      sx += size_x/2;
       sy += size_y/2;
      vec_x = 0.65f * DeviceInfo.ResolutionWidth;
      uv_x = night_anm1[0];
      uv_y = night_anm1[1];
      uv_sizex = night_anm1[2];
      uv_sizey = night_anm1[3];
       eff_uvx = night_eff[0];
      eff_uvy = night_eff[1];
      eff_uvsizex = night_eff[2];
      eff_uvsizey = night_eff[3];
      eff_sizex = (int)(32 * DeviceInfo.ResolutionWidth);
      eff_sizey = (int)(32 * DeviceInfo.ResolutionHeight);
      eff_x = 8 * DeviceInfo.ResolutionWidth;
      eff_y = -28 * DeviceInfo.ResolutionHeight;
     
      state = 1;
  }
  
  public void	SetBishop(){
      atk = 4;
      size_x = 32;
      size_y = 32;
      size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
      size_y = (int)(size_y * DeviceInfo.ResolutionHeight);
    
      sx = Screen.width / 2f;
      sx -= 102 * DeviceInfo.ResolutionWidth;
      sy = 60 * DeviceInfo.ResolutionHeight;
      sx += size_x/2;
       sy += size_y/2;
      vec_x = 0.35f * DeviceInfo.ResolutionWidth;
      uv_x = bishop_anm1[0];
      uv_y = bishop_anm1[1];
      uv_sizex = bishop_anm1[2];
      uv_sizey = bishop_anm1[3];
       eff_uvx = bishop_eff[0];
      eff_uvy = bishop_eff[1];
      eff_uvsizex = bishop_eff[2];
      eff_uvsizey = bishop_eff[3];
      eff_sizex = (int)(32 * DeviceInfo.ResolutionWidth);
      eff_sizey = (int)(32 * DeviceInfo.ResolutionHeight);
      eff_x = 8 * DeviceInfo.ResolutionWidth;
      eff_y = -28 * DeviceInfo.ResolutionHeight;
      state = 1;
  }
  
   public void	SetHero(){
      atk = 999999;
      size_x = 48;
      size_y = 48;
      size_x = (int)(size_x * DeviceInfo.ResolutionWidth);
      size_y = (int)(size_y * DeviceInfo.ResolutionHeight);
      
      // Kind 4 gets no vec_x here, because HeroAtk sets its velocity; at 640 wide the start is x =
      // 242, y = 64.
      sx = Screen.width / 2f;
      sx -= 102 * DeviceInfo.ResolutionWidth;
      sy = 40 * DeviceInfo.ResolutionHeight;
      sx += size_x/2;
       sy += size_y/2;
      uv_x = hero_anm1[0];
      uv_y = hero_anm1[1];
      uv_sizex = hero_anm1[2];
      uv_sizey = hero_anm1[3];
      eff_uvx = hero_eff[0];
      eff_uvy = hero_eff[1];
      eff_uvsizex = hero_eff[2];
      eff_uvsizey = hero_eff[3];
      eff_sizex = (int)(48 * DeviceInfo.ResolutionWidth);
      eff_sizey = (int)(48 * DeviceInfo.ResolutionHeight);
      // The effect is drawn at the hero's centre.
      eff_x = 0;
      eff_y = 0;
      state = 1;
  }
  
  
  
  
    public void	TypeAnm(){
      switch(people_type){
            case	0:
              SoldierAnm();
            break;
            case	1:
              SoldierAnm();
            break;
            case	2:
              NightAnm();
            break;
            case	3:
              BishopAnm();
            break;
            case	4:
              HeroAnm();
            break;
      }
    }
    
    
    public void	SoldierAnm(){
      anmtim++;
      // Bit 16 flips every 16 ticks: ticks 0 to 15 show frame 2 and ticks 16 to 31 show frame 1, a
      // 32-tick cycle.
      if((anmtim & 16) != 0){
        uv_x = soldier_anm1[0];
        uv_y = soldier_anm1[1];
        uv_sizex = soldier_anm1[2];
        uv_sizey = soldier_anm1[3];
      }else{
        uv_x = soldier_anm2[0];
        uv_y = soldier_anm2[1];
        uv_sizex = soldier_anm2[2];
        uv_sizey = soldier_anm2[3];
      }
      
      
    }
    
    public void	NightAnm(){
      anmtim++;
      if((anmtim & 16) != 0){
        uv_x = night_anm1[0];
        uv_y = night_anm1[1];
        uv_sizex = night_anm1[2];
        uv_sizey = night_anm1[3];
      }else{
        uv_x = night_anm2[0];
        uv_y = night_anm2[1];
        uv_sizex = night_anm2[2];
        uv_sizey = night_anm2[3];
      }
    }
    
    public void	BishopAnm(){
      anmtim++;
      if((anmtim & 16) != 0){
        uv_x = bishop_anm1[0];
        uv_y = bishop_anm1[1];
        uv_sizex = bishop_anm1[2];
        uv_sizey = bishop_anm1[3];
      }else{
        uv_x = bishop_anm2[0];
        uv_y = bishop_anm2[1];
        uv_sizex = bishop_anm2[2];
        uv_sizey = bishop_anm2[3];
      }
    }
    
    public void	HeroAnm(){
      switch(anmtim){
        case	0:
        uv_x = hero_anm1[0];
        uv_y = hero_anm1[1];
        uv_sizex = hero_anm1[2];
        uv_sizey = hero_anm1[3];
        break;
        case	1:
        uv_x = hero_anm2[0];
        uv_y = hero_anm2[1];
        uv_sizex = hero_anm2[2];
        uv_sizey = hero_anm2[3];
        break;
        case	2:
        uv_x = hero_anm3[0];
        uv_y = hero_anm3[1];
        uv_sizex = hero_anm3[2];
        uv_sizey = hero_anm3[3];
        break;
        case	3:
        uv_x = hero_anm3[0];
        uv_y = hero_anm3[1];
        // The negative width makes the sample run from 14/32 back to 12/32, so the cell to its
        // left is drawn mirrored.
        uv_sizex = -hero_anm3[2];
        uv_sizey = hero_anm3[3];
        break;
      }
    }
    
    
      public int	GetPeopleType(){
        return people_type;
      }

      public float	GetXPos(){
        return sx;
      }

      public float	GetYPos(){
        return sy;
      }

      public void	SetXPos(float x){
        sx = x;
      }
      
      public void	SetYPos(float y){
        sy = y;
      }
      
      
      public int  CheckDead(){
        // Reports 1 only in state 10, not in state 11.
        return state == 10 ? 1 : 0;
      }


     public void Main () {
        
     }
    
}
