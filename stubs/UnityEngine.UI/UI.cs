// Stand-in for Unity's UI package (UnityEngine.UI: Text, Image, Button and their bases) and the
// Standard Assets' BloomOptimized image effect, written for this project. Nothing is drawn: each
// keeps the state the scripts set.
using UnityEngine;

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : UnityEngine.EventSystems.UIBehaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class MaskableGraphic : Graphic { }

	public class Text : MaskableGraphic
	{
		public string text { get; set; } = "";
		public int fontSize { get; set; } = 14;
	}

	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1f;
	}

	public class Selectable : UnityEngine.EventSystems.UIBehaviour
	{
		Image targetImage;

		public bool interactable { get; set; } = true;

		public Image image { get { return targetImage ?? GetComponent<Image>(); } set { targetImage = value; } }
	}

	public class Button : Selectable { }
}

namespace UnityStandardAssets.ImageEffects
{
	public class PostEffectsBase : MonoBehaviour { }

	public class BloomOptimized : PostEffectsBase { }
}
