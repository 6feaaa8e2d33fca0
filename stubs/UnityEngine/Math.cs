// Stand-in for the Unity engine: vectors, turns about z, and random numbers.
namespace UnityEngine {
public struct Vector3 {
	public float x, y, z;
	public static Vector3 up => new Vector3(0,1);

	public Vector3(float x, float y, float z=0){
		this.x=x; this.y=y; this.z=z;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x+b.x,a.y+b.y,a.z+b.z);
	public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x*d,a.y*d,a.z*d);
	public static float Distance(Vector3 a, Vector3 b) => System.MathF.Sqrt((a.x-b.x)*(a.x-b.x)+(a.y-b.y)*(a.y-b.y)+(a.z-b.z)*(a.z-b.z));
	// Equal within a small tolerance.
	public static bool operator ==(Vector3 a, Vector3 b) => Distance(a,b)<1e-5f;
	public static bool operator !=(Vector3 a, Vector3 b) => !(a==b);
	public override string ToString() => $"({x:0.##}, {y:0.##})";
}

// Turns about z only, all that this 2D game makes.
public struct Quaternion {
	public float z, w;
	internal float angle => (System.MathF.Atan2(z,w)*360/System.MathF.PI%360+360)%360;

	/// <summary>
	/// Euler here ignores its x and y arguments and turns about z alone, unlike Unity, which
	/// applies all three axes.
	/// </summary>
	public static Quaternion Euler(float x, float y, float z){
		float half=z*System.MathF.PI/360;
		return new Quaternion{z=System.MathF.Sin(half),w=System.MathF.Cos(half)};
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion{z=a.w*b.z+a.z*b.w,w=a.w*b.w-a.z*b.z};

	public static Vector3 operator *(Quaternion q, Vector3 v){
		float cos=q.w*q.w-q.z*q.z, sin=2*q.w*q.z;
		return new Vector3(v.x*cos-v.y*sin,v.x*sin+v.y*cos,v.z);
	}
}

public class Random {
	static System.Random rng=new System.Random();

	// Both ends included.
	public static float Range(float min, float max) => min+(max-min)*(float)(rng.Next(int.MaxValue)/(double)(int.MaxValue-1));
}
}
