// Stand-in for the Unity engine: buttons, game time, levels and the frame loop.
using System.Collections.Generic;

namespace UnityEngine {
public static class Input {
	public static HashSet<string> held=new HashSet<string>(); //buttons the start holds down

	public static bool GetButton(string name) => held.Contains(name);
}

public static class Time {
	public static float time { get; internal set; }
	public static float deltaTime { get; internal set; }
}

public static class Application {
	public static Dictionary<string, System.Action> levels=new Dictionary<string, System.Action>(); //builders the start gives
	static HashSet<MonoBehaviour> started=new HashSet<MonoBehaviour>();

	public static void LoadLevel(string name){
		GameObject.level.Clear();
		levels[name]();
	}

	// Starts what has not started, updates each live behaviour, then advances game time.
	public static void Frame(float dt){
		Time.deltaTime=dt;
		foreach (var b in Behaviours()) if (started.Add(b)) Call(b,"Start");
		foreach (var b in Behaviours()) Call(b,"Update");
		Time.time+=dt;
		GameObject.level.RemoveAll(g => g.dies<=Time.time);
	}

	static List<MonoBehaviour> Behaviours(){
		var list=new List<MonoBehaviour>();
		foreach (var g in GameObject.level) foreach (var c in g.components) if (c is MonoBehaviour b) list.Add(b);
		return list;
	}

	// Skips what a reload in this frame removed.
	static void Call(MonoBehaviour b, string method){
		if (GameObject.level.Contains(b.gameObject)) b.GetType().GetMethod(method)?.Invoke(b,null);
	}
}
}
