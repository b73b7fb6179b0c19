// Stand-in for Unity's UI components (UnityEngine.UI): plain state, nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
		public Image image;
	}
}
