/*
 * Forwards this object's collisions and trigger entries to the malos_scr component on its parent.
 * Each is started there as a coroutine, and this object's name is passed along so the parent can
 * tell which child was hit.
 */
using System;
using UnityEngine;

[Serializable]
public class colliderSend : MonoBehaviour
{
	
	public GameObject pareObject;

	////////////////////////////////
	
	public virtual void Start()
	{
		// The object must have a parent. The parent is cached once here and used by both handlers.
		pareObject = gameObject.transform.parent.gameObject;
	}
	
	////////////////////////////////
	
	public virtual void OnCollisionEnter(Collision collision)
	{
		((malos_scr)pareObject.GetComponent(typeof(malos_scr))).StartCoroutine_Auto(((malos_scr)pareObject.GetComponent(typeof(malos_scr))).collisionReciver(collision, gameObject.name));
	}

	////////////////////////////////
	
	public virtual void OnTriggerEnter(Collider other)
	{
		((malos_scr)pareObject.GetComponent(typeof(malos_scr))).StartCoroutine_Auto(((malos_scr)pareObject.GetComponent(typeof(malos_scr))).TriggerReciver(other, gameObject.name));
	}
}
