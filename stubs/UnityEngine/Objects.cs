// Stand-in for the Unity engine: objects of the level and their components.
using System.Collections.Generic;

namespace UnityEngine {
public class Object {
	// Copies the object, its name, tag and components with their field values, into the level.
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation){
		var copy=new GameObject(original.name){tag=original.tag};
		copy.transform.position=position;
		copy.transform.rotation=rotation;
		foreach (var c in original.components){
			var k=(Component)c.MemberwiseClone();
			k.gameObject=copy;
			copy.components.Add(k);
		}
		return copy;
	}

	// The object leaves the level t seconds of game time later.
	public static void Destroy(GameObject obj, float t){
		obj.dies=Time.time+t;
	}
}

public class GameObject : Object {
	public static List<GameObject> level=new List<GameObject>(); //live objects, in order of creation
	public string name;
	public string tag="Untagged";
	public Transform transform=new Transform();
	internal List<Component> components=new List<Component>();
	internal float dies=float.PositiveInfinity;

	// A prefab stays out of the level until Instantiate copies it in.
	public GameObject(string name, bool prefab=false){
		this.name=name;
		if (!prefab) level.Add(this);
	}

	public static GameObject Find(string name){
		return level.Find(g => g.name==name);
	}

	public T AddComponent<T>() where T : Component, new(){
		var c=new T{gameObject=this};
		components.Add(c);
		return c;
	}

	public T GetComponent<T>() where T : Component {
		return (T)components.Find(c => c is T);
	}
}

public class Component : Object {
	public GameObject gameObject { get; internal set; }
	public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component {}

public class Collider2D : Component {}

public class Transform {
	public Vector3 position;
	public Quaternion rotation=Quaternion.Euler(0,0,0);
	public Vector3 eulerAngles => new Vector3(0,0,rotation.angle);

	// Moves in the object's own space, turned by its rotation.
	public void Translate(Vector3 v){
		position=position+rotation*v;
	}
}
}
