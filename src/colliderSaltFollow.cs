using UnityEngine;

[System.Serializable]
public class colliderSaltFollow : MonoBehaviour {
	public GameObject col;
	public GameObject parent;
	public GameObject gameController;
	public bool saltando;
	
	public bool Alescala;
	
	public GameObject person;

	//funcions privades
		// INICI EL SCRIPT AMB ELS OBJECTES POSSIBLES PER DEFECTE
		
		public virtual void Start() {
			gameController = GameObject.Find("gameController") as GameObject;
			person = GameObject.Find("protagonista") as GameObject;
			
			col = this.gameObject;
		}		
		
		// FUNCIO QUE ITERA DURANT L'EXECUCIO PRICIPAL REDIRECCIONANT EL COLLIDERS DE BOLA PERPENDICULAR AL PERSONATGE
		public virtual void LateUpdate() {
			double tempXpos = person.transform.position.x;
			
			Vector3 tempA = col.transform.position;
			tempA.x = (float)tempXpos;
			col.transform.position = tempA;
			
			// Kept 1 unit below the character's y.
			double tempYpos = person.transform.position.y - (double)1.0f;
			Vector3 tempB = col.transform.position;
			tempB.y = (float)tempYpos;
			col.transform.position = tempB;

		}
		
		// ACTIVACIO DE SONS I ANIMACIONS SEGONS COL·LISIONA AMB UNA BOLA
		public virtual void OnTriggerEnter(Collider col) {
			string colisionant = ((col.transform) as Transform).name;
			
			//mirem si s'esta saltant o esta en escala		
			saltando  = ((perso_controller) person.GetComponent(typeof(perso_controller))).saltant;		
			Alescala = ((perso_controller) person.GetComponent(typeof(perso_controller))).dinsEscala;
			
			//	si esta saltant sobre una bola, li afegim punt
			if (colisionant  == "prop" && saltando) {
				Debug.Log( "BOLA COL " + 	colisionant	);
				((gameControl) gameController.GetComponent(typeof(gameControl))).bolaSaltada();
			}
			
			
		}
		
		public virtual void Main() {
		}
}
