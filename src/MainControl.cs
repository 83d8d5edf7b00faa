/*
 * Acts as the game controller that is kept across scene loads. Start marks every GameObject active
 * at startup to survive scene loads, caches scene objects, applies music volumes, records sound
 * volumes and loads the first menu scene. clicked and clickOps take a button name and pick a scene
 * from arrPantallas, start in-game music, open or close the options panel, or toggle fullscreen,
 * sound or music. Getters and setters expose lives, current level, points and time; setArrPoints
 * and setArrTempsPartida store per-level values that getArrPoints and getArrTempsPartida total,
 * and resetPantalla clears all run state.
 */
using System;
using UnityScript.Lang;

[Serializable]
public class MainControl : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject mainObj;
    public UnityEngine.Camera camOb;
    public UnityEngine.GameObject cam;
    /// <summary>
    /// Remaining lives; it starts at totalNumVides and resetPantalla restores it to that value.
    /// </summary>
    public System.Double vida;
    public System.Double pantallesPassades;
    /// <summary>
    /// Current level, counted from 1 and appended to the "ingame_" prefix to form a scene name, for
    /// example 2 gives "ingame_2".
    /// </summary>
    public System.Double pantallaActual;
    public System.Double totalNumVides;
    public UnityScript.Lang.Array arrJugabale;
    public System.Double menuActual;
    /// <summary>
    /// Scene names looked up by index: 0 is the main menu, 1 instructions, 2 the second menu, 3
    /// versus, and 4 a prefix that needs pantallaActual appended.
    /// </summary>
    public UnityScript.Lang.Array arrPantallas;
    public UnityEngine.GameObject gestorVersus;
    public System.Double totalPantalles;
    public UnityEngine.GameObject opsBts;
    public UnityScript.Lang.Array arrBtsEstat;
    /// <summary>
    /// Volume of each child of "Sounds", stored in child order by Volums so ActivarSounds can
    /// restore it after SilenciarSounds sets every volume to 0.
    /// </summary>
    public UnityScript.Lang.Array arrVolumes;
    public bool SoundsState;
    public bool MusicState;
    public UnityScript.Lang.Array arrObjsNoBorrar;
    public UnityEngine.GameObject loading;
    public UnityEngine.GameObject cargando_txt;
    /// <summary>
    /// True means both music tracks are at volume 0; after Start it is false while off-game music
    /// plays, because gestioMusic flips it before applying volumes.
    /// </summary>
    public bool musicState;
    public bool soundState;
    public UnityEngine.GameObject SoundsObj;
    public UnityEngine.GameObject ingameMusic;
    public UnityEngine.GameObject offgameMusic;
    public System.Double PantPassadesAlentrar;
    public bool jocPassat;
    /// <summary>
    /// Chooses which track gestioMusic raises when music is switched on.
    /// </summary>
    public bool ingameBool;
    public bool jocPerdut;
    public System.Double timePartida;
    public System.Double points;
    /// <summary>
    /// Elapsed time for each level, stored at index pantallaActual - 1.
    /// </summary>
    public UnityScript.Lang.Array ArrTempsPartida;
    public UnityScript.Lang.Array ArrPoints;
    public System.Double bonusInmunidadAgafats;

    public MainControl()
    {
        // Built in the constructor so the list already exists when Start indexes it.
        arrPantallas = (UnityScript.Lang.Array)(new System.String[]{"Menu_00", "Instrucciones", "Menu_01", "versus", "ingame_", "End"});
    }

    public virtual void Start()
    {
        // Both flags start true; the gestioMusic call below immediately flips musicState to false
        // while making off-game music audible.
        musicState = true;
        soundState = true;
        GA.API.Design.NewEvent("InicioJuego:WebPlayer");
        ingameBool = false;
        // Runs before the Find calls, so every object in this first scene, including those cached
        // below, survives the LoadLevel at the end of Start.
        objsNoBorrar();
        cam = UnityEngine.GameObject.Find("cam2D");
        cargando_txt = UnityEngine.GameObject.Find("cargando_sp");
        SoundsObj = UnityEngine.GameObject.Find("Sounds");
        ingameMusic = UnityEngine.GameObject.Find("inGameMusic");
        offgameMusic = UnityEngine.GameObject.Find("offGameMusic");
        // With musicState true and ingameBool false, this sets offGameMusic to volume 1 and leaves
        // musicState false.
        gestioMusic();
        MiniJuegos.Inicializa(gameObject, "YOUR_GAME_ID");
        pantallaActual = 1;
        // Takes the volume snapshot before anything can silence the sounds, and ActivarSounds
        // later restores from it.
        Volums();
        totalPantalles = 3;
        totalNumVides = 3;
        vida = totalNumVides;
        menuActual = 0;
        ArrTempsPartida = new UnityScript.Lang.Array();
        ArrPoints = new UnityScript.Lang.Array();
        loading = UnityEngine.GameObject.Find("Fondo_carga");
        arrBtsEstat = new UnityScript.Lang.Array(new System.Object[]{false, false, false});
        // menuActual is 0 here, so the first scene loaded is "Menu_00".
        System.String nomLevel = (System.String)arrPantallas[(int)menuActual];
        UnityEngine.Debug.Log("Menu Actual " + nomLevel);
        UnityEngine.Application.LoadLevel(nomLevel);
    }

    /// <summary>
    /// Maps a button name to a scene and loads it. Branches that only set nomLevel fall through to
    /// the shared LoadLevel at the end. Branches that enter a level build "ingame_" plus
    /// pantallaActual, start in-game music and return early. "saltar_bt" skips the versus intro
    /// without loading a scene, and "opciones_bt" opens the options panel instead of loading one.
    /// </summary>
    public virtual void clicked(System.String nom)
    {
        System.String nomLevel = null;
        if (nom == "continuar_bt")
        {
            nomLevel = (System.String)arrPantallas[2];
        }
        else
        {
            if (nom == "instrucciones_bt")
            {
                nomLevel = (System.String)arrPantallas[1];
            }
            else
            {
                if (nom == "atrasInstrus_bt")
                {
                    nomLevel = (System.String)arrPantallas[0];
                }
                else
                {
                    if (nom == "atras_bt")
                    {
                        nomLevel = (System.String)arrPantallas[0];
                    }
                    else
                    {
                        if (nom == "atrasPant_bt")
                        {
                            nomLevel = (System.String)arrPantallas[0];
                        }
                        else
                        {
                            if (nom == "volverMenu_bt")
                            {
                                nomLevel = (System.String)arrPantallas[0];
                                // The run state is cleared before going back to the main menu, so
                                // the next game starts at level 1 with full lives.
                                resetPantalla();
                            }
                            else
                            {
                                if (nom == "volverJugar_bt")
                                {
                                    nomLevel = (System.String)arrPantallas[4];
                                    // resetPantalla sets pantallaActual to 1, so this always loads
                                    // "ingame_1" with full lives and empty point and time arrays.
                                    resetPantalla();
                                    UnityEngine.Debug.Log("repetirPant_bt " + nomLevel + pantallaActual);
                                    UnityEngine.Application.LoadLevel(nomLevel + pantallaActual);
                                    ((UnityEngine.AudioSource)ingameMusic.GetComponent(typeof(UnityEngine.AudioSource))).Play();
                                    return;
                                }
                                else
                                {
                                    // Unlike volverJugar_bt, nothing is reset here: the same level
                                    // reloads, and the run's lives, points and stored arrays are
                                    // kept.
                                    if (nom == "repetirEnd_bt")
                                    {
                                        nomLevel = (System.String)arrPantallas[4];
                                        UnityEngine.Debug.Log("repetirPant_bt " + nomLevel + pantallaActual);
                                        UnityEngine.Application.LoadLevel(nomLevel + pantallaActual);
                                        ((UnityEngine.AudioSource)ingameMusic.GetComponent(typeof(UnityEngine.AudioSource))).Play();
                                        return;
                                    }
                                    else
                                    {
                                        if (nom == "continuarSelect_bt")
                                        {
                                            nomLevel = (System.String)arrPantallas[3];
                                        }
                                        else
                                        {
                                            if (nom == "continuarIngame_bt")
                                            {
                                                // Loads the versus scene rather than a level, and
                                                // in-game music starts at the same time.
                                                nomLevel = (System.String)arrPantallas[3];
                                                UnityEngine.Debug.Log("continuarIngame_bt " + nomLevel);
                                                UnityEngine.Application.LoadLevel(nomLevel);
                                                ((UnityEngine.AudioSource)ingameMusic.GetComponent(typeof(UnityEngine.AudioSource))).Play();
                                                return;
                                            }
                                            else
                                            {
                                                if (nom == "toNextIngame_bt")
                                                {
                                                    // The level number advances before the name is
                                                    // built, for example from level 2 this loads
                                                    // "ingame_3".
                                                    pantallaActual += 1;
                                                    nomLevel = (System.String)arrPantallas[4];
                                                    UnityEngine.Debug.Log("toNextIngame_bt " + nomLevel + pantallaActual);
                                                    UnityEngine.Application.LoadLevel(nomLevel + pantallaActual);
                                                    ((UnityEngine.AudioSource)ingameMusic.GetComponent(typeof(UnityEngine.AudioSource))).Play();
                                                    return;
                                                }
                                                else
                                                {
                                                    if (nom == "saltar_bt")
                                                    {
                                                        // The versus manager is looked up by name on each
                                                        // click and told to skip its intro; no scene is
                                                        // loaded.
                                                        gestorVersus = UnityEngine.GameObject.Find("gestorVersus");
                                                        ((versusGestor)gestorVersus.GetComponent(typeof(versusGestor))).saltarIntro();
                                                        return;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        // Reached by the branches that only set nomLevel, and by "opciones_bt", which opens the
        // panel instead of loading a scene.
        if (nom != "opciones_bt")
        {
            UnityEngine.Application.LoadLevel(nomLevel);
            UnityEngine.Debug.Log("Bt Clicked " + nom);
        }
        else
        {
            if (nom == "opciones_bt")
            {
                var MenuZeroOpsObj = UnityEngine.GameObject.Find("MenuZeroOps");
                ((menu0Ops)MenuZeroOpsObj.GetComponent(typeof(menu0Ops))).activaOps();
                // The main menu buttons stay disabled while the panel is open; clickOps turns them
                // back on for "close_bt".
                deactiveMenuZeroBts();
                UnityEngine.Debug.Log(" ponOpciones ");
            }
        }
    }

    /// <summary>
    /// Disables every direct child of "bts_cont". Each child needs a ClickSimple component, because
    /// the GetComponent result is used without a check.
    /// </summary>
    public virtual void deactiveMenuZeroBts()
    {
        var bts = UnityEngine.GameObject.Find("bts_cont");
        System.Object bt;
        var enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(bts.transform);
        while (enumerator.MoveNext())
        {
            bt = enumerator.Current;
            ((ClickSimple)((UnityEngine.Transform)bt).gameObject.transform.GetComponent(typeof(ClickSimple))).deactivateButt();
        }
    }

    /// <summary>
    /// Re-enables every direct child of "bts_cont" and has the same ClickSimple requirement as
    /// deactiveMenuZeroBts.
    /// </summary>
    public virtual void activeMenuZeroBts()
    {
        var bts = UnityEngine.GameObject.Find("bts_cont");
        System.Object bt;
        var enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(bts.transform);
        while (enumerator.MoveNext())
        {
            bt = enumerator.Current;
            ((ClickSimple)((UnityEngine.Transform)bt).gameObject.transform.GetComponent(typeof(ClickSimple))).activateButt();
        }
    }

    public virtual void objsNoBorrar()
    {
        // FindObjectsOfType returns only active objects, so objects that are inactive now or
        // created later are not marked here.
        var objects = (UnityEngine.GameObject[])UnityEngine.Object.FindObjectsOfType(typeof(UnityEngine.GameObject));
        for (double i = 0; i < objects.Length; i++)
        {
            UnityEngine.Object.DontDestroyOnLoad(UnityEngine.GameObject.Find(objects[(int)i].name));
            UnityEngine.Debug.Log("objectes no borrar " + objects[(int)i].name);
        }
    }

    /// <summary>
    /// The position advances with child order, for example the third child's volume lands at index
    /// 2; each child of "Sounds" needs an AudioSource.
    /// </summary>
    public virtual void Volums()
    {
        arrVolumes = new UnityScript.Lang.Array();
        var sounds = UnityEngine.GameObject.Find("Sounds");
        System.Double pos = 0;
        UnityEngine.Transform son;
        var enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(sounds.transform);
        while (enumerator.MoveNext())
        {
            son = (UnityEngine.Transform)enumerator.Current;
            arrVolumes[(int)pos] = ((UnityEngine.AudioSource)(son.gameObject.transform.GetComponent(typeof(UnityEngine.AudioSource)))).volume;
            pos += 1;
        }
    }

    /// <summary>
    /// Sets every volume to 0 without touching arrVolumes, so the original values survive for
    /// ActivarSounds.
    /// </summary>
    public virtual void SilenciarSounds()
    {
        var sounds = UnityEngine.GameObject.Find("Sounds");
        UnityEngine.Transform son;
        var enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(sounds.transform);
        while (enumerator.MoveNext())
        {
            son = (UnityEngine.Transform)enumerator.Current;
            ((UnityEngine.AudioSource)(son.gameObject.transform.GetComponent(typeof(UnityEngine.AudioSource)))).volume = 0;
        }
    }

    /// <summary>
    /// Restores volumes by position, so the children must be in the same order and count as when
    /// Volums ran.
    /// </summary>
    public virtual void ActivarSounds()
    {
        var sounds = UnityEngine.GameObject.Find("Sounds");
        System.Double pos = 0;
        UnityEngine.Transform son;
        var enumerator = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(sounds.transform);
        while (enumerator.MoveNext())
        {
            son = (UnityEngine.Transform)enumerator.Current;
            ((UnityEngine.AudioSource)(son.gameObject.transform.GetComponent(typeof(UnityEngine.AudioSource)))).volume = System.Convert.ToSingle(arrVolumes[(int)pos]);
            pos += 1;
        }
    }

    public virtual void posaCarga()
    {
        // posaCarga and treuCarga show and hide the "Fondo_carga" object cached in Start.
        loading.transform.active = true;
    }

    public virtual void treuCarga()
    {
        loading.transform.active = false;
    }

    public virtual void amagaCargandoSp()
    {
        cargando_txt.transform.active = false;
    }

    public virtual void mostraCargandoSp()
    {
        cargando_txt.transform.active = true;
    }

    public virtual void PantallaPassadaToCokies(System.Double n)
    {
        // The cast truncates, for example 2.9 is stored as 2.
        UnityEngine.PlayerPrefs.SetInt("pantallesPassades", (int)n);
        UnityEngine.Debug.Log("pantallesPassades " + n);
    }

    public virtual void treuCam2D()
    {
        // cam is the "cam2D" object cached in Start.
        cam.transform.active = false;
    }

    public virtual void posaCam2D()
    {
        cam.transform.active = true;
    }

    public virtual void clickOps(System.String nom)
    {
        var MenuZeroOpsObj = UnityEngine.GameObject.Find("MenuZeroOps");
        // "close_bt" hides the panel and re-enables the main menu buttons that clicked disabled
        // for "opciones_bt".
        if (nom == "close_bt")
        {
            ((menu0Ops)MenuZeroOpsObj.GetComponent(typeof(menu0Ops))).desactivaOps();
            activeMenuZeroBts();
        }
        else
        {
            if (nom == "pantCompOps_bt")
            {
                // Toggles fullscreen and keeps the 640x480 resolution in both modes.
                if (UnityEngine.Screen.fullScreen)
                {
                    UnityEngine.Debug.Log("FULL SCREEN");
                    UnityEngine.Screen.SetResolution(640, 480, false);
                }
                else
                {
                    UnityEngine.Screen.SetResolution(640, 480, true);
                }
            }
            else
            {
                if (nom == "sound_bt")
                {
                    gestioSound();
                }
                else
                {
                    if (nom == "nota_bt")
                    {
                        gestioMusic();
                    }
                }
            }
        }
        UnityEngine.Debug.Log(" CLICK OPS " + nom);
    }

    /// <summary>
    /// Flips musicState so that gestioMusic, which flips it back, reapplies the current setting.
    /// When music is on (false), it becomes true and then false again, raising the track for the
    /// current mode. When music is muted, both tracks end at 0.
    /// </summary>
    public virtual void musicIngameOffGame()
    {
        if (musicState)
        {
            musicState = false;
        }
        else
        {
            musicState = true;
        }
        gestioMusic();
    }

    /// <summary>
    /// When musicState is true it becomes false, and only the track for the current mode is raised,
    /// in-game to 0.2 or off-game to 1, with the other track left as it was. When musicState is
    /// false it becomes true and both tracks go to 0.
    /// </summary>
    public virtual void gestioMusic()
    {
        UnityEngine.Debug.Log(" gestioMusic " + musicState);
        if (musicState)
        {
            musicState = false;
            if (ingameBool)
            {
                ((UnityEngine.AudioSource)ingameMusic.transform.GetComponent(typeof(UnityEngine.AudioSource))).volume = 0.2f;
            }
            else
            {
                ((UnityEngine.AudioSource)offgameMusic.transform.GetComponent(typeof(UnityEngine.AudioSource))).volume = 1;
            }
        }
        else
        {
            musicState = true;
            ((UnityEngine.AudioSource)ingameMusic.transform.GetComponent(typeof(UnityEngine.AudioSource))).volume = 0;
            ((UnityEngine.AudioSource)offgameMusic.transform.GetComponent(typeof(UnityEngine.AudioSource))).volume = 0;
        }
    }

    /// <summary>
    /// Silencing zeroes the volumes, and turning sound back on restores the values Volums recorded.
    /// </summary>
    public virtual void gestioSound()
    {
        if (soundState)
        {
            soundState = false;
            SilenciarSounds();
        }
        else
        {
            soundState = true;
            ActivarSounds();
        }
    }

    public virtual void setIngame()
    {
        // Only changes which track the next gestioMusic call raises; volumes change only when
        // musicIngameOffGame or gestioMusic runs.
        ingameBool = true;
    }

    public virtual void setOffgame()
    {
        ingameBool = false;
    }

    public virtual bool getMusicState()
    {
        return musicState;
    }

    public virtual bool getSoundState()
    {
        return soundState;
    }

    public virtual System.Double getVides()
    {
        return vida;
    }

    public virtual void getCookies()
    {
        pantallesPassades = 1;
    }

    public virtual void setVides(System.Double vids)
    {
        // Used by resetPantalla to restore full lives, as well as by outside callers.
        vida = vids;
        UnityEngine.Debug.Log("set Vides" + vida);
    }

    public virtual void setPantallaActual(System.Double n)
    {
        pantallaActual = n;
    }

    public virtual System.Double getPantallaActual()
    {
        return pantallaActual;
    }

    public virtual System.Double getPoints()
    {
        return points;
    }

    public virtual void setPoints(System.Double n)
    {
        points = n;
    }

    public virtual void setArrPoints()
    {
        UnityEngine.Debug.Log(" SET ARRAY " + points);
        // Slot is level minus one, e.g. level 3 writes index 2; the array grows as needed and
        // resetPantalla clears it for a new run.
        ArrPoints[(int)(pantallaActual - 1)] = points;
    }

    /// <summary>
    /// Returns the total for the current run, which is 0 right after resetPantalla.
    /// </summary>
    public virtual System.Double getArrPoints()
    {
        System.Double totalPuntuacio = 0;
        // Sums all stored levels of the current run.
        for (var i = 0; i < ArrPoints.length; i++)
        {
            totalPuntuacio = totalPuntuacio + System.Convert.ToDouble(ArrPoints[i]);
        }
        UnityEngine.Debug.Log("numTotalPunts " + totalPuntuacio);
        return totalPuntuacio;
    }

    public virtual void setTempsPartida(System.Double n)
    {
        timePartida = n;
    }

    public virtual void setArrTempsPartida()
    {
        // Uses the same slot rule as setArrPoints: index pantallaActual - 1.
        ArrTempsPartida[(int)(pantallaActual - 1)] = timePartida;
        UnityEngine.Debug.Log(" SET ARRAY temps" + timePartida);
    }

    /// <summary>
    /// Sums every stored level's time and returns 0 when the array is empty.
    /// </summary>
    public virtual System.Double getArrTempsPartida()
    {
        System.Double totalDuracio = 0;
        for (var i = 0; i < ArrTempsPartida.length; i++)
        {
            totalDuracio = totalDuracio + System.Convert.ToDouble(ArrTempsPartida[i]);
        }
        return totalDuracio;
    }

    public virtual System.Double getTempsPartida()
    {
        return timePartida;
    }

    /// <summary>
    /// Starts a new run: level 1, lives back to totalNumVides, points, bonus count and both flags
    /// cleared, and both per-level arrays replaced. Music and sound settings are not touched.
    /// </summary>
    public virtual void resetPantalla()
    {
        pantallaActual = 1;
        setVides(totalNumVides);
        points = 0;
        jocPassat = false;
        jocPerdut = false;
        bonusInmunidadAgafats = 0;
        ArrTempsPartida = new UnityScript.Lang.Array();
        ArrPoints = new UnityScript.Lang.Array();
    }

    public virtual bool getJocPassat()
    {
        return jocPassat;
    }

    public virtual void setJocPassat()
    {
        // Once set, jocPassat and jocPerdut stay true until resetPantalla clears them.
        jocPassat = true;
    }

    public virtual void setJocPerdut()
    {
        jocPerdut = true;
    }

    public virtual bool getJocPerdut()
    {
        return jocPerdut;
    }

    public virtual void Main()
    {
    }
}
