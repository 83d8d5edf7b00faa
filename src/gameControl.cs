/*
 * Runs one level of play and keeps its counters. Start finds the scene objects by name, hides the
 * in-game panels, and reads the level number, lives and points from the MainControl component on
 * "Main". Four seconds later a camera tween runs, and its end calls empezarPartida, which starts
 * the clock. Ball jumps, lost or gained lives, climbed stairs and immunity bonuses change the
 * counters here, send them to PointsControl and raise analytics events or achievement stats. On
 * death or level completion the lives, points and time are written back to MainControl before
 * another scene is loaded. clickIngame drives the pause menu.
 */
using UnityEngine;
using System.Collections;
using System;


[Serializable]
public partial class gameControl : MonoBehaviour {
	
	/// <summary>
	/// Lives left; it is compared with 0 in persoMuerto and with totalVides for achievements.
	/// </summary>
	public double vides;
	public GameObject mainObj;
	public double totalPunts;
	public GameObject fondoCarga;
	public double bolesSaltades;
	public double totalVides;
	/// <summary>
	/// Level number taken from MainControl; it builds the scene name "ingame_N" and picks the
	/// achievements checked for levels 1 to 3.
	/// </summary>
	public double pantallaQueEstem;
	public double puntsSaltarBola;
	public GameObject gameContObj;
	public double milesimes;
	public double tempsPartida;
	public GameObject person;
	public GameObject malote;
	/// <summary>
	/// Set by empezarPartida; until then Update does not call gestioTemps.
	/// </summary>
	public bool juegoEmpezado;
	public GameObject camContainer;
	public GameObject ingame_Ui_menu;
	public GameObject fonsBlack;
	public GameObject pauseUi;
	public GameObject seguro_Ui;
	public GameObject ingameMusic;
	public GameObject instrusObj;
	public GameObject bonus_snd;
	public GameObject caida_snd;
	public GameObject fallar_snd;
	public GameObject inmune_snd;
	public GameObject risa_snd;
	public GameObject winner_snd;
	public double escalesPujades;
	public bool istravelling=false;
	
	public virtual IEnumerator Start() {
		instanciarSons();
		mainObj = GameObject.Find("Main");
		camContainer = GameObject.Find("cameres");
		person = GameObject.Find("protagonista");
		malote = GameObject.Find("malote");
		
		ingame_Ui_menu = GameObject.Find("ingame_Ui_menu");
		// GameObject.Find only returns active objects, so each panel is looked up and stored
		// before it is hidden; otherwise the panels could not be shown again later.
		ingame_Ui_menu.transform.active = false;
		fonsBlack = GameObject.Find("fons_ui");
		fonsBlack.transform.active=false;
		pauseUi = GameObject.Find("pause_Ui");
		seguro_Ui = GameObject.Find("seguro_Ui");
		seguro_Ui.transform.active = false;
		instrusObj = GameObject.Find("instruccions");
		instrusObj.transform.active = false;
		
		ingameMusic = GameObject.Find("inGameMusic");
		
		// Read before the analytics events and the InitPartida check, which both use the level
		// number.
		pantallaQueEstem = ((MainControl)mainObj.GetComponent(typeof(MainControl))).pantallaActual;
		((MainControl)mainObj.GetComponent(typeof(MainControl))).treuCarga();
		((MainControl)mainObj.GetComponent(typeof(MainControl))).amagaCargandoSp();
		gameContObj = gameObject;
		totalVides=((MainControl)mainObj.GetComponent(typeof(MainControl))).totalNumVides;
		// Each bolaSaltada adds this many points, so three jumped balls add 60.
		puntsSaltarBola=20;
		
		GA.API.Design.NewEvent("JugandoPartida:"+pantallaQueEstem);
		GA.API.Design.NewEvent("JugandoDispositivo:WebPlayer");
		
		// vides must be loaded before the comparison below, or it would still hold its default.
		rebreVides();
		rebrePoints();
		
		((malote_controller)malote.GetComponent(typeof(malote_controller))).empiezaJuego();
		// Runs only when lives exactly equal totalVides on level 1.
		if(vides==totalVides && pantallaQueEstem==1){
			Debug.Log("----->InitPartida:"+totalVides);
			Application.ExternalCall("InitPartida",new object[]{""});
		}
		
		// After the 4-second wait, two linear 2.5-second tweens run together. One moves the camera
		// container to y = -35 and calls empezarPartida when it ends. The other passes values from
		// 12 down to 7 to planoTravelling. Play therefore starts about 6.5 seconds after Start.
		yield return new WaitForSeconds(4f);
		iTween.MoveTo(camContainer, iTween.Hash("y",-35f,"x",0f,"z",0f,"time",2.5f,"oncomplete","empezarPartida","oncompletetarget",gameObject,"easetype",iTween.EaseType.linear));
		iTween.ValueTo(camContainer, iTween.Hash("from",12.0f,"to",7.0f,"time",2.5f,"onupdate","planoTravelling","onupdatetarget",gameObject,"easetype",iTween.EaseType.linear));
	}
	
