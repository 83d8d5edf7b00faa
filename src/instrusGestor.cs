using UnityEngine;

/// <summary>
/// In-level instructions: its children are the frames; reiniciar shows the first one again.
/// </summary>
[System.Serializable]
public class instrusGestor : MonoBehaviour
{
	public virtual void reiniciar()
	{
		bool primer = true;
		foreach (Transform frame in transform)
		{
			frame.gameObject.active = primer;
			primer = false;
		}
	}
}
