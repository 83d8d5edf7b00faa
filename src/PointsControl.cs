/*
 * Drives a heads-up display built from tk2d sprites: three glove icons for lives, four digit
 * sprites showing elapsed time as MM:SS, and three digit sprites for the score. Each display
 * method finds its sprites by scene object name on every call and switches them by sprite name, so
 * a digit d maps to the sprite "d" for the clock and "d_R" for the score. Time is measured from
 * decalatge, so setDecalatge should run at the start of a run before gestioTemps is called each
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class PointsControl : MonoBehaviour {
	public GameObject mainObj;
	
	public tk2dSprite vides1;
	public tk2dSprite vides2;
	public tk2dSprite vides3;
	
	public tk2dSprite uniPunts;
	public tk2dSprite decPunts;
	public tk2dSprite centPunts;
	public tk2dSprite minDecTemps;
	public tk2dSprite minUniTemps;
	public tk2dSprite secDecTemps;
	public tk2dSprite secUniTemps;
	public double decalatge;
	public double temps;
	
	//funcions privades
		
		// INICIALITZEM EL COMPONENT AMB LES DADES PER DEFECTE
		 public virtual void Start() {
			mainObj = GameObject.Find("Main");
		}
		
	//funcions publiques
		// FUNCIO QUE GESTIONA EL NOMBRE DE VIDES VISIBLES EN PANTALLA
		public virtual void gestioVides(double n) {
			vides1 = (tk2dSprite)GameObject.Find("vides1").GetComponent("tk2dSprite");
			vides2 = (tk2dSprite)GameObject.Find("vides2").GetComponent("tk2dSprite");
			vides3 = (tk2dSprite)GameObject.Find("vides3").GetComponent("tk2dSprite");

			// Values 0 to 3 light that many gloves from the left, with "guante_con" for lit and
			// "guante_sin" for unlit; any other value, including fractions, leaves all three
			// sprites as they were.
			if (n == (0)) {
				vides1.spriteId = vides1.GetSpriteIdByName("guante_sin");
				vides2.spriteId = vides2.GetSpriteIdByName("guante_sin");
				vides3.spriteId = vides3.GetSpriteIdByName("guante_sin");
			} else if (n == (1)) {
				vides1.spriteId = vides1.GetSpriteIdByName("guante_con");
				vides2.spriteId = vides2.GetSpriteIdByName("guante_sin");
				vides3.spriteId = vides3.GetSpriteIdByName("guante_sin");
			} else if (n == (2)) {
				vides1.spriteId = vides1.GetSpriteIdByName("guante_con");
				vides2.spriteId = vides2.GetSpriteIdByName("guante_con");
				vides3.spriteId = vides3.GetSpriteIdByName("guante_sin");
			} else if (n == (3)) {
				vides1.spriteId = vides1.GetSpriteIdByName("guante_con");
				vides2.spriteId = vides2.GetSpriteIdByName("guante_con");
				vides3.spriteId = vides3.GetSpriteIdByName("guante_con");
			}
		}
		
		//GESTIONEM EL COMPTADOR I MOSTREM EL TEMPS PER PANTALLA EN FORMAT MM:SS
		public virtual void gestioTemps() {
			// Seconds since setDecalatge stored the start time; the result is cached in temps for
			// getTemps. Example: temps 125.7 gives minutsTemps floor(125.7/60) = 2 and segonsTemps
			// floor(125.7 - 120) = 5.
			temps = (Time.time - decalatge);
			double minutsTemps = Mathf.Floor((float)(temps / 60f));
			double segonsTemps = Mathf.Floor((float)(temps - minutsTemps * 60));
			
			minDecTemps = (tk2dSprite)GameObject.Find("minDecTemps").GetComponent("tk2dSprite");
			minUniTemps = (tk2dSprite)GameObject.Find("minUniTemps").GetComponent("tk2dSprite");
			
			secDecTemps = (tk2dSprite)GameObject.Find("secDecTemps").GetComponent("tk2dSprite");
			secUniTemps = (tk2dSprite)GameObject.Find("secUniTemps").GetComponent("tk2dSprite");
				
			// Single-digit seconds get a leading "0" ten's digit, so 5 seconds shows as 05 and 47
			// seconds splits into decenes 4 and unitats 7.
			if (segonsTemps < (10)) {
				secUniTemps.spriteId = secDecTemps.GetSpriteIdByName(segonsTemps.ToString());
				secDecTemps.spriteId = secUniTemps.GetSpriteIdByName("0");
			}else if (segonsTemps < (60)) {
				double decenes = Mathf.Floor((float)(segonsTemps / 10));
				double unitats = segonsTemps - decenes * 10;
				
				secUniTemps.spriteId = secUniTemps.GetSpriteIdByName(unitats.ToString());
				secDecTemps.spriteId = secDecTemps.GetSpriteIdByName(decenes.ToString());
			}
			
			// From 99 minutes on, neither branch matches and the minute sprites keep their last
			// digits.
			if (minutsTemps < (10)) {
				minUniTemps.spriteId = minDecTemps.GetSpriteIdByName(minutsTemps.ToString());
				minDecTemps.spriteId = minUniTemps.GetSpriteIdByName("0");
			}else if (minutsTemps < (99)) {
				double decenes = Mathf.Floor((float)(minutsTemps / 10));
				double unitats = minutsTemps - decenes * 10;
				Debug.Log(((("decMin " + decenes) + " uniMin ") + unitats));
				
				minDecTemps.spriteId = minDecTemps.GetSpriteIdByName(decenes.ToString());
				minUniTemps.spriteId = minUniTemps.GetSpriteIdByName(unitats.ToString());
			}
		}
		
		// RESETEJAR EL COMPTADOR A 0'0
		public virtual void resetTime() {
			// Uses the sprite fields as last assigned, either in the inspector or by an earlier
			// gestioTemps call.
			secUniTemps.spriteId = secUniTemps.GetSpriteIdByName("0");
			secDecTemps.spriteId = secDecTemps.GetSpriteIdByName("0");
			minUniTemps.spriteId = minUniTemps.GetSpriteIdByName("0");
			minDecTemps.spriteId = minDecTemps.GetSpriteIdByName("0");
	
		}
		
		// RESETEJAR EL COMPTADOR DELS PUNTS A 0
		public virtual void resetPoints() {
			uniPunts.spriteId = uniPunts.GetSpriteIdByName("0_R");
			decPunts.spriteId = decPunts.GetSpriteIdByName("0_R");
			centPunts.spriteId = centPunts.GetSpriteIdByName("0_R");
		}
		
		// DONEM INICI AL COMPTADOR DE TEMPS
		public virtual void setDecalatge() {
			// Marks the zero point of the clock; calling it again restarts the elapsed time.
			decalatge = Time.time;
		}

		// GESTIONEM EL COMPTADOR I MOSTREM ELS PUNTS ACUMULATS EN TIEMPO REAL SOBRE L'ESCENA  
		public virtual void gestioPunts(double n) {
			// Splits the score into digits, for example n = 347 gives centenes 3, decenes
			// floor(47/10) = 4 and unitats 347 - 300 - 40 = 7, shown as "3_R", "4_R", "7_R".
			double centenes = Mathf.Floor((float)(n / 100));
			double decenes = Mathf.Floor((float)((n - centenes * 100) / 10));
			double unitats = n - centenes * 100 - decenes * 10;

			uniPunts = (tk2dSprite)GameObject.Find("uniPunts").GetComponent("tk2dSprite");
			decPunts = (tk2dSprite)GameObject.Find("decPunts").GetComponent("tk2dSprite");
			centPunts = (tk2dSprite)GameObject.Find("centPunts").GetComponent("tk2dSprite");
			
			// Must follow the lookups above, since resetPoints writes through the freshly found
			// sprite fields; a score of 0 or below shows 000.
			if (n <= (0)) resetPoints ();

			// GENERAR FORMATS 0,00,000
			if ((n < (10) && n > (0))) {
				uniPunts.spriteId = uniPunts.GetSpriteIdByName((n + "_R"));
				decPunts.spriteId = decPunts.GetSpriteIdByName("0_R");
				centPunts.spriteId = centPunts.GetSpriteIdByName("0_R");
			}

			if ((n >= (10) && n < (100))) {
				uniPunts.spriteId = uniPunts.GetSpriteIdByName((unitats + "_R"));
				decPunts.spriteId = decPunts.GetSpriteIdByName((decenes + "_R"));
				centPunts.spriteId = centPunts.GetSpriteIdByName("0_R");
			}

			// Scores of 1000 or more match no branch and leave the previous digits on screen.
			if ((n >= (100) && n < (1000))) {
				uniPunts.spriteId = uniPunts.GetSpriteIdByName((unitats + "_R"));
				decPunts.spriteId = decPunts.GetSpriteIdByName((decenes + "_R"));
				centPunts.spriteId = centPunts.GetSpriteIdByName((centenes + "_R"));
			}
		}		
		
		// GETTERS I SETTERS
		public virtual double getTemps() {
			// Returns the elapsed time from the latest gestioTemps call, not a live reading of the
			// clock.
			return temps;
		}
		
		public virtual void Main() {
		}
}
