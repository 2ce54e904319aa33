/*
 * Ends the game when the counter on this object stays at zero longer than an allowance. While it
 * is empty, Update alerts once with a vibration and a notification, then adds frame time to
 * currentSeconds; going past howManySecondsCanGoWithoutDeath shows the game-over screen and
 * broadcasts. A nonzero count resets the timer and the alert. Walking adds a fixed amount to the
 * timer, and any "GameOver" message stops all further checks.
 */
using UnityEngine;
 
public class EndGameWhenRemainingDropsToZero : MonoBehaviour
{
	MultipleRemaining remaining;
	public GameObject GameOverScreenGO;
	public ToggleVibrateSettings VibrateHandler;
	public GenericActionHandler actionHandler;

	public float howManySecondsCanGoWithoutDeath = 20f;
	public float currentSeconds = 0f;
	public float increaseSecondsWhenTraveling = 15f;

	public string deathAlert = "I'm so thirsty. I think I will collapse if I don't get some water right now...";
	private bool hasAlerted = false;

	public string gameOverEvent = "eventDeathByHydration";
	bool gameover = false;

	private void OnEnable()
	{
		Messenger.AddListener("StartedWalking", OnStartedWalking);

		Messenger.AddListener("GameOver", OnGameOver);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("StartedWalking", OnStartedWalking);

		Messenger.RemoveListener("GameOver", OnGameOver);
	}

	void OnGameOver()
	{
		gameover = true;
	}

	/// <summary>
	/// The extra seconds matter only while the counter is zero; any nonzero count resets
	/// currentSeconds on the next Update.
	/// </summary>
	public void OnStartedWalking()
	{
		currentSeconds += increaseSecondsWhenTraveling;

		hasAlerted = false;
	}

	void Start()
	{
		remaining = gameObject.GetComponent<MultipleRemaining>();
	}

	void HandleGameOver()
	{
		GameOverScreenGO.SetActive(true);
		Messenger.Broadcast(gameOverEvent);
		Messenger.Broadcast("GameOver");
		gameover = true;
	}

	void Update ()
	{
		if (gameover)
			return;

		if (remaining.HasNothingRemaining())
		{
			if (!hasAlerted)
			{
				hasAlerted = true;
				VibrateHandler.DoVibrate();
				actionHandler.ShowNotification(deathAlert);
				// notification on screen
			}

			// With the default 20 s allowance, one walk adds 15 s, so about 5 more seconds at zero
			// end the game.
			currentSeconds += Time.deltaTime;

			if (currentSeconds > howManySecondsCanGoWithoutDeath)
			{
				HandleGameOver();
			}
		}
		else
		{
			// reset
			currentSeconds = 0f;
			hasAlerted = false;
		}
	}
}
