// Stand-in for Unity's immediate-mode GUI (Unity can't be had here): nothing is rendered; each pass
// records what it drew so the host can read the screen, and a host click answers the first Button under it.
using System.Collections.Generic;

namespace UnityEngine {
	public static class GUI {
		static GUISkin piel, porDefecto = new GUISkin();
		public static GUISkin skin { get => piel ?? porDefecto; set => piel = value; }
		public static Color color { get; set; } = Color.white;
		public static Color backgroundColor { get; set; } = Color.white;
		public static Color contentColor { get; set; } = Color.white;
		public static int depth { get; set; }
		internal static Vector2? clic;
		internal static List<StandIn.GuiItem> dibujado = new List<StandIn.GuiItem>(), pase = new List<StandIn.GuiItem>();

		internal static void Reset() {
			piel = null; porDefecto = new GUISkin(); clic = null; depth = 0;
			color = backgroundColor = contentColor = Color.white;
			dibujado = new List<StandIn.GuiItem>();
			pase = new List<StandIn.GuiItem>();
		}
		internal static void InicioPase() => pase = new List<StandIn.GuiItem>();
		internal static void FinPase() {
			dibujado = pase;
			clic = null;
		}

		static void Anota(string tipo, Rect r, string texto, Texture tex = null) =>
			pase.Add(new StandIn.GuiItem { Kind = tipo, Rect = r, Text = texto ?? "", Texture = tex });

		static bool Boton(Rect r, string texto, Texture tex) {
			Anota("Button", r, texto, tex);
			if (clic is Vector2 c && r.Contains(c)) { clic = null; return true; }
			return false;
		}
		public static bool Button(Rect position, string text) => Boton(position, text, null);
		public static bool Button(Rect position, Texture image) => Boton(position, "", image);
		public static void Label(Rect position, string text) => Anota("Label", position, text);
		/// <summary>
		/// The style is ignored in this stub, unlike Unity, which lays out and draws the label with
		/// it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) => Anota("Label", position, text);
		public static void Box(Rect position, string text) => Anota("Box", position, text);
		public static void DrawTexture(Rect position, Texture image) => Anota("Texture", position, image?.name, image);
	}
}
