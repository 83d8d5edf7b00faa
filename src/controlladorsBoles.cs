using UnityEngine;

[System.Serializable]
public class controlladorsBoles : MonoBehaviour {
	
	public double forsaCanviDireccio;
	public double posZBola;
	public double afegitX;
	public GameObject pilota;
	//======
	// funcions publiques
	//======
		// FUNCIO QUE INICIALITZA EL COMPONENT AMB LES VARIABLES NECESARIES
		public virtual void Start() {
			forsaCanviDireccio = 2000.0f;
			afegitX = 30.0f;
			pilota = this.gameObject;

			posZBola = -2.1f;
		}
		public virtual void OnTriggerEnter(Collider col) {
			//detectem got les dues bole
			string colisionant = col.transform.name;
			
			//	mirem si detectem la colisió amb la escala i, si toca, fem baixar la bola per l'escala
			if ((colisionant == "foratEscala")) {
			// animar bolas a escala amb un random
				baixarEscales();
	       	}
			
			//	mirem si detectem la colisió per mort i destruim la bola
			if ((colisionant == "controlladorDestroy")) {
				destruirBola();
			}
		}

		// FUNCIO QUE DETECTA LES COLISIONS DE LES BOLES AMB LES PLATAFORMES
		public virtual void OnCollisionEnter(Collision col) {
			string colisionant = col.transform.name;
			Debug.Log(("BOLA COL PLATA " + colisionant));
 			
			// assignem a variable el valor gameobject per si hem de jugar compte amb aquest i l'ampes
       		if ((colisionant == "plataforma_00")) {moureBolaToDestroy (this.gameObject);}
		}
		
		public virtual void moureBolaToDestroy(GameObject obj) {}
		 
		// FUNCIO QUE DETECTA QUAN L'OBJECTE SURTT APLICANT-LI REBOT
		public virtual void OnTriggerExit(Collider col) {
			// Once the ball leaves a collider tagged "plataformes", it becomes solid again and
			// lands on the next platform.
			if (col.collider.tag == "plataformes") {
				pilota.collider.isTrigger = false;
			}
		}
		
		//FUNCIO QUE ANIMA LES BOLES A ENTRAR A ESCENA
		public virtual void baixarEscales() {
			
			// The integer Range excludes 5, so values run 0 to 4 and 1 comes up one time in five.
			double obtRandom = UnityEngine.Random.Range(0, 5);
			
			if ((obtRandom == 1)) {
				
				// As a trigger the ball falls through the platform until OnTriggerExit restores
				// it.
				pilota.collider.isTrigger = true;
				
				// CONTROLEM QUE EN ENTRAR CAIGUI I NO SURTI IMPUSADA CAP ALTRA BANDAT
				Vector3 velocitat = pilota.rigidbody.velocity;
				// X speed is zeroed so the ball drops straight down the ladder instead of flying
				// sideways.
				velocitat.x = 0;
				
				pilota.rigidbody.velocity = velocitat;
			}
		}
		// FUNCIO QUE DESTRUEIX UN OBJECTE
		public virtual void destruirBola() {
			// Destroys the whole ball object, not just this script.
			Destroy(this.gameObject);
		}
		
		
		public virtual void pararBola() {iTween.Stop(this.gameObject);}
		
		public virtual void Main() {
		}
}
