// Host for the game under the Unity stand-in: loads the Title scene, then plays lines of typed keys,
// "N KEY...", holding those keys for N frames, and prints what a screen would show after each line.
using UnityEngine;
using UnityEngine.UI;

Scenes.Register();
Application.LoadLevel("Title");
Application.RunFrame();
Show();
string line;
while (!Application.quitting && (line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	KeyCode[] keys = new KeyCode[Math.Max(words.Length - 1, 0)];
	if (words.Length == 0 || !int.TryParse(words[0], out int frames)
		|| !words.Skip(1).Select((word, i) => Enum.TryParse(word, out keys[i])).All(parsed => parsed)) {
		Console.WriteLine("Type N and key names, e.g. 50 D W; keys: " + string.Join(" ", Enum.GetNames<KeyCode>()));
		continue;
	}
	for (int i = 0; i < frames && !Application.quitting; i++)
		Application.RunFrame(keys);
	Show();
}

static void Show() {
	Console.WriteLine($"== {Application.loadedLevelName} at {Time.time:0.00} s{(Application.quitting ? ", quit" : "")}");
	foreach (GameObject o in GameObject.sceneObjects.Where(o => o.activeSelf)) {
		SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
		AudioSource audio = o.GetComponent<AudioSource>();
		Text text = o.GetComponent<Text>();
		if (renderer != null && renderer.enabled)
			Console.WriteLine($"  {o.name} at ({o.transform.position.x:0.00}, {o.transform.position.y:0.00}) "
				+ $"{renderer.sprite?.name ?? "-"}, order {renderer.sortingOrder}"
				+ (o.transform.localScale.x < 0 ? ", facing left" : "")
				+ (audio != null && audio.enabled ? ", sound " + audio.clip.name : ""));
		if (text != null)
			Console.WriteLine($"  {o.name}: {text.text}");
	}
}
