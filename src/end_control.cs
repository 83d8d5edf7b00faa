/*
 * Builds the end-of-round screen from state held by the MainControl component on the Main object.
 * Start reads whether the game was passed or lost and picks one of three layouts: game passed,
 * intermediate round, or lost. It shows or hides buttons and panels to match, copies the round's
 * points and time into fields, and calls mostrarTemps and mostrarPunts. Those two methods split
 * the numbers into decimal digits and set each digit sprite to the frame named by the digit plus
 * "_big". resetTime and resetPoints set their digits to "0_big" and rely on the sprite fields
 * already being looked up.
 */
using UnityEngine;

[System.Serializable]
public class end_control:MonoBehaviour 
{
	
    public GameObject cargaObj;
    public GameObject OptionsCont;
	public GameObject Main_;
	public bool statSound;
	public bool statMusic;
	
	public GameObject nota_bt;
	public GameObject sound_bt;
	public bool jocGuanyat;
	public GameObject volverJugar_bt;
	public GameObject repetirPant_bt;
	public GameObject continuar_bt;
	public GameObject volverMenu_bt;
	
	
	
	public double puntsPartida;
	public double tempsPartida;
	public bool lost;
	public double tempsTotal;
	public double PuntsTotal;

	public tk2dSprite uniPunts;
	public tk2dSprite decPunts;
	public tk2dSprite centPunts;

	public tk2dSprite minDecTemps;
	public tk2dSprite minUniTemps;
	
	public tk2dSprite secDecTemps;
	public tk2dSprite secUniTemps;
	
	
	
	// Use this for initialization
	public virtual void Start () 
	{
		Debug.Log("EndPartida");
		// Calls the EndPartida function of the page hosting a web build, passing an empty
		// argument.
		Application.ExternalCall("EndPartida",string.Empty);
		
		// Every later MainControl query goes through Main_, so it has to be resolved before
		// anything else.
		Main_ =GameObject.Find("Main");
		((MainControl)Main_.GetComponent(typeof(MainControl))).setOffgame();
		((MainControl)Main_.GetComponent(typeof(MainControl))).amagaCargandoSp();
		
		volverJugar_bt=GameObject.Find("volverJugar_bt");
		repetirPant_bt=GameObject.Find("repetirEnd_bt");
		volverMenu_bt=GameObject.Find("volverMenu_bt");
		nota_bt=GameObject.Find("nota_bt");
		sound_bt=GameObject.Find("sound_bt");
		
		
		statMusic=((MainControl)Main_.GetComponent(typeof(MainControl))).getMusicState();
		statSound=((MainControl)Main_.GetComponent(typeof(MainControl))).getSoundState();
			
			
		// jocGuanyat is checked first, so a passed game takes the winner layout even if lost is
		// also true. The middle branch needs both flags false, and the last branch covers a lost
		// game that was not passed.
		jocGuanyat=((MainControl)Main_.GetComponent(typeof(MainControl))).getJocPassat();
		lost=((MainControl)Main_.GetComponent(typeof(MainControl))).getJocPerdut();
		
		GameObject cartWinner=null;
	    GameObject cartCont=null;
		
		
		if(jocGuanyat)
		{
			puntsPartida=((MainControl)Main_.GetComponent(typeof(MainControl))).getPoints();
			tempsPartida=((MainControl)Main_.GetComponent(typeof(MainControl))).getTempsPartida();
			
			continuar_bt=GameObject.Find("toNextIngame_bt");
			continuar_bt.transform.active=false;
			
			volverJugar_bt.transform.active=true;
			volverMenu_bt.transform.active=true;
			
			
			// These totals are used only in the log line below; the digit displays show the round
			// values, not the totals.
			tempsTotal=((MainControl)Main_.GetComponent(typeof(MainControl))).getArrTempsPartida();
			PuntsTotal=((MainControl)Main_.GetComponent(typeof(MainControl))).getArrPoints();
			
			cartWinner=GameObject.Find("cartela_Winner");
			cartWinner.transform.active=true;
			cartCont=GameObject.Find("cartela_cont");
			cartCont.transform.active=false;
			// tempsPartida and puntsPartida must be set before these calls, because both methods
			// read those fields.
			mostrarTemps();
			mostrarPunts();
			
			Debug.Log("HAS PASSAT EL JOC AMB PuntsTotal "+PuntsTotal+" tempsTotal "+tempsTotal);
		}
		else if(lost==false && jocGuanyat==false)
		{	
			puntsPartida=((MainControl)Main_.GetComponent(typeof(MainControl))).getPoints();
			tempsPartida=((MainControl)Main_.GetComponent(typeof(MainControl))).getTempsPartida();
			
			continuar_bt=GameObject.Find("toNextIngame_bt");
			cartWinner=GameObject.Find("cartela_Winner");
			cartWinner.transform.active=false;
			cartCont=GameObject.Find("cartela_cont");
			cartCont.transform.active=true;
			continuar_bt.transform.active=true;
			volverJugar_bt.transform.active=false;
			volverMenu_bt.transform.active=true;
			
			// With the replay button hidden, the menu button is moved to x = -150, keeping its y
			// and z.
			Vector3 new_vector=volverMenu_bt.transform.position;
			new_vector.x=-150;
			volverMenu_bt.transform.position=new_vector;
			
			
			
			Debug.Log("PANT INTERMITJA");
			
			// The display runs before the points are set to 0 below, so the round's score is drawn
			// before MainControl's points are cleared.
			mostrarTemps();
			mostrarPunts();
			
			((MainControl)Main_.GetComponent(typeof(MainControl))).setPoints(0);
			
		}	
		else
		{	
			puntsPartida=((MainControl)Main_.GetComponent(typeof(MainControl))).getPoints();
			tempsPartida=((MainControl)Main_.GetComponent(typeof(MainControl))).getTempsPartida();
			
			// Lost layout: the repeat button is hidden, and the panels cartela_Winner and
			// cartela_cont are left as they were.
			repetirPant_bt.transform.active=false;
			volverJugar_bt.transform.active=true;
			volverMenu_bt.transform.active=true;
			
			
			mostrarTemps();
			mostrarPunts();
			
			
			Debug.Log("HAS PERDUT");
		}	

		
		
		Debug.Log("PARTIDA AMB tempsPartida "+tempsPartida+" puntsPartida "+puntsPartida);
	
	}
	
