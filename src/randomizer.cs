/*
 * Seeds UnityEngine.Random in Awake from the current clock ticks, cast to int.
 */
using System;
using UnityEngine;

public class Randomizer : MonoBehaviour {

    void Awake () {
        UnityEngine.Random.seed = (int)System.DateTime.Now.Ticks;
    }

    void Update () {
    }
}
