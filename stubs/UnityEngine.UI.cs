// Stand-in for Unity's UI (UnityEngine.UI): the components keep their state; nothing is drawn.
using System;

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Image : MonoBehaviour
	{
		float fill = 1;
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
		public readonly RectTransform rectTransform = new RectTransform();

		public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
	}

	public class Button : MonoBehaviour { }

	public class Slider : MonoBehaviour
	{
		public float value { get; set; }
	}
}
