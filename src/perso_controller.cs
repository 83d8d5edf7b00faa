/*
 * Controls the player character in a side-on platform level. Update keeps x inside ±limitsLaterals
 * and reads the keys: arrows run left or right or move on a ladder, and Space starts the saltar
 * coroutine. A jump turns the collider into a trigger so the hero rises through platforms. The
 * trigger and collision callbacks then decide, through the flags saltant, alaire and dinsEscala,
 * when resetSaltar ends the jump and makes the collider solid again. Contact with "prop" runs
 * teHanMatado unless inmune is set, while bonuses and "zonaWin" report to the gameControl
 * component. Input stays off until empiezaJuego sets clicable.
 */
using UnityEngine;
using System.Collections;
 
[System.Serializable]
public class perso_controller : MonoBehaviour 
{
	public GameObject person;
	public GameObject malote;
	/// <summary>
	/// Set when a jump starts and at Start; only resetSaltar clears it.
	/// </summary>
	public bool saltant = false;
	public bool clicable;
	public bool playerSobrePlatform= false; 
	public double potenciaSalt;
	public bool dinsEscala=false;
	/// <summary>
	/// Half-width of the allowed x range; Start sets it to 14.
	/// </summary>
	public double limitsLaterals;
	public RigidbodyConstraints originalConstraints;
	public RigidbodyConstraints pujarConstraints;
	public RigidbodyConstraints saltarConstraints;
	public RigidbodyConstraints tirarbolesConstrains;
	public bool mort=false;
	public GameObject cam;
	public GameObject gameController;
	public bool inmune;
	/// <summary>
	/// Handle of the running inmunidad coroutine, kept so a later bonus can stop it.
	/// </summary>
	public IEnumerator inmunitat;
	public bool isLeft;
	public GameObject plataformaActual;
	public double alcanceSalto;
	/// <summary>
	/// Height at take-off; OnTriggerEnter compares it with posSaltarFin to tell a landing from
	/// passing upward through a platform.
	/// </summary>
	public double posSaltarInit;
	public double posSaltarFin;
	/// <summary>
	/// Blocks left and right input while jumping or moving on a ladder.
	/// </summary>
	public bool direccioBloquejada=false;
	public GameObject antigaPlataforma;
	public bool saltRecte = false;
	/// <summary>
	/// False while touching a platform collider, true after leaving one.
	/// </summary>
	public bool alaire;
	public Color colorInici;
	public GameObject halo_obj;
	public bool pujantEscala;
	/// <summary>
	/// Heights on entering and leaving the ladder trigger, used by comprovarEscalaPujada.
	/// </summary>
	public double iniciDinsEscala;
	public double FiDinsEscala;
	public GameObject bonus_snd;
	public GameObject caida_snd;
	public GameObject fallar_snd;
	public GameObject inmune_snd;
	public GameObject risa_snd;
	public GameObject winner_snd;
	public GameObject saltar_snd;
	public GameObject desapear_snd;
	public bool ganado=false;
	
 
	public virtual void Start() 
	{
		mort = false;
		person = gameObject;
		cam = GameObject.Find("cam");
		halo_obj = GameObject.Find("halo_obj");
		// The halo is shown only while inmunidad runs.
		halo_obj.transform.active = false;
		gameController = GameObject.Find("gameController");
		malote = GameObject.Find("malote");
		// Starts as if mid-jump, so Space and the idle branch stay inactive until the first
		// platform contact runs resetSaltar.
		saltant = true;
		// Upward and sideways force values that saltar passes to AddForce.
		potenciaSalt = 550;
		alcanceSalto = 150;
		((camFollow)cam.GetComponent(typeof(camFollow))).enabled = false;
		// Takes the constraints set on the rigidbody in the scene; most methods restore these
		// after ladder, jump or death states.
		originalConstraints = person.rigidbody.constraints;
		// Freezes all rotation and z position, so ladder moves change only x and y.
		pujarConstraints = RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezeRotationZ|RigidbodyConstraints.FreezeRotationY;
		// Same as the ladder set but leaves Y rotation free.
		saltarConstraints = RigidbodyConstraints.FreezeRotationX|RigidbodyConstraints.FreezePositionZ|RigidbodyConstraints.FreezeRotationZ;
		// Applied to a prop knocked away while immune, which fixes its x so the push moves it
		// along z.
		tirarbolesConstrains = RigidbodyConstraints.FreezeRotationZ|RigidbodyConstraints.FreezePositionX;
		instanciarSons();
		GameObject nenRenderer=person.transform.FindChild("Nen_001").gameObject;
		colorInici =nenRenderer.renderer.material.color;
		limitsLaterals = 14;
		// The hero starts on plataforma_00; the landing test compares trigger names with this
		// object.
		plataformaActual=GameObject.Find("plataforma_00");
		antigaPlataforma=plataformaActual;
		

	}
	
	
	
