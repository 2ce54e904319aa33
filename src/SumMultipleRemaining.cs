using UnityEngine;

[RequireComponent(typeof(MultipleRemaining))]
public class SumMultipleRemaining : MonoBehaviour {

	private MultipleRemaining remaining;
	public MultipleRemaining a;
	public MultipleRemaining b;

	// Use this for initialization
	void Start () {
		remaining = GetComponent<MultipleRemaining>();
	}

	// Update is called once per frame
	void Update () {
		int result = a.GetRemainingCount() + b.GetRemainingCount();

		remaining.SetRemainingCountTo(result);
		
	}
}
