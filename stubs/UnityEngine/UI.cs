// Stand-in for the game engine's UI and event-system types (UnityEngine.UI,
// UnityEngine.EventSystems, UnityEngine.Events): state only; changes a player would see are
// passed to Engine.Sink.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		private readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
			{
				call();
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		private Sprite shown;
		private float fill = 1f;

		public Sprite sprite
		{
			get { return shown; }
			set
			{
				if (shown != value)
				{
					shown = value;
					Engine.Report(gameObject, "sprite " + (value != null ? value.name : "none"));
				}
			}
		}

		/// <summary>Clamped to 0..1.</summary>
		public float fillAmount
		{
			get { return fill; }
			set
			{
				float clamped = value < 0f ? 0f : (value > 1f ? 1f : value);
				if (clamped != fill)
				{
					fill = clamped;
					Engine.Report(gameObject, "fill " + clamped.ToString("0.##"));
				}
			}
		}

		/// <summary>
		/// The body is empty, so nothing changes here; Unity's Image.SetNativeSize resizes the
		/// RectTransform to the sprite's pixel size.
		/// </summary>
		public void SetNativeSize()
		{
		}
	}

	public class Text : Graphic
	{
		private string shown = "";

		public string text
		{
			get { return shown; }
			set
			{
				if (shown != value)
				{
					shown = value;
					Engine.Report(gameObject, "text \"" + value + "\"");
				}
			}
		}
	}

	public class Button : Behaviour
	{
		public class ButtonClickedEvent : Events.UnityEvent { }

		[System.NonSerialized] public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IEventSystemHandler { }

	public interface IPointerDownHandler : IEventSystemHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerClickHandler : IEventSystemHandler
	{
		void OnPointerClick(PointerEventData eventData);
	}

	public interface IBeginDragHandler : IEventSystemHandler
	{
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler : IEventSystemHandler
	{
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler : IEventSystemHandler
	{
		void OnEndDrag(PointerEventData eventData);
	}
}
