/*
 * Drives the game from standard input. Main builds the scene, runs one frame and then passes each
 * line to Run until the input ends. Run turns each command into Input calls on the engine, with
 * Engine.Frame between them so that a press, each move and a release fall on separate frames. A
 * malformed line is reported and skipped. PrintScreen lists the tk2d sprites and texts that fall
 * on screen, with colours as RGBA hex.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the scene, runs one frame, then reads commands, one a line, until the end of standard
/// input: tap X Y, drag X Y DX DY, key NAME, wait SECONDS, screen. Points are screen pixels from the
/// bottom left.
/// </summary>
public static class Program
{
	public static void Main ()
	{
		StartScene.Build ();
		// This first frame gives the active behaviours built by StartScene their Start and a first
		// Update before any command arrives.
		Engine.Frame ();
		string line;
		while ((line = Console.ReadLine ()) != null)
			Run (line);
	}

	public static void Run (string line)
	{
		string[] word = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (word.Length == 0 ? string.Empty : word [0]) {
			case "":
				break;
			case "tap":
				Input.Press (Number (word [1]), Number (word [2]));
				// The press is seen on this frame only, because each frame's end clears it; the
				// release then gets a frame of its own.
				Engine.Frame ();
				Input.Release ();
				Engine.Frame ();
				break;
			case "drag":
				float x = Number (word [1]), y = Number (word [2]), dx = Number (word [3]), dy = Number (word [4]);
				Input.Press (x, y);
				Engine.Frame ();
				for (int i = 1; i <= 5; i++) {
					// The drag moves in five even steps: drag 100 200 50 0 passes through x 110,
					// 120, 130, 140 and 150, one frame each.
					Input.Move (x + dx * i / 5, y + dy * i / 5);
					Engine.Frame ();
				}
				Input.Release ();
				Engine.Frame ();
				break;
			case "key":
				// An unknown key name makes Enum.Parse throw an ArgumentException, which is caught
				// below; the key stays held for this one frame.
				Input.Hold ((KeyCode)Enum.Parse (typeof(KeyCode), word [1]));
				Engine.Frame ();
				break;
			case "wait":
				// The seconds become whole frames: at the default 60 frames a second, wait 0.5
				// runs 30 frames.
				Engine.Run (Number (word [1]));
				break;
			case "screen":
				PrintScreen ();
				break;
			default:
				Console.WriteLine ("unknown command: " + word [0] + " (tap X Y, drag X Y DX DY, key NAME, wait SECONDS, screen)");
				break;
			}
		} catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException) {
			// Too few words give an IndexOutOfRangeException and a word that is not a number gives
			// a FormatException; any other exception is not caught here and ends the program.
			Console.WriteLine ("bad line: " + line + " (" + e.Message + ")");
		}
	}

	static float Number (string word)
	{
		// Invariant culture, so the decimal point is a dot whatever the machine's locale.
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// One line per visible sprite or text, nearest first, in screen pixels.
	/// </summary>
	static void PrintScreen ()
	{
		var shown = new List<(float z, string line)> ();
		Camera camera = Camera.main;
		foreach (tk2dBaseSprite sprite in UnityEngine.Object.FindObjectsOfType<tk2dBaseSprite> ()) {
			// The box spans half the scaled dimensions on each side of the transform's position,
			// taking that position as the centre.
			Vector3 half = Vector3.Scale (sprite.dimensions, sprite.transform.lossyScale) * 0.5f;
			Vector3 low = camera.WorldToScreenPoint (sprite.transform.position - half);
			Vector3 high = camera.WorldToScreenPoint (sprite.transform.position + half);
			// A sprite is kept only when it is at least one pixel wide and tall and overlaps the
			// screen.
			if (high.x - low.x >= 1 && high.y - low.y >= 1 && low.x < Screen.width && high.x > 0 && low.y < Screen.height && high.y > 0)
				shown.Add ((sprite.transform.position.z, string.Format (CultureInfo.InvariantCulture, "sprite {0} {1} {2:0} {3:0} {4:0} {5:0}", sprite.gameObject.name, Hex (sprite.color), low.x, low.y, high.x, high.y)));
		}
		foreach (tk2dTextMesh text in UnityEngine.Object.FindObjectsOfType<tk2dTextMesh> ()) {
			Vector3 at = camera.WorldToScreenPoint (text.transform.position);
			// A text is tested only by its anchor point, which must lie on screen; empty text is
			// skipped.
			if (text.text.Length > 0 && at.x >= 0 && at.x <= Screen.width && at.y >= 0 && at.y <= Screen.height)
				shown.Add ((text.transform.position.z, string.Format (CultureInfo.InvariantCulture, "text {0} {1} {2:0} {3:0} {4}", text.gameObject.name, Hex (text.color), at.x, at.y, text.text)));
		}
		foreach (var item in shown.OrderBy (item => item.z))
			Console.WriteLine (item.line);
	}

	static string Hex (Color c)
	{
		// Each channel is multiplied by 255, rounded to the nearest value and written as two hex
		// digits in RGBA order. The text prefab's grey of 0.5 gives 127.5, which rounds to 128, so
		// the result is #808080FF.
		return "#" + string.Concat (new[] { c.r, c.g, c.b, c.a }.Select (v => ((int)Math.Round (v * 255)).ToString ("X2")));
	}
}
