using UnityEngine;
 
[System.Serializable]
public class rotateObj : MonoBehaviour 
{
	
	public float 	Xvel;//Definimos las rotaciones en grados por fotograma de cada eje
	public float 	Yvel;
	public float 	Zvel;
	
 
	public virtual void Start() 
	{
		
	}
	
	 
	/// <summary>
	/// Rotation is given per frame, so the spin speed depends on frame rate.
	/// </summary>
	public virtual void Update() 
	{
		
		transform.Rotate(Xvel,Yvel,Zvel);//Aplicamos la rotación de los ejes X, Y y Z

	}
	
	public virtual void Main(){}
}
