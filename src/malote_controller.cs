/*
 * Drives a character that throws physics objects in repeating cycles and later runs off with a
 * pot. Start gathers scene objects and sets throw settings. empiezaJuego faces the character, then
 * starts a coroutine chain: tirarObject throws one object, waits freqtir and calls itself again
 * through TornarATirarObject. Once ObjXcicle throws are done, nouCicleTirarObjects resets the
 * count, waits tempsCicles and restarts the chain. pararDeTirar ends the chain, and huyeJou plays
 * a per-screen exit sequence.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class malote_controller : MonoBehaviour
{

		/// <summary>
		/// The object whose animation and position drive every throw; Start sets it to this object.
		/// </summary>
		public GameObject malote;
		public GameObject pilota1; 
		public GameObject pilota2; 
		public GameObject pilota3; 
		public GameObject pilota4; 
		public GameObject pilota5; 
		public GameObject pilota6; 
		public GameObject mainObj;

		/// <summary>
		/// Counts every object thrown over the whole game; comptaObsCicle counts only the current
		/// cycle.
		/// </summary>
		public double numObjs ;
		public double freqtir ;
		public double forsa ;
		public double alturaTir ;
		public bool prouTirs;
		public float numDobjectes ;
		public float rangMinObjectes ;

		public double comptaObsCicle ;
		public double ObjXcicle;
		public double tempsCicles ;
		/// <summary>
		/// Picks the throw side: true throws toward negative x with the -90 degree facing, false
		/// toward positive x with 90.
		/// </summary>
		public bool isLeft;

		public GameObject hop_snd;
		public GameObject potCyvarex;
		public GameObject potTaulaCyvarex;

		/// <summary>
		/// Screen number from MainControl; 1, 2 and 3 each pick different facing and exit
		/// behaviour.
		/// </summary>
		public double pantallaActual;

		public GameObject person;
		public GameObject gameContObj;
	
	public malote_controller()
	{
				prouTirs = false;
				comptaObsCicle = 0 ;
	}
	
	/// <summary>
	/// Overrides any inspector values for the throw settings, so changes to them must be made here.
	/// </summary>
	public virtual void  Start()
	{
				malote = this.gameObject;
				numDobjectes = 6;
				rangMinObjectes = 1;
				freqtir = 2;
				alturaTir = 0.5f;
				forsa = 800;
				ObjXcicle = 3;
				tempsCicles = 6;
				
				mainObj = GameObject.Find ("Main");
				gameContObj = GameObject.Find ("gameController");
			
				potCyvarex = GameObject.Find ("malote_cyvarex");
				potCyvarex.transform.active = false;
		
				hop_snd = GameObject.Find ("hop_snd");
				((AudioSource)hop_snd.GetComponent(typeof(AudioSource))).volume = 0.3f ;
	
				person = GameObject.Find ("protagonista"); //para saber la altura del malote para ajustar el sonido
		
				potTaulaCyvarex = GameObject.Find ("cyvarex_bonus");
				// Read once here, so empiezaJuego must run after Start for the screen check to see
				// the real value.
				pantallaActual = ((MainControl)mainObj.GetComponent (typeof(MainControl))).getPantallaActual ();
		 
	}
	

	
	public virtual void empiezaJuego()
	{
	// On screen 3 the facing is left as it is, and the cycle change flips it instead.
	if (pantallaActual != 3)
	{
	if (isLeft == true)
	{
		int angle = -90;
		Quaternion rotation = this.gameObject.transform.localRotation;
		Vector3 euler = rotation.eulerAngles;
		euler.y = angle;
		rotation.eulerAngles = euler;
		this.gameObject.transform.localRotation = rotation;
		}
	else
	{
		int angle = 90;
		Quaternion rotation = this.gameObject.transform.localRotation;
		Vector3 euler = rotation.eulerAngles;
		euler.y = angle;
		rotation.eulerAngles = euler;
		this.gameObject.transform.localRotation = rotation;
		}
	}
	
	StartCoroutine( tirarObject());
	}
	
	public virtual IEnumerator tirarObject()
	{
		// With ObjXcicle 3 and freqtir 2, three throws go 2 s apart, then a 6 s pause follows
		// before the count restarts.
		if (ObjXcicle == comptaObsCicle)
		{
		StartCoroutine( nouCicleTirarObjects());
		}
		else
		{
		// Once pararDeTirar has run, no throw happens and no next call is scheduled, so the chain
		// ends here.
		if (prouTirs == false)
			{
		malote.animation.CrossFade("tirarBola");
				// The wait lines the hop sound and the throw up with the throwing animation.
				yield return new WaitForSeconds(0.55f);		//faig el soroll abans de tirar la bola 
		soHop();

		agafarObjectRand();
		comptaObsCicle ++;
		yield return new WaitForSeconds((float)freqtir);
		TornarATirarObject();
			}
		}
		}
		
	public virtual void soHop()
	{


		float diferencia =  malote.transform.position.y - person.transform.position.y;
		

		
		// Fades linearly with vertical distance to the protagonist: a 10 unit gap gives (1 -
		// 10/50) * 0.3 = 0.24, and a 40 unit gap gives 0.06.
		float volum = ( 1 - Mathf.Abs(diferencia) / 50) *0.3f ;


		Debug.Log("VOLUM HOP " + volum + " diferencia " + diferencia);
		if (((gameControl)gameContObj.GetComponent(typeof(gameControl))).juegoEmpezado == true)
		{		

			// Values under 0.1, and the negative ones from gaps over 50, mute the sound.
			if (volum < 0.1f) volum = 0;
			((AudioSource)hop_snd.GetComponent(typeof(AudioSource))).volume = volum ;
		}
		else {
			((AudioSource)hop_snd.GetComponent(typeof(AudioSource))).volume += -0.05f ;
			// Before the game starts, each hop lowers the volume by 0.05 from its last value.
			Debug.Log("VOLUM HOP PREPARTIDA " + ((AudioSource)hop_snd.GetComponent(typeof(AudioSource))).volume );
		
		}
		
		
		((AudioSource)hop_snd.GetComponent(typeof(AudioSource))).Play();
	}

public virtual void TornarATirarObject()
{
StartCoroutine( tirarObject());
}	

public virtual IEnumerator nouCicleTirarObjects()
{
		comptaObsCicle = 0 ;
		// On screen 3 the character turns to the other side each cycle, so throws alternate
		// direction.
		if (pantallaActual == 3) //si es 3, es a dir si estem a is atleta -->  gira de dreta cap a esquerra
		{
		
		if (isLeft == true) //girar a la dreta
			{  isLeft = false;
				int angle = 90;
				Quaternion rotation = this.gameObject.transform.localRotation;
				Vector3 euler = rotation.eulerAngles;
				euler.y = angle;
				rotation.eulerAngles = euler;
				this.gameObject.transform.localRotation = rotation;
			}
		else //girar a la esquerra
			{ isLeft = true;
				int angle = -90;
				Quaternion rotation = this.gameObject.transform.localRotation;
				Vector3 euler = rotation.eulerAngles;
				euler.y = angle;
				rotation.eulerAngles = euler;
				this.gameObject.transform.localRotation = rotation;
			}
		}

		yield return new WaitForSeconds((float)tempsCicles);	
		TornarATirarObject();
}
	
/// <summary>
/// Only sets the flag; a throw already waiting on its delay still completes first.
/// </summary>
public virtual void  pararDeTirar()
{
		prouTirs = true;
}



public virtual void agafarObjectRand()
{
		// A random float from 1 to 6 is rounded to an index, so 1 only comes from values below 1.5
		// and 6 from values above 5.5, which makes those two ends less likely than 2 to 5.
		double numAtzar = Mathf.Round(Random.Range(rangMinObjectes, numDobjectes)) ;
		GameObject pilotaClone = null;
		GameObject prop = GameObject.Find ("objectesTirats");
		switch ((int)numAtzar)
		{
		case 1:
		
		pilotaClone = (GameObject)Instantiate(pilota1);

		break;
		
		
		case 2:
		pilotaClone = (GameObject)Instantiate(pilota2);
		break;
		
		case 3:
		pilotaClone = (GameObject)Instantiate(pilota3);
		break;
		
		case 4:
		pilotaClone = (GameObject)Instantiate(pilota4);
		break;
		
		case 5:
		pilotaClone = (GameObject)Instantiate(pilota5);
		break;
		
		case 6:
		pilotaClone = (GameObject)Instantiate(pilota6);
		break;
		}
		
		pilotaClone.transform.name = "prop";
		pilotaClone.transform.parent = prop.transform; //perque sapiguen recollir els objectes despres

		double force;
		double offsetX;
		// The spawn offset and the horizontal force both follow isLeft, so the object leaves from
		// the side the character faces.
		if (isLeft == true) 
		{
		force = - forsa ;
		offsetX = -0.5f;
		}
		else
		{
		offsetX = 0.5f;
		force = forsa ;
		}
		pilotaClone.transform.position = malote.transform.position + new Vector3((float)offsetX,(float)alturaTir,0);		
		// Adds a fixed upward push of 200 alongside the horizontal throw force.
		pilotaClone.rigidbody.AddForce((float)force,200,0);		
		numObjs ++;


}

public virtual void mostraPot()
{
	potCyvarex.transform.active = true;
}

/// <summary>
/// Each screen has its own fixed x targets and facings, and the waits match the iTween times so
/// each animation starts once the earlier move is done.
/// </summary>
public virtual IEnumerator huyeJou()
{
		if (pantallaActual == 1)
		{
			malote.animation.CrossFade("runSense");
			iTween.MoveTo(malote, new Hashtable{ {"x",-2.7f}, {"time",0.5f}, {"easetype", iTween.EaseType.easeInOutExpo}} );
			iTween.RotateTo(malote,iTween.Hash("rotation",new Vector3(0,90,0),"easetype", iTween.EaseType.easeInOutExpo, "time", 0.25f,"delay", 0.25f)); 
			yield return new WaitForSeconds(0.5f);			
			malote.animation.CrossFade("agafarPot");
			yield return new WaitForSeconds(0.5f);		
			// Swaps the visible pot: the one the character carries appears and the one on the
			// table is hidden.
			potCyvarex.transform.active = true;
			potTaulaCyvarex.transform.active = false;
			yield return new WaitForSeconds(1.5f);		
			malote.animation.CrossFade("correr");
			iTween.RotateTo(malote,iTween.Hash("rotation",new Vector3(0,-90,0),"easetype", iTween.EaseType.easeInOutExpo, "time", 0.25f)); 
			iTween.MoveTo(malote, new Hashtable{ {"x",-100}, {"time",4}, {"easetype", iTween.EaseType.easeInOutExpo},{"delay", 0.25f}} );
		}
		else if(pantallaActual == 2)
		{
			malote.animation.CrossFade("runSense");
			iTween.MoveTo(malote, new Hashtable{ {"x",10.6f}, {"time",0.5f}, {"easetype", iTween.EaseType.easeInOutExpo}} );		
			iTween.RotateTo(malote,iTween.Hash("rotation",new Vector3(0,-90,0),"easetype", iTween.EaseType.easeInOutExpo, "time", 0.25f,"delay", 0.25f)); 
			yield return new WaitForSeconds(0.5f);				
			malote.animation.CrossFade("agafarPot");
			yield return new WaitForSeconds(0.5f);		
			potCyvarex.transform.active = true;
			potTaulaCyvarex.transform.active = false;	
			yield return new WaitForSeconds(1.5f);				
			malote.animation.CrossFade("correr"); 
			iTween.RotateTo(malote,iTween.Hash("rotation",new Vector3(0,90,0),"easetype", iTween.EaseType.easeInOutExpo, "time", 0.25f)); 
			iTween.MoveTo(malote, new Hashtable{ {"x",100}, {"time",4}, {"easetype", iTween.EaseType.easeInOutExpo},{"delay", 0.25f}} );
		}
		else if(pantallaActual == 3)
		{
			// On screen 3 there is no pot pickup; the character turns and runs toward x 100 after
			// a 0.5 s delay.
			iTween.RotateTo(malote,iTween.Hash("rotation",new Vector3(0,90,0),"easetype", iTween.EaseType.easeInOutExpo, "time", 0.5f));

			iTween.MoveTo(malote, new Hashtable{ {"x",100}, {"time",4}, {"easetype", iTween.EaseType.easeInOutExpo},{"delay", 0.5f}} ) ;
		
			yield return new WaitForSeconds(0.5f);	

			malote.animation.CrossFade("runSense");
	
		}


}

public virtual void  Main()
{
}
}