	public  virtual  void mostrarPunts()
	{
	
		// Splits the score into decimal digits. For 347, centenas = 3, decenas = floor(47 / 10) =
		// 4 and unidades = 347 - 300 - 40 = 7, giving the sprites 7_big, 4_big and 3_big.
		float centenas=Mathf.Floor((float)(puntsPartida/100));
		float decenas=Mathf.Floor((float)((puntsPartida-(centenas*100))/10));
		double unidades=puntsPartida - (centenas*100) - (decenas*10);
		
 		uniPunts=(tk2dSprite)GameObject.Find("PuntsUni").GetComponent("tk2dSprite");
		decPunts=(tk2dSprite)GameObject.Find("PuntsDec").GetComponent("tk2dSprite");
		centPunts=(tk2dSprite)GameObject.Find("PuntsCent").GetComponent("tk2dSprite");

		// The lookups above must come first because resetPoints uses those fields. Zero or
		// negative scores show 000, and scores of 1000 or more match no branch below and leave the
		// sprites unchanged.
		if(puntsPartida<=0)
		{
			resetPoints();
		}		
			

		// Below 10 the whole score names the units frame and the two higher digits show 0.
		if(puntsPartida<10&&puntsPartida>0)
		{
			
			uniPunts.spriteId= uniPunts.GetSpriteIdByName(puntsPartida+"_big");
			decPunts.spriteId= decPunts.GetSpriteIdByName("0_big");
			centPunts.spriteId= centPunts.GetSpriteIdByName("0_big");
			
			
		}		
		if(puntsPartida>=10&&puntsPartida<100)
		{
			
			uniPunts.spriteId= uniPunts.GetSpriteIdByName((unidades)+"_big");
			decPunts.spriteId= decPunts.GetSpriteIdByName((decenas)+"_big");
			centPunts.spriteId= centPunts.GetSpriteIdByName("0_big");
			
			
		}
		if(puntsPartida>=100&&puntsPartida<1000)
		{
			
			uniPunts.spriteId= uniPunts.GetSpriteIdByName((unidades)+"_big");
			decPunts.spriteId= decPunts.GetSpriteIdByName((decenas)+"_big");
			centPunts.spriteId= centPunts.GetSpriteIdByName((centenas)+"_big");
			
			
		}		
		

	}
	
