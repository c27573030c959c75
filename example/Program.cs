// Does the host's part that Unity does on a phone: starts at the title and runs frames of 1/30 s on
// the commands read from standard input, one a line, until the input ends or the game quits.
using System;
using System.Globalization;
using System.IO;
using StandIn;
using UnityEngine;

string datos = Path.GetFullPath("zalrivo-data");
Directory.CreateDirectory(datos);
Host.Reset(datos);
Escenas.Registra();
Host.Load(Escenas.Titulo);
Host.Step();
float N(string s) => float.Parse(s, CultureInfo.InvariantCulture);
string linea;
while (!Host.QuitRequested && (linea = Console.ReadLine()) != null) {
	string[] p = linea.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	if (p.Length == 0) continue;
	try {
		switch (p[0]) {
			case "wait": Host.Run(N(p[1])); break;
			case "click": Host.Click(N(p[1]), N(p[2])); Host.Step(); break;
			case "key": Host.PressKey(Enum.Parse<KeyCode>(p[1])); Host.Step(); Host.Step(); break;
			case "axis": Host.SetAxis(p[1], N(p[2])); break;
			case "touch": Host.Touch(N(p[1]), N(p[2])); Host.Step(); break;
			case "release": Host.Release(); Host.Step(); break;
			case "show":
				Console.WriteLine("scene " + Host.ActiveScene);
				foreach (GuiItem g in Host.Drawn) if (g.Kind != "Texture") Console.WriteLine(g);
				break;
			default: Console.WriteLine("unknown command: " + p[0]); break;
		}
	} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) {
		Console.WriteLine("bad command: " + linea);
	}
}
