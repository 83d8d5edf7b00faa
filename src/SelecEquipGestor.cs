using UnityEngine;

/// <summary>
/// Team select: keeps the chosen team and clears the other team buttons, its children.
/// </summary>
[System.Serializable]
public class SelecEquipGestor : MonoBehaviour
{
	public string equipTriat;

	public virtual void clickSelect(string nom)
	{
		equipTriat = nom;
		foreach (Transform bt in transform)
		{
			if (bt.name != nom)
			{
				((ClickSimpleEquips)bt.GetComponent(typeof(ClickSimpleEquips))).resetClick();
			}
		}
		Debug.Log("equip triat " + equipTriat);
	}
}