	/// <summary>
	/// Turns on camera follow and input; before this Update only clamps the position.
	/// </summary>
	public virtual void empiezaJuego()
	{
		
		((camFollow)cam.GetComponent(typeof(camFollow))).enabled = true;
		clicable = true;
		
		
	}
	
	
	
 
	public virtual void Update() 
	{
		
		// The negated test also catches a position exactly on the edge. For example, x = -14.3 is
		// set back to -14 and spin is cleared.
		if(!(person.transform.position.x>-limitsLaterals))
		{     
			Vector3 posicio= person.transform.position;
			posicio.x=(float) -limitsLaterals;
			person.transform.position= posicio;
			person.rigidbody.angularVelocity=Vector3.zero;
		}
		if(!(person.transform.position.x<limitsLaterals))
		{
			Vector3 posicio= person.transform.position;
			posicio.x=(float) limitsLaterals;
			person.transform.position= posicio;
			person.rigidbody.angularVelocity=Vector3.zero;
		}
		
		
		// A dead hero and a finished or unstarted level ignore all keys.
		if(!mort && clicable)
		{
			if((Input.anyKeyDown || Input.anyKey))
			{
				if(Input.GetKey(KeyCode.LeftArrow) && !direccioBloquejada)
				{
					// Running is refused only when the hero is mid-jump and touching no platform.
					if(saltant==false ||alaire==false)
					{
						// Already beyond the edge, so no step is taken.
						if(person.transform.position.x<-limitsLaterals){}
						else
						{	
							isLeft=true;
							person.transform.rigidbody.constraints = originalConstraints;
							Vector3 posicio= person.transform.position;
							// A fixed step of 0.1 per frame, so running speed follows frame rate.
							posicio.x-= 0.1f;
							person.transform.position= posicio;
							// Yaw -90 faces the run direction; restablirOpsPerso uses the same
							// value for isLeft.
							int valores=-90;
							Quaternion q =person.transform.localRotation;
							Vector3 euler = q.eulerAngles;
							euler.y = valores;
							q.eulerAngles = euler;
							person.transform.localRotation = q;
							person.animation.Play("correr");
							// A jump started while running goes sideways.
							saltRecte=false;
						}
						
					}
				
						

				}
			
				if(Input.GetKey(KeyCode.RightArrow) && !direccioBloquejada)
				{
					
					if(saltant==false ||alaire==false)
					{
					
						if(person.transform.position.x>limitsLaterals){}
						else
						{
							isLeft=false;
							saltRecte=false;
							person.transform.rigidbody.constraints = originalConstraints;
							Vector3 posicio= person.transform.position;
							posicio.x+= 0.1f;
							person.transform.position= posicio;
							
							int valores=90;
							Quaternion q =person.transform.localRotation;
							Vector3 euler = q.eulerAngles;
							euler.y = valores;
							q.eulerAngles = euler;
							person.transform.localRotation = q;
							person.animation.Play("correr");
						}
					}		
				}
			
			
				if(Input.GetKey(KeyCode.UpArrow) && dinsEscala)
				{
					// accioEscala runs every frame a vertical key is held, so the ladder pose and
					// lock are applied again each frame.
					accioEscala();
					Vector3 posicio= person.transform.position;
					posicio.y+= 0.05f;
					person.transform.position= posicio;
				}
				if(Input.GetKey(KeyCode.DownArrow) && dinsEscala)
				{
					accioEscala();
					Vector3 posicio= person.transform.position;
					posicio.y-= 0.05f;
					person.transform.position= posicio;
				}
			
				// GetKeyDown fires once per press; no jump starts while climbing.
				if(Input.GetKeyDown(KeyCode.Space)&& saltant==false)
				{
					if(pujantEscala==false)
					{
						StartCoroutine(saltar());
					}
				
				}
				
			}	
		
		
		else if(dinsEscala==false && saltant==false )
		{
		// With no key held, the hero idles and saltRecte is set, so a Space press from standing
		// jumps straight up.
		person.animation.CrossFade("repos");
		saltRecte=true;
		}	
		}
	}
 
	
	
