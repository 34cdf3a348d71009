using UnityEngine;
using System;

/// <summary>
/// This component has no behaviour; its Start and Update are empty.
/// </summary>
[Serializable]
public class SandCastleCollide : MonoBehaviour
{
	// Use this for initialization
	public virtual void  Start (){
	
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	
	}
} // class
