// Stand-in for Unity's UI controls: Selectable (interactable), Button (onClick), Scrollbar (value); and UnityEvent.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) { listeners.Add(call); }
		public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
	}
}

namespace UnityEngine.UI
{
	public class Selectable : MonoBehaviour
	{
		public bool interactable = true;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		// Listeners added at run time are not copied by Instantiate.
		protected internal override void OnCloned(Object original)
		{
			base.OnCloned(original);
			onClick = new ButtonClickedEvent();
		}
	}

	public class Scrollbar : Selectable
	{
	}
}
