// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems): widgets as plain data that the
// scripts set and the host's part reads; nothing is drawn.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = string.Empty;
	}

	public class Image : Behaviour {
		public Color color = Color.white;
		public Sprite sprite;
		public float fillAmount = 1f;
	}

	public class Slider : Behaviour {
		public float value;
	}
}

namespace UnityEngine.EventSystems {

	public class PointerEventData {}

	public interface IPointerClickHandler {
		void OnPointerClick (PointerEventData eventData);
	}
}
