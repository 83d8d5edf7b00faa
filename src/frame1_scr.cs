/*
 * Loops two objects, malos_cont and perso_fr1, back and forth through iTween moves chained by
 * completion callbacks. Start moves them to one end point (x -275 and 905), and migMoviment moves
 * them to the middle (-135 and 421). DreEsqMoviment alternately sends them to that end or the
 * other (28 and -55), and each end move calls migMoviment again.
 */
using UnityEngine;

[System.Serializable]
public class frame1_scr:MonoBehaviour 
{
	public GameObject frame1;
	
	public GameObject perso;
	

	
	public GameObject malosObj;
	
	public bool @bool;


	// Use this for initialization
	public virtual void Start () 
	{
		
		frame1=GameObject.Find("frame1");
		perso=GameObject.Find("perso_fr1");
		malosObj=GameObject.Find("malos_cont");
		
		
		// Only the malosObj tween carries the callback; perso uses the same time and delay, so the
		// two stay in step.
		iTween.MoveTo(malosObj, iTween.Hash("x", -275,"time",1,"easetype",iTween.EaseType.linear,"oncomplete","migMoviment","oncompletetarget",this.gameObject,"delay",0.5f)); 
		iTween.MoveTo(perso, iTween.Hash("x", 905,"time",1,"easetype",iTween.EaseType.linear,"delay",0.5f)); 
		
	}
	
	
	public virtual void migMoviment()
	{
		
		iTween.MoveTo(malosObj, iTween.Hash("x", -135,"time",1,"easetype",iTween.EaseType.linear,"oncomplete","DreEsqMoviment","oncompletetarget",this.gameObject,"delay",0.5f)); 
		iTween.MoveTo(perso, iTween.Hash("x", 421,"time",1,"easetype",iTween.EaseType.linear,"delay",0.5f)); 
		
		Debug.Log("TO MICH BUCHANAN");
		
	}
	
	
	
	public virtual void DreEsqMoviment()
	{
		
		// @bool flips on each call, so the ends alternate; with its default of false, the first
		// pass from the middle goes to x 28 and -55.
		if(@bool)
		{
			Debug.Log("FOLLOW THE LIDER DERECHA");
			@bool=false;
			iTween.MoveTo(malosObj, iTween.Hash("x", -275,"time",1,"easetype",iTween.EaseType.linear,"oncomplete","migMoviment","oncompletetarget",this.gameObject,"delay",1)); 
			iTween.MoveTo(perso, iTween.Hash("x", 905,"time",1,"easetype",iTween.EaseType.linear,"delay",1)); 
				
			
		}
		
		else
		{
			Debug.Log("FOLLOW THE LIDER IZQIUERDA");
			@bool=true;
			
			iTween.MoveTo(malosObj, iTween.Hash("x", 28,"time",1,"easetype",iTween.EaseType.linear,"oncomplete","migMoviment","oncompletetarget",this.gameObject,"delay",1)); 
			iTween.MoveTo(perso, iTween.Hash("x", -55,"time",1,"easetype",iTween.EaseType.linear,"delay",1)); 		
		}
		
	}
}
