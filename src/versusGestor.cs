using UnityEngine;
using System.Collections;

/// <summary>
/// Versus intro: after 5 s, or at once when saltar_bt is pressed, loads the current level.
/// </summary>
[System.Serializable]
public class versusGestor : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(5);
		saltarIntro();
	}

	public virtual void saltarIntro()
	{
		MainControl main = (MainControl)GameObject.Find("Main").GetComponent(typeof(MainControl));
		main.posaCarga();
		main.mostraCargandoSp();
		Application.LoadLevel((string)main.arrPantallas[4] + main.pantallaActual);
	}
}
