/*
 * Stores data only: a crisis message, the gear it requires and how much, and the gear lost and
 * gained with their amounts.
 */
using UnityEngine;

public class Crisis : MonoBehaviour
{
    public string crisisText = "我翻找我的背包，看起来所有电池都被手电筒用掉了。";
    public MultipleRemaining eventRequiresGear;
    public int requiredAmount = 1;
    public MultipleRemaining gearToLose;
    public int loseAmount = 1;
    public MultipleRemaining gearToGain;
    public int gainAmount = 1;
}
