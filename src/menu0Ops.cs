using UnityEngine;

/// <summary>
/// Options panel of the first menu: its children are the option buttons, hidden until opened.
/// </summary>
[System.Serializable]
public class menu0Ops : MonoBehaviour
{
	public virtual void activaOps()
	{
		mostrarOps(true);
	}

	public virtual void desactivaOps()
	{
		mostrarOps(false);
	}

	public virtual void mostrarOps(bool mostrar)
	{
		foreach (Transform bt in transform)
		{
			bt.gameObject.active = mostrar;
		}
	}
}
