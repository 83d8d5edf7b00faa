using UnityEngine;

[System.Serializable]
public class camFollow : MonoBehaviour {
	public GameObject cam;
	public GameObject objToFollow;
	public double damping;
	public double alt;
	public double dist;
	public double limitsDreta;
	public double limitsEsq;
	public GameObject camFons;
	public GameObject camBoles;

	//funcions privades
		
		// INICI EL SCRIPT AMB ELS OBJECTES POSSIBLES PER DEFECTE
		public virtual void Start() {
			cam = GameObject.Find("cam");
			camFons = GameObject.Find("camFons");
			camBoles = GameObject.Find("camBoles");
			// With a damping of 0 the Slerp factor is 0, so interpPos equals newPosition.
			damping = 0;
			limitsEsq = -6.75f;
			limitsDreta = 6.75f;
			objToFollow = GameObject.Find("protagonista");
		}

		// FUNCIO QUE REPOSICIONA LA CAMERA A LA POSICIO DES PERSONATGE 
		public virtual void LateUpdate() {
			// Only x and y of the result are used; each camera keeps its own z.
			Vector3 newPosition = objToFollow.transform.position + new Vector3(0, (float)alt, -(float)dist);
			Vector3 interpPos = Vector3.Slerp(newPosition, objToFollow.transform.position, (float)(Time.deltaTime * damping));
			// At or past ±6.75 horizontally, x is frozen and the cameras only follow the character
			// vertically.
			if ((interpPos.x <= limitsEsq || interpPos.x >= limitsDreta)) {
				//ARRIBAT ALS LIMITS DE LA PANTALLA, FIXEM LA CAMERA AQUI
				cam.transform.position = new Vector3(cam.transform.position.x, (float)interpPos.y, cam.transform.position.z);
				camFons.transform.position = new Vector3(camFons.transform.position.x, (float)interpPos.y, camFons.transform.position.z);
				camBoles.transform.position = new Vector3(camBoles.transform.position.x, (float)interpPos.y, camBoles.transform.position.z);
			}else {
				//CONTROLEM QUE LA CAMERA SEGUEIXI EL PERSONATGE PERO SENSE SORITR DELS LIMITS
				cam.transform.position = new Vector3((float)interpPos.x, (float)interpPos.y, cam.transform.position.z);
				camFons.transform.position = new Vector3((float)interpPos.x, (float)interpPos.y, camFons.transform.position.z);
				camBoles.transform.position = new Vector3((float)interpPos.x, (float)interpPos.y, camBoles.transform.position.z);
			}
		}
		
	//funcions publiques
		
		// FEM UN RESET DEL COMPONENT, QUE ELIMINI TOTS ELS FOLLOW DE LA CAMERA
		public virtual void removeMe() {
			// Removes only this component; the cameras stay where they are.
			Destroy(gameObject.GetComponent(typeof(camFollow)));
		}
		
		public virtual void Main() {
		}
}
