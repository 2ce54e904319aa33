/*
 * Every frame, picks which trap-placing objects to show. With no bait, only the no-bait object is
 * shown and both trap objects are hidden. With bait, the no-bait object is hidden and the other
 * two follow whether any traps remain. Only showWhenNothingRemaining may be left unassigned.
 */
using UnityEngine;

public class ShowTrapPlacing : MonoBehaviour
{
	public MultipleRemaining trapRemaining;
	public MultipleRemaining baitRemaining;
	public GameObject showWhenSomethingRemaining;
	public GameObject showWhenNothingRemaining;
    public GameObject showNoBaitsRemaining;

    // Use this for initialization
    void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
        
        // Bait is checked first, so an empty bait count hides the placing UI even when traps
        // remain.
        if (baitRemaining.HasNothingRemaining())
        {
			showWhenSomethingRemaining.SetActive(false);
			if (showWhenNothingRemaining != null)
				showWhenNothingRemaining.SetActive(false);
			showNoBaitsRemaining.SetActive(true);
        }
        else
        {
            showNoBaitsRemaining.SetActive(false);

            if (trapRemaining.HasOneOrMoreRemaining())
            {
                showWhenSomethingRemaining.SetActive(true);

                if (showWhenNothingRemaining != null)
                    showWhenNothingRemaining.SetActive(false);
            }
            else
            {
                showWhenSomethingRemaining.SetActive(false);

                if (showWhenNothingRemaining != null)
                    showWhenNothingRemaining.SetActive(true);
            }
        }
        
	}
}
