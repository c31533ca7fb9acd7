// Stand-in for Unity's UI (UnityEngine.UI): the components the game's scripts set. Nothing is drawn;
// the host prints the texts.
namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
		public Font font;
		public int fontSize = 14;
		public bool resizeTextForBestFit;
		public Color color;
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class AspectRatioFitter : Behaviour {
		public enum AspectMode {
			None,
			WidthControlsHeight,
			HeightControlsWidth
		}

		public AspectMode aspectMode;
		public float aspectRatio = 1;
	}

	public class HorizontalLayoutGroup : Behaviour {
	}

	public class VerticalLayoutGroup : Behaviour {
	}
}
