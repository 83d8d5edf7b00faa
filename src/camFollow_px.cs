using UnityEngine;
using System.Collections;

[System.Serializable]
public class camFollow_px : MonoBehaviour {
	public Camera cam;
	public GameObject perso;
	public double heightCamPx;
	public double persoPosIniciPx;
	public bool pujantCam;
	public double margeEnquadre;
	public double puntEnquandre;
	public double factorEnquadre;
	public double persoPosinitMetres;
	public double posInitCam;
	public double diferenciaCamPerso;

	//funcions privades
	// INICI EL SCRIPT AMB ELS OBJECTES POSSIBLES PER DEFECTE

	public virtual void Start() {
		//omplim al variable de la camera local o de l'script
		cam = this.camera;
		posInitCam = cam.transform.position.y;
		
		//marge d'enxamprada de la pantalla
		margeEnquadre = 50.0f;
		
		//guardem uun variable amb l'alçada de la pantalla en pixels
		heightCamPx = cam.pixelHeight;
		
		//omplim a variable amb l'objecte del personatge en escena
		perso = GameObject.Find("protagonista");
		
		//guardem en un vector la posició del punt de l'escena
		// Screen coordinates are in pixels, measured from the bottom of the screen.
		Vector3 posScreen = cam.WorldToScreenPoint(perso.transform.position);
		
		//guardem la posició inicial en metres i en pixels a variable
		 persoPosinitMetres = perso.transform.position.y;
		persoPosIniciPx = posScreen.y;
		// This world-space gap is reapplied on every reposition, so the character returns to its
		// starting height in the frame.
		diferenciaCamPerso = posInitCam - persoPosinitMetres;
		
		//definim els punts de referencia de l'enquadre
		margeEnquadre = 60; 	//px
		factorEnquadre = 0.5f; //en percentatge
		// For example, a 600 px tall screen gives 300, so the camera moves once the character
		// reaches the middle.
		puntEnquandre = heightCamPx * factorEnquadre;
	
		Debug.Log( " diferenciaCamPerso " + diferenciaCamPerso );
	}
	
	//funcions publiques
	
		// FUNCIO QUE REPOSICIONA LA CAMERA A LA POSICIO DES PERSONATGE 
		public virtual void LateUpdate() {
		//si no s'esta ajustant a la camera chekegem
		
			if(!pujantCam){
				// Checks are skipped during a jump and while a tween is running, so jumps never
				// move the camera.
				if(		!	((perso_controller) perso.GetComponent(typeof(perso_controller))).saltant	){
				double posPersoPx = cam.WorldToScreenPoint(perso.transform.position).y;
				
				//si l'alçada del personatge esta per sobre dels punts de mira que hem dit abans, movem la camera
				if(	posPersoPx >=	puntEnquandre	){
					resituarCam();
				}
				
				// Within 60 px of the bottom edge the camera also moves.
				if ( 	posPersoPx <=	margeEnquadre	){
					resituarCam();
				}
				}
				
			}
		
		}
		
		// FUNCIO QUE RESITUA LA CAMERA A UNA POSICIO PLAUSIBLE PER ENQUADRAR ELS MOVIMENTS DEL PERSONAIGE
		public virtual void resituarCam() {
			
			// Set before the tween so LateUpdate starts no new move until resetPujant clears it.
			pujantCam = true;
			// Stops any running tween so two MoveTo calls never act on the camera at once.
			iTween.Stop(cam.gameObject);
			
			double posYPerso = perso.transform.position.y + diferenciaCamPerso;
			
			// One-second move on y only; oncompletetarget sends resetPujant to this object.
			iTween.MoveTo(cam.gameObject, new Hashtable(){{"y", posYPerso}, {"time", 1}, {"oncomplete", "resetPujant"}, {"oncompletetarget", gameObject}});
			
		}
		
		public virtual void resetPujant() {
			persoPosinitMetres = cam.transform.position.y;
			pujantCam = false;
		}
		
		public virtual void Main() {
		}
}