	public virtual void comprovarEscalaPujada()
	{
		// A climb counts only if the height rose by at least 3. For example, entering at 1.0 and
		// leaving at 4.5 gives 3.5, which is counted; leaving downward gives a negative value,
		// which is not.
		double diferencia=FiDinsEscala-iniciDinsEscala;
		if(diferencia>=3)
		{
			((gameControl)gameController.GetComponent(typeof(gameControl))).sumarEscalesPujades();
		}
	}
	 
	
	/// <summary>
	/// Runs when the hero walks off the ladder. It restores the constraints, turns the hero to the
	/// last run direction and releases the direction lock.
	/// </summary>
	public virtual void restablirOpsPerso()
	{
		Debug.Log("restablirOpsPerso");
		person.transform.rigidbody.constraints = originalConstraints;
		
		
		if(isLeft==true)
		{
		int valores=-90;
		Quaternion q =person.transform.localRotation;
		Vector3 euler = q.eulerAngles;
		euler.y = valores;
		q.eulerAngles = euler;
		person.transform.localRotation = q;
		}
		else
		{
		int valores=90;
		Quaternion q =person.transform.localRotation;
		Vector3 euler = q.eulerAngles;
		euler.y = valores;
		q.eulerAngles = euler;
		person.transform.localRotation = q;
		}
		person.animation.Play("repos");
		direccioBloquejada=false;
	}
	
	
	 