	/// <summary>
	/// Uses the time sprite fields as last assigned; mostrarTemps sets them by name lookup.
	/// </summary>
	public virtual void resetTime()
	{
		
		
		secUniTemps.spriteId= secUniTemps.GetSpriteIdByName("0_big");
		secDecTemps.spriteId= secDecTemps.GetSpriteIdByName("0_big");
		
		minUniTemps.spriteId= minUniTemps.GetSpriteIdByName("0_big");
		minDecTemps.spriteId= minDecTemps.GetSpriteIdByName("0_big");
		
	}		
	
	

	public virtual void resetPoints()
	{
		
			uniPunts.spriteId= uniPunts.GetSpriteIdByName("0_big");
			decPunts.spriteId= decPunts.GetSpriteIdByName("0_big");
			centPunts.spriteId= centPunts.GetSpriteIdByName("0_big");
		
	}	
	
	public  virtual void mostrarTemps()
	{
		
		// For tempsPartida = 125.4, minutos = floor(125.4 / 60) = 2 and segundos = floor(125.4 -
		// 120) = 5, so the seconds show 0 and 5 and the minutes show 0 and 2.
		double minutos=Mathf.Floor((float)(tempsPartida/60)); 
		double segundos=Mathf.Floor((float)(tempsPartida-(minutos*60)));
		
		minDecTemps=(tk2dSprite)GameObject.Find("MinDec").GetComponent("tk2dSprite");
		minUniTemps=(tk2dSprite)GameObject.Find("MinUni").GetComponent("tk2dSprite");
		secDecTemps=(tk2dSprite)GameObject.Find("secDec").GetComponent("tk2dSprite");
		secUniTemps=(tk2dSprite)GameObject.Find("secUni").GetComponent("tk2dSprite");
		
		// Seconds under 10 get a leading zero in the tens sprite.
		if(segundos<10)
		{
			secUniTemps.spriteId= secDecTemps.GetSpriteIdByName((segundos)+"_big");
			secDecTemps.spriteId= secUniTemps.GetSpriteIdByName("0_big");
			
			
			
		}
		else if(segundos<60) 
		{
			double uni,dec;
			dec=Mathf.Floor((float)((segundos)/10));	
			uni=segundos - (dec*10);
		
			secUniTemps.spriteId= secUniTemps.GetSpriteIdByName(uni+"_big");
			secDecTemps.spriteId= secDecTemps.GetSpriteIdByName(dec+"_big");

		}		
		
		
		
		
		if(minutos<10)
		{
			minUniTemps.spriteId= minDecTemps.GetSpriteIdByName(minutos+"_big");
			minDecTemps.spriteId= minUniTemps.GetSpriteIdByName("0_big");
			
		}
		else if(minutos<99) 
		{
			double minUni,minDec;
			// For 23 minutes, minDec = 2 and minUni = 23 - 20 = 3.
			minDec=Mathf.Floor((float)(minutos/10));	
			minUni=minutos - (minDec*10);
			
			Debug.Log("decMin "+minDec+" uniMin "+minUni);
			
		
			minDecTemps.spriteId= minDecTemps.GetSpriteIdByName(minDec+"_big");
			minUniTemps.spriteId= minUniTemps.GetSpriteIdByName(minUni+"_big");

		}
		
	}
}
