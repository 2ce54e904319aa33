/*
 * Broadcasts "EnteredCampsitePage" whenever Enter is called.
 */
using UnityEngine;

public class EnteredCampsite : MonoBehaviour
{

	public void Enter()
	{
		Messenger.Broadcast("EnteredCampsitePage");
	}

}
