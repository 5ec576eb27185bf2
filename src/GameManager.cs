/// <summary>
/// The level flags of the whole run: one instance, made on first use. It is a plain class that no
/// scene holds, so its flags carry across scene loads.
/// </summary>
public class GameManager {

	static GameManager instance = null;

	public static GameManager Instance {
		get{
			if (instance == null) {
				instance = new GameManager ();
			}
			return instance;
		}
	}

	public bool Fire1, Fire2, Fire3, Fire4, Fire5, FireAll;
	public bool Picker;
	public bool Crane;
	public bool Stops, StopsF, StealsSet, HookStop;
}