	/// <summary>
	/// Locks direction, switches to ladder constraints and faces yaw 0 with the ladder animation.
	/// </summary>
	public virtual void accioEscala()
	{
		direccioBloquejada=true;
		pujantEscala=true;
		person.transform.rigidbody.constraints = pujarConstraints;
		int valores=0;
		Quaternion q =person.transform.localRotation;
		Vector3 euler = q.eulerAngles;
		euler.y = valores;
		q.eulerAngles = euler;
		person.transform.localRotation = q;
		person.animation.Play("escala");
	}
	

	 
	/// <summary>
	/// A solid platform contact ends a jump. A prop kills the hero unless inmune is set; in that
	/// case the prop is knocked away for 5 points.
	/// </summary>
	public virtual void OnCollisionEnter(Collision col) 
	{
		if(!mort)
		{
			string nom=col.transform.name; 
			if(col.gameObject.tag=="plataformes")
			{
				alaire=false;
				plataformaActual=col.gameObject;
				resetSaltar();
			}
			if(nom=="prop")
			{
				if(inmune==false)
				{
					StartCoroutine(teHanMatado());
				}
				else
				{
					((gameControl)gameController.GetComponent(typeof(gameControl))).sumarPunts(5);
					col.gameObject.rigidbody.constraints = tirarbolesConstrains;
					// Velocities are zeroed first, so the -2000 z push gives the same result
					// whatever the prop's earlier motion.
					col.gameObject.rigidbody.angularVelocity = new Vector3(0,0,0);
					col.gameObject.rigidbody.velocity = new Vector3(0,0,0);
					col.gameObject.rigidbody.AddForce(new Vector3(0,0,-2000));
					((AudioSource)desapear_snd.GetComponent(typeof(AudioSource))).Play();
				}
			}
				
		}
		
	}
	
	
	
	 
	/// <summary>
	/// Leaving a solid platform marks the hero as airborne, which blocks running while a jump is
	/// active.
	/// </summary>
	public virtual void OnCollisionExit(Collision col) 
	{
		if(!mort)
		{	
			if(col.gameObject.tag=="plataformes")
			{
				alaire=true;
			
			}	
		}
	}
	
	
	/// <summary>
	/// Names other than the two bonus names do nothing.
	/// </summary>
	public virtual void agafaBonus(string nom)
	{
		switch (nom)
		{
		case "bonus50":
			
			GA.API.Design.NewEvent("Bonus50:");
			((AudioSource)bonus_snd.GetComponent(typeof(AudioSource))).Play();
			((gameControl)gameController.GetComponent(typeof(gameControl))).sumarPunts(50);
			break;
		case "bonusEnergy":
			((AudioSource)inmune_snd.GetComponent(typeof(AudioSource))).Play();
			((gameControl)gameController.GetComponent(typeof(gameControl))).sumarPunts(20);
			((gameControl)gameController.GetComponent(typeof(gameControl))).sumaBonusInmunitat();
			// A new bonus restarts the period, so the earlier one can not end it.
			if(inmunitat!=null)
			{
				StopCoroutine(inmunitat);
			}
			inmunitat=inmunidad();
			StartCoroutine(inmunitat);
			break;
		}
	}
	
	 
	/// <summary>
	/// Invincibility lasts 15 s, then the halo blinks off and on at 0.2 s steps; inmune stays true
	/// through the blinking, about 15.8 s in all. A second energy bonus stops this one and starts
	/// the period again. After a win the hero stays immune.
	/// </summary>
	public virtual IEnumerator inmunidad()
	{
		inmune=true;
		halo_obj.transform.active=true;
		Debug.Log("inmunidad");
		yield return new WaitForSeconds(15);
		halo_obj.transform.active=false;
		yield return new WaitForSeconds(0.2F);
		halo_obj.transform.active=true;
		yield return new WaitForSeconds(0.2F);
		halo_obj.transform.active=false;
		yield return new WaitForSeconds(0.2F);
		halo_obj.transform.active=true;
		yield return new WaitForSeconds(0.2F);
		halo_obj.transform.active=false;
		Debug.Log("MORTAL");
		inmune=ganado;
	}
	 
