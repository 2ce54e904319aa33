/*
 * Declares an empty MonoBehaviour that only imports the PlayMaker namespace.
 */
using UnityEngine;
using HutongGames.PlayMaker;
public class CheckIfHydrationZero : MonoBehaviour {
}
