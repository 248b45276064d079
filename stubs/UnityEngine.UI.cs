// Stand-in for Unity's UI components (UnityEngine.UI): what an image, a text and a button hold.
// Nothing is drawn; the host's "show" command prints them instead.
namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Component
	{
		public string text;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Button : Component
	{
		// The Image on the button's own object.
		public Image image { get { return GetComponent<Image>(); } }
	}
}