	public virtual void  planoTravelling (float valor){
		
		// Every child of camContainer is given the same size; each child needs a Camera component,
		// or GetComponent returns null here.
		foreach (Transform cami in camContainer.transform) {
	        cami.gameObject.GetComponent<Camera>().orthographicSize=valor;
    	}
	}
	
	/// <summary>
	/// Called by the iTween oncomplete callback. setDecalatge runs before juegoEmpezado becomes
	/// true, so it is done before Update's first gestioTemps call.
	/// </summary>
	public virtual void  empezarPartida (){
		
		((PointsControl)gameContObj.GetComponent(typeof(PointsControl))).setDecalatge();
		juegoEmpezado=true;
		((perso_controller)person.GetComponent(typeof(perso_controller))).empiezaJuego();
	}
	
	public virtual void  instanciarSons (){
		
		bonus_snd=GameObject.Find("bonus_snd");
		fallar_snd=GameObject.Find("fallar_snd");
		caida_snd=GameObject.Find("caida_snd");
		inmune_snd=GameObject.Find("inmune_snd");
		risa_snd=GameObject.Find("risa_snd");
		winner_snd=GameObject.Find("winner_snd");
	}
	
	public virtual void  passarVides (){
		
		((MainControl)mainObj.GetComponent(typeof(MainControl))).setVides(vides);
	}
	
	public virtual void  rebreVides (){
		
		vides=((MainControl)mainObj.GetComponent(typeof(MainControl))).getVides();
		Debug.Log("vides que tenim "+vides);
		
		((PointsControl)gameContObj.GetComponent(typeof(PointsControl))).gestioVides(vides);
	}
	
	public virtual void  rebrePoints (){
		
		totalPunts=((MainControl)mainObj.GetComponent(typeof(MainControl))).getPoints();
		((PointsControl)gameContObj.GetComponent(typeof(PointsControl))).gestioPunts(totalPunts);
	}
	
	public virtual  void  restarVida (){
		
		// No lower bound; persoMuerto treats exactly 0 as game over.
		vides-=1;
		Debug.Log("restarVida "+ vides);
		((PointsControl)gameContObj.GetComponent(typeof(PointsControl))).gestioVides(vides);
	}
	
	public virtual  void  sumarVida (){
		
		// No upper bound, so lives can go above totalVides; the equality checks in
		// comprovaLogrosVides then fail.
		vides+=1;
		((PointsControl)gameContObj.GetComponent(typeof(PointsControl))).gestioVides(vides);
	}
	
