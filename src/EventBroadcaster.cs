using UnityEngine;

/// <summary>
/// Sits on the object "Broadcaster": GameOver and GameOverCollide, sent to it as messages, raise
/// the static events that GameController listens to.
/// </summary>
public class EventBroadcaster : MonoBehaviour
{
	public delegate void GameOverHandler();
	public static event GameOverHandler GameOverMsg;
	public static event GameOverHandler GameOverMsg2;

	void GameOver()
	{
		if (GameOverMsg != null)
			GameOverMsg();
	}

	void GameOverCollide()
	{
		if (GameOverMsg2 != null)
			GameOverMsg2();
	}
}
