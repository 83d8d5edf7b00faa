using UnityEngine;

/// <summary>
/// Builds the runner's field: numTerres modules 1790 long, each with one row of rivals across its
/// seven places (some left as holes) and numBonusZona gloves, then the touchdown zone.
/// </summary>
[System.Serializable]
public class scenario_Constructor : MonoBehaviour
{
	public double numTerres;
	public double numBonusZona;
	public double maximForatsFila;
	public double minimForatsFila;
	public GameObject prefabMalo;
	public GameObject prefabBonus;
	public GameObject prefabTouchdown;

	public virtual void creacionismo()
	{
		for (int modul = 0; modul < numTerres; modul++)
		{
			double iniciModul = modul * 1790;
			// Holes from minimForatsFila to maximForatsFila, both in, and never more than the 7 places.
			int forats = Random.Range((int)minimForatsFila, (int)maximForatsFila + 1);
			if (forats > 7)
			{
				forats = 7;
			}
			bool[] esForat = new bool[7];
			for (int f = 0; f < forats; f++)
			{
				int lloc = Random.Range(0, 7);
				while (esForat[lloc])
				{
					lloc = Random.Range(0, 7);
				}
				esForat[lloc] = true;
			}
			for (int lloc = 0; lloc < 7; lloc++)
			{
				if (!esForat[lloc])
				{
					crear(prefabMalo, "malo", -6 + lloc * 2, iniciModul + 895);
				}
			}
			for (int b = 0; b < numBonusZona; b++)
			{
				crear(prefabBonus, "bonus", -6 + Random.Range(0, 7) * 2, iniciModul + Random.Range(0f, 1790f));
			}
		}
		// Where control_script's progress bar is full: numTerres * 1790 + 170.
		crear(prefabTouchdown, "touchdown", 0, numTerres * 1790 + 170);
	}

	public virtual void crear(GameObject prefab, string nom, double x, double z)
	{
		GameObject clon = (GameObject)Instantiate(prefab);
		clon.transform.name = nom;
		clon.transform.parent = transform;
		clon.transform.position = new Vector3((float)x, clon.transform.position.y, (float)z);
	}
}
