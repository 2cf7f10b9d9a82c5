// Stand-in for Unity's UI (UnityEngine.UI), which can't run here: nothing is drawn, the text and
// colour are only kept.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Color color = new Color(1f, 1f, 1f, 1f);
	}
}
