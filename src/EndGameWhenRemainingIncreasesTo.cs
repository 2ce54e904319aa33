/*
 * Ends the game once the counter on this object reaches a threshold. It checks only when the
 * configured message arrives, not every frame. The first match shows the game-over screen and
 * broadcasts the configured event and "GameOver". The gameover flag stops later messages from
 * repeating this. The default threshold of 1 means any count at all.
 */
using UnityEngine;
 
public class EndGameWhenRemainingIncreasesTo : MonoBehaviour
{
	MultipleRemaining remaining;
	public GameObject GameOverScreenGO;

	public int endGameIfRemainingIsEqualOrBiggerThan = 1;

	public string listenToEvent = "eventToListen";
	public string gameOverEvent = "eventDeathByHydration";
	bool gameover = false;
	
	private void OnEnable()
	{
		Messenger.AddListener(listenToEvent, OnSomethingHappened);
	}
	
	private void OnDisable()
	{
		Messenger.RemoveListener(listenToEvent, OnSomethingHappened);
	}
	
	void Start()
	{
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}
	
	public void OnSomethingHappened()
	{
		if (gameover)
			return;
		
		if (remaining.GetRemainingCount() >= endGameIfRemainingIsEqualOrBiggerThan)
		{
			gameover = true;
			GameOverScreenGO.SetActive(true);
			Messenger.Broadcast(gameOverEvent);
			Messenger.Broadcast("GameOver");
		}
	}
}
