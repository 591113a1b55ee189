// Stand-in for the game engine's UI library (UnityEngine.UI): Text, Image and Button.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events {
	public delegate void UnityAction();

	public class UnityEvent {
		[NonSerialized] List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.black;
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Button : Behaviour {
		public class ButtonClickedEvent : Events.UnityEvent {}
		[NonSerialized] ButtonClickedEvent on_click = new ButtonClickedEvent();
		/// <summary>
		/// Here only a direct Invoke raises onClick; in Unity, pointer clicks also raise it.
		/// </summary>
		public ButtonClickedEvent onClick { get { return on_click; } }
	}
}
