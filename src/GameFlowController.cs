using UnityEngine;

[System.Serializable]
public class GameFlowController : MonoBehaviour
{

	public virtual void Start () 
	{
		Debug.Log (PlayerPrefs.GetInt ("isUserRegistered"));

		// A missing key reads as 0, so the first launch takes this branch, opens the age check and
		// sets the flag to 1; later launches show START.
		if (PlayerPrefs.GetInt ("isUserRegistered") == 0) {
			(GetComponent (typeof(StartControls)) as StartControls).forWelcomeScreen();
			PlayerPrefs.SetInt ("isUserRegistered",1);
		} else {
			(GetComponent (typeof(StartControls)) as StartControls).forNoWelocmeScreen ();
		}
	}

	public virtual void Update ()
	{

    }
}
