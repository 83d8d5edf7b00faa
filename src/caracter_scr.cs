using UnityEngine;

/// <summary>
/// The runner of the Ingame level: runs forward at velocitat while not paused, steps sideways with
/// the arrows, picks up gloves and ends the level at the touchdown zone.
/// </summary>
[System.Serializable]
public class caracter_scr : MonoBehaviour
{
	public double velocitat;
	public double velTempsRivals;
	public bool paused;
	public bool corrent;
	public control_script controlador;

	public virtual void Start()
	{
		controlador = (control_script)GameObject.Find("gameController").GetComponent(typeof(control_script));
	}

	public virtual void Update()
	{
		// The first frame starts the running sounds and shows the pause button.
		if (!corrent)
		{
			corrent = true;
			controlador.inicioSoundCorrer();
			controlador.ponPause();
		}
		if (!paused)
		{
			Vector3 pos = transform.position;
			pos.z += (float)(velocitat * Time.deltaTime);
			if (Input.GetKey(KeyCode.LeftArrow))
			{
				pos.x -= 0.1f;
			}
			if (Input.GetKey(KeyCode.RightArrow))
			{
				pos.x += 0.1f;
			}
			transform.position = pos;
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.name == "bonus")
		{
			Destroy(other.gameObject);
			controlador.setBonus();
		}
		else if (other.name == "touchdown")
		{
			paused = true;
			controlador.pararSoundsCorrer();
			controlador.ganadoOque(true);
			controlador.finalTouchDown();
		}
	}
}
