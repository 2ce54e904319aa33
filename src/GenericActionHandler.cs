/*
 * Runs the shared action popup: a title, a duration, result text and either a progress bar or an
 * immediate result, with an optional sound. Other scripts call ShowActionUI directly, and messages
 * for cooking, spoiled food or water and fishing map to fixed popups through it. Each popup
 * broadcasts "DoingGenericAction" with the final minutes. "GenericProgressBarCompleted" later
 * swaps the bar for the result. ShowNotification is a separate, simpler text popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericActionHandler : MonoBehaviour
{
	private AudioSource audiosource;

	public Image backgroundImage;

	public MultipleRemaining energy;
	public MultipleRemaining stamina;
	public MultipleRemaining staminaZeroHoursCounter;
	public GameObject showExhaustedModifier;

	public GameObject genericNotificationContainer;
	public Text notificationText;

	public GameObject genericActionContainer;
	[Header("[Action UI]")]
	public Text actionTitle;
	public Text actionTime;
	public Text actionResultText;
	public GameObject ActionResultContainer;
	public GameObject progressbarContainer;

	public AudioClip cookingClip;
	public AudioClip foodPoisoningClip;
	public AudioClip fishingFailsClip;
	public AudioClip fishingSucceedsClip;
	

	void Start()
	{
		audiosource = gameObject.GetComponent<AudioSource>();
	}

	void Update ()
	{

	}

	public void ShowNotification(string message)
	{
		genericNotificationContainer.SetActive(true);
		notificationText.text = message;
	}

	private void OnEnable()
	{
		Messenger.AddListener("GenericProgressBarCompleted", OnGenericProgressBarCompleted);
		Messenger.AddListener("AteSpoiledFood", OnAteSpoiledFood);
		Messenger.AddListener("DrinkingSpoiledWater", OnDrinkingSpoiledWater);

		Messenger.AddListener("FishingFails", OnFishingFails);
		Messenger.AddListener("FishingRodBreaks", OnFishingRodBreaks);
		Messenger.AddListener("FishingSucceeds", OnFishingSucceeds);

		Messenger.AddListener("CookSomething", OnCookSomething);
	}

	private void OnDisable()
	{
		Messenger.RemoveListener("GenericProgressBarCompleted", OnGenericProgressBarCompleted);
		Messenger.RemoveListener("AteSpoiledFood", OnAteSpoiledFood);
		Messenger.RemoveListener("DrinkingSpoiledWater", OnDrinkingSpoiledWater);

		Messenger.RemoveListener("FishingFails", OnFishingFails);
		Messenger.RemoveListener("FishingRodBreaks", OnFishingRodBreaks);
		Messenger.RemoveListener("FishingSucceeds", OnFishingSucceeds);

		Messenger.RemoveListener("CookSomething", OnCookSomething);
	}

	/// <summary>
	/// Switches from the progress bar to the result view, the same layout the zero-minute case sets
	/// up at once.
	/// </summary>
	void OnGenericProgressBarCompleted()
	{
		// do progress-related message popups / actions here
		actionTitle.gameObject.SetActive(false);

		ActionResultContainer.SetActive(true);
		progressbarContainer.SetActive(false);
		showExhaustedModifier.SetActive(false);
	}

	void OnCookSomething()
	{
		ShowActionUI("烹饪", "现在应该没事", 15, cookingClip);
	}

	void OnAteSpoiledFood()
	{
		ShowActionUI("食物中毒，浑身无力", "损耗体能", 30, foodPoisoningClip);
	}

	void OnDrinkingSpoiledWater()
	{
		ShowActionUI("胃疼", "饮用不安全的水会让你严重脱水", 30, foodPoisoningClip);
	}

	void OnFishingFails()
	{
		ShowActionUI("钓鱼", "一无所获......并且失去了鱼饵", 30, fishingFailsClip);
	}

	void OnFishingRodBreaks()
	{
		ShowActionUI("钓鱼", "拜托...钓竿坏掉了！", 30, fishingFailsClip);
	}

	void OnFishingSucceeds()
	{
		ShowActionUI("钓鱼", "抓到一条鱼！", 30, fishingSucceedsClip);
	}

	public void ShowActionUI(string title, string resulttext, int minutes, AudioClip audioclip)
	{
		showProgressBarContainer(title, resulttext, minutes, audioclip);
	}


	/// <summary>
	/// The audio source is fetched in Start; a null clip plays nothing and leaves the previous clip
	/// set.
	/// </summary>
	void showProgressBarContainer(string title, string resulttext, int minutes, AudioClip audioclip)
	{
		if (audioclip != null)
		{
			audiosource.clip = audioclip;
			audiosource.Play();
		}

		// The exhausted marker is cleared first so that state from an earlier popup does not carry
		// over. Empty energy shows it and doubles the time, e.g. 30 becomes 60 minutes.
		showExhaustedModifier.SetActive(false);
		if (energy.HasNothingRemaining())
		{
			showExhaustedModifier.SetActive(true);
			// x2 minutes
			minutes *= 2;
		}
		else if (stamina.HasNothingRemaining())
		{
		}

		genericActionContainer.SetActive(true);

		actionTitle.gameObject.SetActive(true);
		actionTitle.text = title;

		// Exactly 60 shows the one-hour text. 120 or more shows whole hours by integer division,
		// so 150 shows 2 hours. Any other value, including 61 to 119, shows in minutes.
		if (minutes == 60)
		{
			actionTime.text = "1小时";
		}
		else if (minutes >= 120)
		{
			actionTime.text = minutes / 60 + " 小时";
		}
		else
		{
			actionTime.text = minutes.ToString() + " 分钟";
		}

		actionResultText.text = resulttext;

		// if 0 minutes, just to notification UI
		if (minutes == 0)
		{
			actionTitle.gameObject.SetActive(false);
			
			ActionResultContainer.SetActive(true);
			progressbarContainer.SetActive(false);
			showExhaustedModifier.SetActive(false);
		}
		else
		{
			ActionResultContainer.SetActive(false);
			progressbarContainer.SetActive(true);
		}

		// Sent after the UI is set up, carrying the minutes after any doubling, including 0 for
		// notifications.
		Messenger<int>.Broadcast("DoingGenericAction", minutes);
	}
}