	public virtual void  sumarEscalesPujades (){
		
		escalesPujades+=1;
		Debug.Log("ESCALA PUJADA "+escalesPujades);
		// The counter only goes up, so each equality test matches once, when it reaches 8 and then
		// 12.
		if (escalesPujades==8) {//ESCALES
		MiniJuegos.Stat("unlock_sin_mirar_abajo",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		} else if (escalesPujades==12) {//ESCALES
		MiniJuegos.Stat("unlock_el_escalador",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		}
		
	}
	
	public virtual void sumaBonusInmunitat(){
		
		// The count is kept on MainControl rather than here. The stat is sent again on every bonus
		// once the count reaches 2.
		double bonusAgafats=((MainControl)mainObj.GetComponent(typeof(MainControl))).bonusInmunidadAgafats+1;
		((MainControl)mainObj.GetComponent(typeof(MainControl))).bonusInmunidadAgafats=bonusAgafats;
		Debug.Log("BONUS INMUNITAT "+bonusAgafats);
		if(bonusAgafats>=2)
			MiniJuegos.Stat("unlock_superescudo",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		
	}
	
	public virtual void  Update (){
		
		if(juegoEmpezado){
			((PointsControl)gameContObj.GetComponent(typeof(PointsControl))).gestioTemps();
		}
	}
	
	/// <summary>
	/// Time, points and lives are written to MainControl before the 1.5-second wait and the scene
	/// change. The next scene's Start reads lives and points back from there.
	/// </summary>
	public virtual IEnumerator persoMuerto (){
		
		Debug.Log("EL PERSO HA MUERTO");
		((MainControl)mainObj.GetComponent(typeof(MainControl))).mostraCargandoSp();
		tempsPartida=((PointsControl)gameContObj.GetComponent(typeof(PointsControl))).getTemps();
		((MainControl)mainObj.GetComponent(typeof(MainControl))).setTempsPartida(tempsPartida);
		((MainControl)mainObj.GetComponent(typeof(MainControl))).setPoints(totalPunts);
		
		passarVides();
		
		yield return new WaitForSeconds(1.5f);
		gestioCartelaCam();
		// Only exactly 0 ends the game; otherwise the same level is loaded again.
		if(vides==0){
		
			Application.LoadLevel("EndBad");
			Debug.Log("GAME OVER");
			((MainControl)mainObj.GetComponent(typeof(MainControl))).setJocPerdut();
		}else{
			recarregarPantalla();
		}
	}
	
	public virtual void  bolaSaltada (){
		
		bolesSaltades+=1;
		GA.API.Design.NewEvent("BolaSaltada:"+pantallaQueEstem);
		Debug.Log("boleSaltades "+bolesSaltades);
		sumarPunts(puntsSaltarBola);
		
		// Runs after the counter is raised, so the fourth jump matches the first threshold.
		comprovaSalts();
	}
	
	public virtual void  comprovaSalts (){
		
		if (bolesSaltades==4) {//BOLES
		MiniJuegos.Stat("unlock_el_saltimbanqui",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		} else if (bolesSaltades==8) {//BOLES
		MiniJuegos.Stat("unlock_el_acrobata",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		} else if (bolesSaltades==12) {//BOLES
		MiniJuegos.Stat("unlock_despegando",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		}
	}
	
	/// <summary>
	/// Adds to the running total, then passes the whole total to PointsControl, not just the
	/// increase.
	/// </summary>
	public virtual void  sumarPunts (double num){
		
		totalPunts+=num;
		((PointsControl)gameContObj.GetComponent(typeof(PointsControl))).gestioPunts(totalPunts);
	}
	
	/// <summary>
	/// Stores lives, points and time in MainControl, has malote run its huyeJou coroutine, checks
	/// achievements, and loads the next scene 5 seconds later.
	/// </summary>
	public virtual IEnumerator pantallaPasada (){
		
		winner_snd.GetComponent<AudioSource>().Play();
		GA.API.Design.NewEvent("PantallaPasada:"+pantallaQueEstem);
		passarVides();
		((MainControl)mainObj.GetComponent(typeof(MainControl))).setPoints(totalPunts);
		GA.API.Design.NewEvent("PuntosPantalla"+pantallaQueEstem+":"+totalPunts);
		((malote_controller)malote.GetComponent(typeof(malote_controller))).StartCoroutine(((malote_controller)malote.GetComponent(typeof(malote_controller))).huyeJou());
		
		// tempsPartida is set here before logrosTemps reads it, and setTempsPartida runs before
		// setArrTempsPartida.
		tempsPartida=((PointsControl)gameContObj.GetComponent(typeof(PointsControl))).getTemps();
		((MainControl)mainObj.GetComponent(typeof(MainControl))).setTempsPartida(tempsPartida);
		((MainControl)mainObj.GetComponent(typeof(MainControl))).setArrTempsPartida();
		((MainControl)mainObj.GetComponent(typeof(MainControl))).setArrPoints();
		
		comprovaLogrosVides();
		logrosTemps();
		
		yield return new WaitForSeconds(5f);
		gestioCarregaCartela();
	}
	
	public virtual void  comprovaLogrosVides (){
		
		Debug.Log(" LOGRO VIDES pantalla "+pantallaQueEstem+"VIDEEES "+vides);
		
		if (pantallaQueEstem==1) {//PANTALLA 1
		MiniJuegos.Stat("unlock_ya_falta_menos",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		// A level counts only if it ends with lives exactly equal to totalVides.
		if(vides==totalVides){
			MiniJuegos.Stat("unlock_vivo_y_coleando",1);
		}
		} else if (pantallaQueEstem==2) {//PANTALLA 2
		if(vides==totalVides){
			Debug.Log("FUERZA VITAL");
			MiniJuegos.Stat("unlock_fueza_vital",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		}
		} else if (pantallaQueEstem==3) {
		if(vides==totalVides){
			Debug.Log("EN LA CUMBREEE");
			MiniJuegos.Stat("unlock_en_la_cumbre",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		}
		}
	}
	
	public virtual void  recarregarPantalla (){
		
		Debug.Log("recarregarPantalla pantallaActual "+pantallaQueEstem);
		// Level 2, for example, reloads the scene "ingame_2".
		Application.LoadLevel("ingame_"+pantallaQueEstem);
		resetTime();
	}
	
	public virtual void  resetTime (){
		
		((PointsControl)gameContObj.GetComponent(typeof(PointsControl))).resetTime();
	}
	
	public virtual void  resetPoints (){
		
		((PointsControl)gameContObj.GetComponent(typeof(PointsControl))).resetPoints();
	}
	
	public virtual void  gestioCarregaCartela (){
		// Both branches load "EndGood"; only level 3 also calls setJocPassat.
		if(pantallaQueEstem==3){
			((MainControl)mainObj.GetComponent(typeof(MainControl))).setJocPassat();
			Debug.Log("JOC PASSAT");
			Application.LoadLevel("EndGood");
		}else{
			Application.LoadLevel("EndGood");
			Debug.Log("SEGUIR A PANTALLA");
		}
		gestioCartelaCam();
	}
	
	public virtual void  logrosTemps (){
		
		Debug.Log("PANTALLA "+pantallaQueEstem+" TEMPS "+tempsPartida);
		GA.API.Design.NewEvent("TiempoPartida:"+tempsPartida);
		if (pantallaQueEstem==1) {//PANTALLA 1
		// The limits (50, 60 and 180) are compared with values from PointsControl.getTemps and
		// MainControl.getArrTempsPartida, in whatever unit those use.
		if(tempsPartida<=50){
			MiniJuegos.Stat("unlock_la_gacela",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		}
		} else if (pantallaQueEstem==2) {//PANTALLA 2
		if(tempsPartida<=60){
			MiniJuegos.Stat("unlock_de_record",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		}
		} else if (pantallaQueEstem==3) {//PANTALLA 3
		GA.API.Design.NewEvent("JuegoPasado:");
		// On level 3 the result of getArrTempsPartida, logged as the total for all levels, is
		// checked against 180.
		double temps=((MainControl)mainObj.GetComponent(typeof(MainControl))).getArrTempsPartida();
		GA.API.Design.NewEvent("TiempoTotal:"+temps);
		Debug.Log("TOTAL TEMPS PANTALLES "+temps);
		if(temps<=180){
			MiniJuegos.Stat("unlock_el_hombre_trueno",1);//ACTUALITZAR ESTAT PER POSAR LOGRO DESBLOQUEJAT
		}
		}
	}
	
	public virtual void  gestioCartelaCam (){
		((MainControl)mainObj.GetComponent(typeof(MainControl))).posaCarga();
	}
	
	/// <summary>
	/// nom is the name of the clicked control; names that match no case are only logged.
	/// </summary>
	public virtual void  clickIngame (string nom){
		
		switch (nom) {
		case "pause_sp":
		blurCam();
		// With timeScale at 0, WaitForSeconds and time-scaled movement stop until "tornar_ingame"
		// or "si_sp" set it back to 1.
		Time.timeScale = 0.0F;
		fonsBlack.transform.active=true;
		ingame_Ui_menu.transform.active = true;
		pauseUi.transform.active = false;
		break;
		case "tornar_ingame":
		resetMenuIng();
		blurCamFora();
		Time.timeScale = 1.0F;
		
		break;
		case "volverMenu_ingame":
		fonsBlack.transform.active=true;
		ingame_Ui_menu.transform.active = false;
		pauseUi.transform.active = false;
		seguro_Ui.transform.active = true;
		break;
		case "no_sp":
		ingame_Ui_menu.transform.active = true;
		seguro_Ui.transform.active = false;
		break;
		case "si_sp":
		
		seguro_Ui.transform.active=false;
		((MainControl)mainObj.GetComponent(typeof(MainControl))).musicIngameOffGame();
		ingameMusic.transform.GetComponent<AudioSource>().volume=0f;
		Application.LoadLevel("Menu_00");
		((MainControl)mainObj.GetComponent(typeof(MainControl))).resetPantalla();
		// timeScale is restored here, or the menu scene would load with time still stopped.
		Time.timeScale = 1.0F;
		
		
		
		break;
		case "instrus_ingame":
		ingame_Ui_menu.transform.active = false;
		instrusObj.transform.active = true;
		// The instructions object is moved under contMenu_UI, which must be active for Find to
		// return it.
		GameObject copContMenu=GameObject.Find("contMenu_UI");
		instrusObj.transform.parent=copContMenu.transform;
		break;
		case "atrasinstrus_ingame":
		GameObject objIng=GameObject.Find("instrusGestorObj");
		((instrusGestor)objIng.GetComponent(typeof(instrusGestor))).reiniciar();
		instrusObj.transform.active=false;
		ingame_Ui_menu.transform.active = true;
		seguro_Ui.transform.active = false;
		break;
			
		}
		Debug.Log("clickIngame  "+nom);
	}
	
	public virtual void  blurCam (){
		
		((BlurEffect)GameObject.Find("cam").GetComponent(typeof(BlurEffect))).enabled=true;
	}
	
	public virtual void  blurCamFora (){
		
		((BlurEffect)GameObject.Find("cam").GetComponent(typeof(BlurEffect))).enabled=false;
	}
	
	/// <summary>
	/// Returns the panels to the in-play state: only the pause button is shown.
	/// </summary>
	public virtual void  resetMenuIng (){
		
		pauseUi.transform.active = true;
		fonsBlack.transform.active=false;
		seguro_Ui.transform.active = false;
		ingame_Ui_menu.transform.active = false;
	}
	public virtual void Main(){}
}
