using UnityEngine;
using System.Collections;

/// <summary>
/// A rival of the runner level. Its child colliders (colliderSend) report here: the body "cos"
/// tackles the runner or is broken through with a glove, the sight trigger "vista" moves it across.
/// </summary>
[System.Serializable]
public class malos_scr : MonoBehaviour
{
	public GameObject corredor;
	public control_script controlador;

	public virtual void Start()
	{
		corredor = GameObject.Find("caracter_cont");
		controlador = (control_script)GameObject.Find("gameController").GetComponent(typeof(control_script));
	}

	public virtual IEnumerator collisionReciver(Collision collision, string nom)
	{
		if (nom == "cos" && collision.gameObject == corredor)
		{
			if (controlador.getBonus() > 0)
			{
				controlador.wasteBonus();
				controlador.logroMuro();
				Destroy(gameObject);
			}
			else
			{
				((caracter_scr)corredor.GetComponent(typeof(caracter_scr))).paused = true;
				controlador.pararSoundsCorrer();
				yield return new WaitForSeconds(1);
				controlador.ganadoOque(false);
				controlador.finalTouchDown();
			}
		}
	}

	public virtual IEnumerator TriggerReciver(Collider other, string nom)
	{
		if (nom == "vista" && other.gameObject == corredor)
		{
			double temps = ((caracter_scr)corredor.GetComponent(typeof(caracter_scr))).velTempsRivals;
			iTween.MoveTo(gameObject, iTween.Hash("x", corredor.transform.position.x, "time", temps, "easetype", iTween.EaseType.linear));
		}
		yield break;
	}
}
