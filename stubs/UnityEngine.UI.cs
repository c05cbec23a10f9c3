// Plain stand-in of Unity's UI library: a Text only holds its string and colour, since nothing renders here.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}
}
