/*
 * Runs one in-game level. Start finds the scene objects and the Main controller, sets up the level
 * from its number and hides the overlays; Update then turns the runner's z travel into a
 * three-digit counter and a progress bar. Bonus gloves are counted from 0 to 2 by setBonus and
 * wasteBonus and drawn by gestionarBonusSp. The button handlers pause, resume or leave the level.
 * finalTouchDown is meant to follow ganadoOque, which records the outcome; it reports
 * achievements, advances the level number and slides in the end menu, whose buttons clicksFinalJoc
 * handles.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public partial class control_script : MonoBehaviour
{
	
	public double metrosCorridos;

	public double pointss;

	public double bonusAgafats;

	public GameObject fondocarga;

	public GameObject MainObj;

	public double partidaAra;

	public GameObject cam3d;

	public GameObject ingame_Ui_menu;

	public GameObject spriteRotar;

	public GameObject fonsBlack;

	public GameObject logo_cont;

	public GameObject pauseUi;

	public GameObject seguro_Ui;

	public GameObject cargando_txt;

	public GameObject cargador_sp;

	public GameObject corredor;

	/// <summary>
	/// Level number read from Main in Start. After a won level that is not the last, finalTouchDown
	/// raises it by one, so from then on it holds the next level.
	/// </summary>
	public double partitActual;

	public double totalPantalles;

	public double distanciaCorreguda;

	public GameObject guante1;

	public GameObject guante2;

	/// <summary>
	/// Runner's z position at Start; Update measures the distance travelled from it.
	/// </summary>
	public double posInicialCorredor;

	/// <summary>
	/// Length of the run, worked out in Start from the module count; it divides the distance for
	/// the progress bar.
	/// </summary>
	public double totalMetresCorrer;

	public double numModuls;

	public tk2dSprite UnitatsObj;

	public tk2dSprite DecimesObj;

	public tk2dSprite CentessimesObj;

	/// <summary>
	/// Counts calls to logroMuro; only the first two calls unlock anything.
	/// </summary>
	public double murosTirado;

	public GameObject barraVerda;

	public GameObject scenariConstruc;

	public GameObject menuBad;

	public GameObject menuGood;

	/// <summary>
	/// Outcome stored by ganadoOque and read by finalTouchDown.
	/// </summary>
	public bool ganado;

	public GameObject prefabInstrus;

	public GameObject instrusObj;

	public GameObject offgameMusic;

	public GameObject ingameMusic;

	public GameObject ambientSnd;

	public GameObject correrSnd;

	public GameObject respirarSnd;

	////////////////////////////////

	public virtual void Start()
	{
		// These lookups run while the objects are still active, because GameObject.Find only
		// returns active objects; the panels are switched off later in this method.
		MainObj = GameObject.Find("Main");
		cargador_sp = GameObject.Find("Fondo_carga");
		cargando_txt = GameObject.Find("cargando_sp");
		corredor = GameObject.Find("caracter_cont");
		barraVerda = GameObject.Find("barraVerda");
		scenariConstruc = GameObject.Find("scenario");
		instrusObj = GameObject.Find("instruccions");
		// Needs MainObj from above to read the stored music and sound flags and set the two
		// buttons to match.
		ComprovemStatAudios();
		// Hidden right after it is found, so the cached reference can show it again from the pause
		// menu.
		instrusObj.transform.active = false;
		((MainControl)MainObj.GetComponent(typeof(MainControl))).setIngame();
		((MainControl)MainObj.GetComponent(typeof(MainControl))).musicIngameOffGame();
		ingameMusic = GameObject.Find("inGameMusic");
		ambientSnd = GameObject.Find("ambient_snd");
		((AudioSource)ambientSnd.transform.GetComponent(typeof(AudioSource))).Play();
		menuGood = GameObject.Find("menuGood");
		menuBad = GameObject.Find("menuBad");
		UnitatsObj = (tk2dSprite)GameObject.Find("numUnits").GetComponent(typeof(tk2dSprite));
		DecimesObj = (tk2dSprite)GameObject.Find("numDecimes").GetComponent(typeof(tk2dSprite));
		CentessimesObj = (tk2dSprite)GameObject.Find("numCents").GetComponent(typeof(tk2dSprite));
		// The module count sets both the counter divisor in Update and the run length further
		// down.
		numModuls = ((scenario_Constructor)scenariConstruc.GetComponent(typeof(scenario_Constructor))).numTerres;
		posInicialCorredor = corredor.transform.position.z;
		guante1 = GameObject.Find("guante1");
		guante2 = GameObject.Find("guante2");
		((MainControl)MainObj.GetComponent(typeof(MainControl))).treuCarga();
		// The level number drives the difficulty, analytics and achievements.
		partitActual = ((MainControl)MainObj.GetComponent(typeof(MainControl))).getPantallaActual();
		// Analytics events tag the session with the level number and the platform.
		GA.API.Design.NewEvent("JugandoPartida:" + partitActual);
		GA.API.Design.NewEvent("JugandoDispositivo:WebPlayer");
		totalPantalles = ((MainControl)MainObj.GetComponent(typeof(MainControl))).totalPantalles;
		// Must run after scenariConstruc and corredor are found, because it writes the level
		// settings into both and then starts construction.
		gestionarNivells(partitActual);
		// Every level starts with one glove filled.
		bonusAgafats = 1;
		gestionarBonusSp(bonusAgafats);
		amagaRotar();
		cam3d = GameObject.Find("cam");
		ingame_Ui_menu = GameObject.Find("ingame_Ui_menu");
		ingame_Ui_menu.transform.active = false;
		fonsBlack = GameObject.Find("fons_ui");
		fonsBlack.transform.active = false;
		pauseUi = GameObject.Find("pause_Ui");
		pauseUi.transform.active = false;
		seguro_Ui = GameObject.Find("seguro_Ui");
		seguro_Ui.transform.active = false;
		// Example: with 5 modules the run is 5 × 1790 + 170 = 9120 units.
		totalMetresCorrer = ((numModuls * 1790) + 170);
		PantPassadesAlentrar = ((MainControl)MainObj.GetComponent(typeof(MainControl))).PantPassadesAlentrar;
		Debug.Log("totalMetresCorrer " + totalMetresCorrer);
	}
	
	////////////////////////////////

	public virtual void ponPause()
	{
		pauseUi.transform.active = true;
	}

	////////////////////////////////
	
	public double PantPassadesAlentrar;
	
	public bool statMusic;
	
	public bool statSound;
	
	public GameObject nota_bt;
	
	public GameObject sound_bt;

	////////////////////////////////
	
	public virtual void ComprovemStatAudios()
	{
		statMusic = ((MainControl)MainObj.GetComponent(typeof(MainControl))).getMusicState();
		statSound = ((MainControl)MainObj.GetComponent(typeof(MainControl))).getSoundState();
		nota_bt = GameObject.Find("nota_bt");
		sound_bt = GameObject.Find("sound_bt");
		// With music on, the note button shows its true graphic.
		if (statMusic)
		{
			((ClickSimple)nota_bt.GetComponent(typeof(ClickSimple))).changeGraficaTrue();
		}
		else
		{
			((ClickSimple)nota_bt.GetComponent(typeof(ClickSimple))).changeGraficaFalse();
		}
		// The sound button uses the opposite mapping: with sound on it shows its false graphic.
		if (statSound)
		{
			((ClickSimple)sound_bt.GetComponent(typeof(ClickSimple))).changeGraficaFalse();
		}
		else
		{
			((ClickSimple)sound_bt.GetComponent(typeof(ClickSimple))).changeGraficaTrue();
		}
	}

	////////////////////////////////
	
	public virtual void inicioSoundCorrer()
	{
		// The running and breathing sources are only looked up here. Resuming from pause and
		// pararSoundsCorrer both use them, so this must have been called first.
		respirarSnd = GameObject.Find("respirar_snd");
		((AudioSource)respirarSnd.transform.GetComponent(typeof(AudioSource))).Play();
		correrSnd = GameObject.Find("correr_snd");
		((AudioSource)correrSnd.transform.GetComponent(typeof(AudioSource))).Play();
	}
	
	////////////////////////////////

	public virtual void Update()
	{
		distanciaCorreguda = Mathf.Round((float)(corredor.transform.position.z - posInicialCorredor));
		// Example with 5 modules: the divisor is 100, so 1234 units travelled gives a marcador of
		// 12, which is split below into hundreds 0, tens 1 and units 2.
		double marcador = Mathf.Round((float)(distanciaCorreguda / (numModuls * 20)));
		double centenes;
		double desenes;
		double unitats;
		// Raw fraction of the run, written straight to the bar's x scale: 1234 / 9120 ≈ 0.135.
		double progres = (distanciaCorreguda / totalMetresCorrer);
		Vector3 escalaBarra;
		escalaBarra = barraVerda.transform.localScale;
		escalaBarra.x = ((float)progres);
		barraVerda.transform.localScale = escalaBarra;
		centenes = Mathf.Floor((float)(marcador / 100));
		desenes = Mathf.Floor((float)((marcador - (centenes * 100)) / 10));
		unitats = Mathf.Floor((float)(((marcador - (centenes * 100)) - (desenes * 10))));
		// Each digit picks the sprite whose name is that digit's decimal text.
		UnitatsObj.spriteId = UnitatsObj.GetSpriteIdByName(unitats.ToString());
		DecimesObj.spriteId = DecimesObj.GetSpriteIdByName(desenes.ToString());
		CentessimesObj.spriteId = CentessimesObj.GetSpriteIdByName(centenes.ToString());
	}
	
	////////////////////////////////

	public virtual void gestionarNivells(double nivell)
	{
		// A level outside 1 to 9 leaves every setting at zero.
		double velocitat = 0;
		double numBonus = 0;
		double fixBonus = 0;
		double maxForataJoc = 0;
		double minirForataJoc = 0;
		Debug.Log("NIVELL  " + nivell);
		if (nivell == 1)
		{
			minirForataJoc = 2;
			velocitat = 70;
			fixBonus = 5;
			numBonus = 5;
			maxForataJoc = 5;
		}
		else if (nivell == 2)
		{
			minirForataJoc = 2;
			velocitat = 73;
			fixBonus = 4;
			numBonus = 4;
			maxForataJoc = 5;
		}
		else if (nivell == 3)
		{
			minirForataJoc = 2;
			velocitat = 75;
			fixBonus = 4;
			numBonus = 4;
			maxForataJoc = 5;
		}
		else if (nivell == 4)
		{
			minirForataJoc = 2;
			velocitat = 80;
			fixBonus = 3;
			numBonus = 3;
			maxForataJoc = 4;
		}
		else if (nivell == 5)
		{
			minirForataJoc = 1;
			velocitat = 85;
			fixBonus = 3;
			numBonus = 3;
			maxForataJoc = 4;
		}
		else if (nivell == 6)
		{
			minirForataJoc = 1;
			velocitat = 90;
			fixBonus = 4;
			numBonus = 2;
			maxForataJoc = 4;
		}
		else if (nivell == 7)
		{
			minirForataJoc = 1;
			velocitat = 95;
			fixBonus = 4;
			numBonus = 3;
			maxForataJoc = 3;
		}
		else if (nivell == 8)
		{
			minirForataJoc = 1;
			velocitat = 95;
			fixBonus = 2;
			numBonus = 3;
			maxForataJoc = 3;
		}
		else if (nivell == 9)
		{
			minirForataJoc = 1;
			velocitat = 100;
			fixBonus = 2;
			numBonus = 2;
			maxForataJoc = 3;
		}
		((scenario_Constructor)scenariConstruc.GetComponent(typeof(scenario_Constructor))).numBonusZona = fixBonus;
		((scenario_Constructor)scenariConstruc.GetComponent(typeof(scenario_Constructor))).maximForatsFila = numBonus;
		((scenario_Constructor)scenariConstruc.GetComponent(typeof(scenario_Constructor))).minimForatsFila = minirForataJoc;
		((caracter_scr)corredor.GetComponent(typeof(caracter_scr))).velTempsRivals = maxForataJoc;
		((caracter_scr)corredor.GetComponent(typeof(caracter_scr))).velocitat = velocitat;
		((scenario_Constructor)scenariConstruc.GetComponent(typeof(scenario_Constructor))).creacionismo();
	}

	////////////////////////////////

	public virtual void setBonus()
	{
		GA.API.Design.NewEvent("BonusCogido:" + partitActual);
		// The count is capped at 2, matching the two glove sprites.
		bonusAgafats += 1;
		if (bonusAgafats > 2)
		{
			bonusAgafats = 2;
		}
		gestionarBonusSp(bonusAgafats);
		// Once set, this stays true for the rest of the level and stops logroSinAyuda from
		// unlocking.
		algunBonus = true;
		Debug.Log("BONUS ADDED " + bonusAgafats);
	}

	////////////////////////////////

	public virtual void wasteBonus()
	{
		// Losing the bonus clears both gloves at once instead of stepping down by one.
		bonusAgafats = 0;
		gestionarBonusSp(bonusAgafats);
		Debug.Log("BONUS Wasted, Bonus =  " + bonusAgafats);
	}

	////////////////////////////////

	public virtual void gestionarBonusSp(double num)
	{
		// A value other than 0, 1 or 2 leaves both sprites as they were.
		tk2dSprite g1 = (tk2dSprite)guante1.GetComponent("tk2dSprite");
		tk2dSprite g2 = (tk2dSprite)guante2.GetComponent("tk2dSprite");
		if (num == 0)
		{
			g1.spriteId = g1.GetSpriteIdByName("guante_sin");
			g2.spriteId = g2.GetSpriteIdByName("guante_sin");
		}
		else if (num == 1)
		{
			g1.spriteId = g1.GetSpriteIdByName("guante_con");
			g2.spriteId = g2.GetSpriteIdByName("guante_sin");
		}
		else if (num == 2)
		{
			g1.spriteId = g1.GetSpriteIdByName("guante_con");
			g2.spriteId = g2.GetSpriteIdByName("guante_con");
		}
		Debug.Log("BONUS gestionarBonusSp  " + num);
	}

	////////////////////////////////

	public virtual double getBonus()
	{
		return bonusAgafats;
	}
	
	////////////////////////////////

	public virtual void clickIngame(string nom)
	{
		// Pausing blurs the camera, stops time, swaps the pause button for the in-game menu and
		// stops the running sounds.
		if (nom == "pause_sp")
		{
			blurCam();
			Time.timeScale = 0;
			fonsBlack.transform.active = true;
			((caracter_scr)corredor.GetComponent(typeof(caracter_scr))).paused = true;
			ingame_Ui_menu.transform.active = true;
			pauseUi.transform.active = false;
			pararSoundsCorrer();
		}
		else if (nom == "tornar_ingame")
		{
			// Resuming brings back the pause button and hides every overlay before time runs
			// again.
			resetMenuIng();
			blurCamFora();
			Time.timeScale = 1;
			((caracter_scr)corredor.GetComponent(typeof(caracter_scr))).paused = false;
			((AudioSource)respirarSnd.GetComponent(typeof(AudioSource))).Play();
			((AudioSource)correrSnd.GetComponent(typeof(AudioSource))).Play();
		}
		else if (nom == "volverMenu_ingame")
		{
			// Asking to leave shows the confirmation panel over the dark background.
			fonsBlack.transform.active = true;
			ingame_Ui_menu.transform.active = false;
			pauseUi.transform.active = false;
			seguro_Ui.transform.active = true;
		}
		else if (nom == "no_sp")
		{
			ingame_Ui_menu.transform.active = true;
			seguro_Ui.transform.active = false;
		}
		else if (nom == "si_sp")
		{
			// Confirmed exit: Main switches to the off-game state and music, the level's sounds
			// stop, and the menu scene loads.
			seguro_Ui.transform.active = false;
			((MainControl)MainObj.GetComponent(typeof(MainControl))).amagaCargandoSp();
			((MainControl)MainObj.GetComponent(typeof(MainControl))).posaCarga();
			((MainControl)MainObj.GetComponent(typeof(MainControl))).setOffgame();
			((MainControl)MainObj.GetComponent(typeof(MainControl))).musicIngameOffGame();
			((AudioSource)ambientSnd.GetComponent(typeof(AudioSource))).Stop();
			((AudioSource)ingameMusic.transform.GetComponent(typeof(AudioSource))).volume = 0;
			Application.LoadLevel("Menu_02");
			// Time.timeScale is global and survives scene loads, so it is set back to 1 here after
			// pausing set it to 0.
			Time.timeScale = 1;
		}
		else if (nom == "instrus_ingame")
		{
			ingame_Ui_menu.transform.active = false;
			instrusObj.transform.active = true;
			// The instructions are moved under contMenu_UI so they show inside the menu container.
			GameObject contMenu = GameObject.Find("contMenu_UI");
			instrusObj.transform.parent = contMenu.transform;
		}
		else if (nom == "atrasinstrus_ingame")
		{
			instrusObj.transform.active = false;
			ingame_Ui_menu.transform.active = true;
			seguro_Ui.transform.active = false;
		}
		Debug.Log("clickIngame  " + nom);
	}

	////////////////////////////////

	public virtual void clicksFinalJoc(string nom)
	{
		if (nom == "menuGood_bt")
		{
			((MainControl)MainObj.GetComponent(typeof(MainControl))).amagaCargandoSp();
			((MainControl)MainObj.GetComponent(typeof(MainControl))).posaCarga();
			((MainControl)MainObj.GetComponent(typeof(MainControl))).setOffgame();
			((MainControl)MainObj.GetComponent(typeof(MainControl))).musicIngameOffGame();
			((AudioSource)ingameMusic.transform.GetComponent(typeof(AudioSource))).volume = 0;
			((AudioSource)ambientSnd.GetComponent(typeof(AudioSource))).Stop();
			Application.LoadLevel("Menu_02");
		}
		else if (nom == "repetirGood_bt")
		{
			((MainControl)MainObj.GetComponent(typeof(MainControl))).setPantallaActual(partitActual - 1);
			Application.LoadLevel("Ingame");
		}
		else if (nom == "siguienteGood_bt")
		{
			((MainControl)MainObj.GetComponent(typeof(MainControl))).posaCarga();
			((MainControl)MainObj.GetComponent(typeof(MainControl))).amagaCargandoSp();
			((MainControl)MainObj.GetComponent(typeof(MainControl))).setPantallaActual(partitActual);
			Application.LoadLevel("versus");
		}
		else if (nom == "menuBad_bt")
		{
			((MainControl)MainObj.GetComponent(typeof(MainControl))).amagaCargandoSp();
			((MainControl)MainObj.GetComponent(typeof(MainControl))).posaCarga();
			((MainControl)MainObj.GetComponent(typeof(MainControl))).setOffgame();
			((MainControl)MainObj.GetComponent(typeof(MainControl))).musicIngameOffGame();
			((AudioSource)ambientSnd.GetComponent(typeof(AudioSource))).Stop();
			((AudioSource)ingameMusic.transform.GetComponent(typeof(AudioSource))).volume = 0;
			Application.LoadLevel("Menu_02");
		}
		else if (nom == "repetirBad_bt")
		{
			// After a loss partitActual was not raised, so the scene reloads without telling Main
			// anything.
			Application.LoadLevel("Ingame");
		}
		Debug.Log("clicksFinalJoc " + nom);
	}

	////////////////////////////////
	
	public bool algunBonus;

	public virtual void finalTouchDown()
	{
		pauseUi.transform.active = false;
		// Achievements and analytics use the level just played, because the increment comes later
		// in this block.
		if (ganado)
		{
			logroSinAyuda();
			GA.API.Design.NewEvent("PartidaPasada:" + partitActual);
			pantallaLogros(partitActual);
			// On the last level the game is saved as complete and menuBad slides in. Otherwise the
			// level number goes up, Main's pantallesPassades is updated and menuGood slides in.
			if (partitActual == totalPantalles)
			{
				iTween.MoveTo(menuBad, new System.Collections.Hashtable(){
					{"y",-350},{"time",0.5f},{"easetype",iTween.EaseType.linear},{"delay",0.5f}
				});
				PlayerPrefs.SetInt("juegoPasado", 1);
			}
			else
			{
				PlayerPrefs.SetInt("juegoPasado", 0);
				// Because of this increment, the level passed to PantallaPassadaToCokies is the
				// next level, except after the final one.
				partitActual += 1;
				((MainControl)MainObj.GetComponent(typeof(MainControl))).pantallesPassades = partitActual;
				Debug.Log("PARTIT ACTUAL " + partitActual + " PARTITS PASSATS " + ((MainControl)MainObj.GetComponent(typeof(MainControl))).pantallesPassades);
				iTween.MoveTo(menuGood, new System.Collections.Hashtable(){
					{"y",-350},{"time",0.5f},{"easetype",iTween.EaseType.linear},{"delay",0.5f}
				});
			}
			((MainControl)MainObj.GetComponent(typeof(MainControl))).PantallaPassadaToCokies(partitActual);
		}
		else
		{
			iTween.MoveTo(menuBad, new System.Collections.Hashtable(){
				{"y",-350},{"time",0.5f},{"easetype",iTween.EaseType.linear},{"delay",0.5f}
			});
		}
	}

	////////////////////////////////

	public virtual void logroSinAyuda()
	{
		// algunBonus is set by setBonus, so picking up any bonus this level blocks this
		// achievement.
		if (!algunBonusAgafat())
		{
			Debug.Log("unlock_sin_ayudas");
			MiniJuegos.Stat("unlock_sin_ayudas", 1);
		}
	}
	
	////////////////////////////////

	public virtual void pantallaLogros(double num)
	{
		// Levels 1 to 9 each have their own achievement; any other number reports nothing.
		if (num == 1)
		{
			Debug.Log("unlock_gran_debut");
			MiniJuegos.Stat("unlock_gran_debut", 1);
		}
		else if (num == 2)
		{
			Debug.Log("unlock_buenas_sensaciones");
			MiniJuegos.Stat("unlock_buenas_sensaciones", 1);
		}
		else if (num == 3)
		{
			Debug.Log("unlock_tres_de_tres");
			MiniJuegos.Stat("unlock_tres_de_tres", 1);
		}
		else if (num == 4)
		{
			Debug.Log("unlock_en_racha");
			MiniJuegos.Stat("unlock_en_racha", 1);
		}
		else if (num == 5)
		{
			Debug.Log("unlock_touchdown_en_cadena");
			MiniJuegos.Stat("unlock_touchdown_en_cadena", 1);
		}
		else if (num == 6)
		{
			Debug.Log("unlock_camino_al_exito");
			MiniJuegos.Stat("unlock_camino_al_exito", 1);
		}
		else if (num == 7)
		{
			Debug.Log("unlock_running_back_del_anyo ");
			MiniJuegos.Stat("unlock_running_back_del_anyo", 1);
		}
		else if (num == 8)
		{
			Debug.Log("unlock_casi_perfecto ");
			MiniJuegos.Stat("unlock_casi_perfecto", 1);
		}
		else if (num == 9)
		{
			Debug.Log("unlock_haciendo_historia ");
			MiniJuegos.Stat("unlock_haciendo_historia", 1);
		}
	}
	
	////////////////////////////////

	public virtual void ganadoOque(bool guanyat)
	{
		ganado = guanyat;
	}
	
	////////////////////////////////

	public virtual void mostraRotar()
	{
	}

	////////////////////////////////

	public virtual void amagaRotar()
	{
	}

	////////////////////////////////

	public virtual void resetMenuIng()
	{
		// Puts the overlays back in their playing state, with only the pause button showing.
		pauseUi.transform.active = true;
		fonsBlack.transform.active = false;
		seguro_Ui.transform.active = false;
		ingame_Ui_menu.transform.active = false;
	}
	
	////////////////////////////////

	public virtual void blurCam()
	{
		((BlurEffect)cam3d.GetComponent(typeof(BlurEffect))).enabled = true;
	}

	////////////////////////////////

	public virtual void blurCamFora()
	{
		((BlurEffect)cam3d.GetComponent(typeof(BlurEffect))).enabled = false;
	}

	////////////////////////////////

	public virtual void pararSoundsCorrer()
	{
		((AudioSource)correrSnd.transform.GetComponent(typeof(AudioSource))).Stop();
		((AudioSource)respirarSnd.transform.GetComponent(typeof(AudioSource))).Stop();
	}

	////////////////////////////////

	public virtual bool algunBonusAgafat()
	{
		return algunBonus;
	}
	
	////////////////////////////////

	public virtual void logroMuro()
	{
		// The first call unlocks one achievement and the second call another. After that the count
		// keeps rising with no further unlocks.
		if (murosTirado == 0)
		{
			Debug.Log("unlock_el_muro ");
			MiniJuegos.Stat("unlock_el_muro", 1);
		}
		if (murosTirado == 1)
		{
			Debug.Log("unlock_demolition_man");
			MiniJuegos.Stat("unlock_demolition_man", 1);
		}
		Debug.Log(" murosTirado " + murosTirado);
		murosTirado += 1;
	}
}
