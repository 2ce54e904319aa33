/*
 * A PlayMaker state action that copies an FsmString into a UI Text component on the target
 * GameObject. OnEnter finds the Text once and writes it. With everyFrame set, OnUpdate repeats the
 * write; otherwise the action finishes at once.
 */
using UnityEngine;
using UnityEngine.UI;

namespace HutongGames.PlayMaker.Actions
{
	[ActionCategory("uGui")]
	[Tooltip("Sets the text value of a UGui Text component.")]
	public class uGuiSetText : FsmStateAction
	{
		[RequiredField]
		[CheckForComponent(typeof(Text))]
		[Tooltip("The GameObject with the text ui component.")]
		public FsmOwnerDefault gameObject;

		[Tooltip("The text of the UGui Text component.")]
		[RequiredField]
		public FsmString text;
		
		public bool everyFrame;
		
		private Text _text;
		
		public override void Reset()
		{
			text = null;
			everyFrame = false;
		}

		public override void OnEnter()
		{
			var go = Fsm.GetOwnerDefaultTarget(gameObject);
			if (go != null)
			{
				_text = go.GetComponent<Text>();
			}
			
			DoSetTextValue();
			
			if (!everyFrame)
			{
				Finish();
			}
		}

		public override void OnUpdate()
		{
			DoSetTextValue();
		}

		void DoSetTextValue()
		{
			// If the target has no Text component, the write is skipped instead of throwing.
			if (_text != null)
			{
				_text.text = text.Value;
			}
		}
	}
}
