/// <summary>
/// Static, so a change here outlasts loads and tests.
/// </summary>
public class Player {
public static int Speed=0; //the ship's own speed, added to its shots'
public static int FireRate=1; //whole seconds between energy shots
}