	/// <summary>
	/// Dispatches on the touched object's name or tag. While the collider is a trigger during a
	/// jump, hits arrive here instead of OnCollisionEnter.
	/// </summary>
	public virtual void OnTriggerEnter(Collider col) 
	{
		string nomObj = col.transform.name;
		if(!mort)
		{
			if(nomObj=="zonaWin" && ganado==false)
			{
				hasGanado();
			}
		
			if(nomObj=="bonus50" || nomObj=="bonusEnergy")
			{
				// nomObj was read earlier, so destroying the object first does not change the name
				// passed on.
				Destroy(col.gameObject);
				agafaBonus(nomObj);
			
			}
			// Trigger path for props, needed because a jumping hero's collider does not collide.
			if(inmune==false && nomObj=="prop")
			{
			
				StartCoroutine(teHanMatado());
			}
		//TEMA ESCALA
		
			if(nomObj=="escala" && saltant==false)
			{
				// A ladder is entered only on foot, and the entry height is recorded.
				dinsEscala=true;
				iniciDinsEscala=person.transform.position.y;
				
			}
		
			if(col.gameObject.tag=="plataformes")
			{
				if(dinsEscala==true && saltant==true)
				{
					Debug.Log(" SALTO DINS ESCALA");
				}
				else if(dinsEscala==false && saltant==true)
				{
					
					// Landing test for a jump. For example, take-off at 2.0 and entering a
					// platform at 1.8 gives -0.2, which is a landing and ends the jump. Entering
					// above take-off height while the platform differs from plataformaActual means
					// the hero is passing upward, so the jump continues.
					posSaltarFin=person.transform.position.y;
					double controlSalt=posSaltarFin-posSaltarInit;
					if(controlSalt<0 || nomObj==plataformaActual.transform.name)
					{
						Debug.Log("HA CAIGUT A PLATAFORMA diferencia "+controlSalt);
						resetSaltar();
					}
					else
					{
						Debug.Log(" HA PUJAT");
					}
				}
				else if(dinsEscala==false && saltant==false)
				{
					Debug.Log(" NI ESCALA NI SALT");
					// Not jumping, so the collider is made solid and the flags are reset.
					resetSaltar();
				}
				else if(dinsEscala==true && saltant==false)
				{
					//HA USAT ESCALA I PUGEM A PLATFORM
					Debug.Log(" SURT A PLATFORM");
					// Stepping off the ladder onto a platform restores the collider and input.
					foraEscalaReset();
				}
			}
		}	 
	}
	
	
	
 
	/// <summary>
	/// Returns IEnumerator so Unity runs it as a coroutine, letting it wait before changing the
	/// collider.
	/// </summary>
	public virtual IEnumerator OnTriggerExit(Collider col) 
	{
		if(!mort)
		{
			string nomObj = col.transform.name;
			// Leaving the ladder on foot records the exit height, may count a climb and restores
			// the normal pose.
			if(nomObj=="escala" && saltant==false )
			{
				dinsEscala=false;
				pujantEscala=false;
				FiDinsEscala=person.transform.position.y;
				comprovarEscalaPujada();
				Debug.Log("FORA ESCALA FALSE");
				restablirOpsPerso();
			}
			else if(nomObj=="escala" && saltant==true)
			{
				// Leaving the ladder mid-jump only clears the flag, with no climb check.
				dinsEscala=false;
			}
		
			// Leaving a platform trigger during a jump makes the collider solid again 0.1 s later,
			// so the hero can land on the next platform it falls onto.
			if(col.gameObject.tag=="plataformes" && saltant==true)
			{
				Debug.Log("CAIENT PLATAFORMA");
				alaire=true;
				yield return new WaitForSeconds(0.1F);
				// A death in the meantime keeps the collider a trigger, so the hero falls through.
				if(!mort)
				{
					person.collider.isTrigger=false;
				}
				//ACABA SALT S'ACTIVA COLISIO AMB PLATAFORMA
			}
		}
	}
	
	
	public virtual IEnumerator teHanMatado()
	{

		Debug.Log("teHanMatado");
		// Setting mort first stops input and the collision handlers from acting again.
		mort=true;
		person.rigidbody.angularVelocity=Vector3.zero;
		person.rigidbody.velocity=Vector3.zero;
		person.rigidbody.AddForce(0,600,0);
		person.transform.rigidbody.constraints = originalConstraints;
		int valores=180;
		Quaternion q =person.transform.localRotation;
		Vector3 euler = q.eulerAngles;
		euler.y = valores;
		q.eulerAngles = euler;
		person.transform.localRotation = q;
		// A trigger collider lets the body fall through platforms after the 600 upward push.
		person.collider.isTrigger=true;
		person.animation.Play("caiguda");
		((camFollow)cam.GetComponent(typeof(camFollow))).enabled = false;
		((gameControl)gameController.GetComponent(typeof(gameControl))).restarVida();
		((AudioSource)fallar_snd.GetComponent(typeof(AudioSource))).Play();
		((AudioSource)caida_snd.GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(0.5F);
		malote.animation.CrossFade("riure");
		((AudioSource)risa_snd.GetComponent(typeof(AudioSource))).Play();
		yield return new WaitForSeconds(0.5F);
		((gameControl)gameController.GetComponent(typeof(gameControl))).StartCoroutine(((gameControl)gameController.GetComponent(typeof(gameControl))).persoMuerto());
	}
	
	
	 
	/// <summary>
	/// The ganado check in OnTriggerEnter keeps this from running twice. It makes the hero immune,
	/// turns off input, faces yaw 180, stops the malote throwing and starts pantallaPasada.
	/// </summary>
	public virtual void hasGanado()
	{
		Debug.Log("WIIIIN");
		inmune=true;
		clicable=false;
		ganado=true;
		person.animation.Play("celebration");
		int valores=180;
		Quaternion q =person.transform.localRotation;
		Vector3 euler = q.eulerAngles;
		euler.y = valores;
		q.eulerAngles = euler;
		person.transform.localRotation = q;
		((malote_controller)malote.GetComponent(typeof(malote_controller))).pararDeTirar();
		((gameControl)gameController.GetComponent(typeof(gameControl))).StartCoroutine(((gameControl)gameController.GetComponent(typeof(gameControl))).pantallaPasada());
		

	}
	
	
	//SUBROUTINES
	
	 
	public virtual IEnumerator saltar()//SUBRUTINA SALTO
	{
		// The sideways force is 0 for a standing jump, otherwise ±alcanceSalto by isLeft. For
		// example, after running left the force is (-150, 550, 0).
		double saltCostat;
		double potSalt;
		direccioBloquejada=true;
		person.transform.rigidbody.constraints = saltarConstraints;
		((AudioSource)saltar_snd.GetComponent(typeof(AudioSource))).Play();
		
		if(saltRecte)
		{
			
			saltCostat=0;
			potSalt=potenciaSalt;
		}
		else
		{
			potSalt=potenciaSalt;
		
			if(isLeft==true)
			{
				saltCostat=-alcanceSalto;
			}
			else
			{
				saltCostat=alcanceSalto;
			}
				
		}
		
		
		Debug.Log("SALTA");
		
		
		person.rigidbody.AddForce( (float)saltCostat, (float)potenciaSalt ,0);
		posSaltarInit = person.transform.position.y;
		saltant=true;
		person.animation.CrossFade("salta");
		yield return new WaitForSeconds(0.1F);
		// After 0.1 s the collider becomes a trigger, so platforms above are passed through and
		// landings are found in OnTriggerEnter.
		person.collider.isTrigger=true;
		
	}
	
	 
	/// <summary>
	/// Only place saltant is cleared; it also unlocks direction and makes the collider solid.
	/// </summary>
	public virtual void resetSaltar()//RESETEA SI LIA EL SALT
	{
		saltant=false;
		direccioBloquejada=false;
		person.transform.rigidbody.constraints = originalConstraints;
		person.collider.isTrigger=false;
		
	}
	
	
	public virtual void foraEscalaReset()
	{
		person.collider.isTrigger=false;
		direccioBloquejada=false;
		person.animation.CrossFade("repos");
		
	}

	
	
	/// <summary>
	/// Looks up the sound objects by scene name; a missing name leaves its field null, and the
	/// later GetComponent call on it throws.
	/// </summary>
	public virtual void instanciarSons()
	{
		bonus_snd=GameObject.Find("bonus_snd");
		fallar_snd=GameObject.Find("fallar_snd");
		caida_snd=GameObject.Find("caida_snd");
		inmune_snd=GameObject.Find("inmune_snd");
		risa_snd=GameObject.Find("risa_snd");
		winner_snd=GameObject.Find("winner_snd");
		saltar_snd=GameObject.Find("saltar_snd");
		desapear_snd=GameObject.Find("desapear_snd");
	}
	
	public virtual void Main(){}

}
