// Stand-in for the outside sharing plug-in (posts and tweets): no real network; it prints what would be
// posted, and getResult is empty until something has been posted.
using UnityEngine;

public class SocialToolManager : MonoBehaviour
{
	string result = string.Empty;

	public virtual void shareText(string text) { Post("post", text); }
	public virtual void tweet(string text) { Post("tweet", text); }
	public virtual string getResult() { return result; }

	void Post(string kind, string text)
	{
		Debug.Log(kind + ": " + text);
		result = kind + " sent";
	}
}
