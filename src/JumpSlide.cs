/*
 * Plays the Jump, Run or Slide clip on the attached animation; jump and jumpReturn stop all other
 * clips, slide does not.
 */
using UnityEngine;

[System.Serializable]
public class JumpSlide : MonoBehaviour
{

	public virtual void Start () 
	{
	}

	public virtual void Update () 
	{
	}

	public virtual void jump(){
		animation.Play("Jump",PlayMode.StopAll);
	}

	public virtual void jumpReturn(){
		animation.Play("Run",PlayMode.StopAll);
	}

	public virtual void slide(){
		animation.Play("Slide");
	}
}
