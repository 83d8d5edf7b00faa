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
			gameController = GameObject.Find("gameController");
			person = GameObject.Find("protagonista");
			
			col = this.gameObject;
		}		
		
		// FUNCIO QUE ITERA DURANT L'EXECUCIO PRICIPAL REDIRECCIONANT EL COLLIDERS DE BOLA PERPENDICULAR AL PERSONATGE
		public virtual void LateUpdate() {
			Vector3 tempA = col.transform.position;
			tempA.x = person.transform.position.x;
			col.transform.position = tempA;
			
			// Kept 1 unit below the character's y.
			Vector3 tempB = col.transform.position;
			tempB.y = person.transform.position.y - 1.0f;
			col.transform.position = tempB;

		}
		
		// ACTIVACIO DE SONS I ANIMACIONS SEGONS COL·LISIONA AMB UNA BOLA
		public virtual void OnTriggerEnter(Collider col) {
			string colisionant = col.transform.name;
			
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
