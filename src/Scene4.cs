/*
 * Runs a five-round pickup level. The helicopter's hook is steered onto objects named NuclearD1 to
 * NuclearD5 in turn, and the pick button carries each one to a drop point. After the fifth drop,
 * BackBtn, FarwerdBtn, Circles, Joystick and Piker are tweened to new positions. Items is the
 * round counter shared by Update, ObjectPick, TruckBM and AllControllAl, and
 * GameManager.Instance.Picker gates the proximity test. Each round goes: Update enables the
 * button, then ObjectPick, then a helicopter tween naming TruckBM, then a return tween ending in
 * AllControllAl, which re-arms the next round.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Scene4 : MonoBehaviour {
	/// <summary>
	/// Current target number; round n looks up "NuclearD"+n, so it runs 1 to 5 and only passes 5
	/// after the last drop.
	/// </summary>
	public int Items;
	/// <summary>
	/// Helicopter local position saved at pickup; TruckBM returns to it with islocal true, so both
	/// sides use local space.
	/// </summary>
	public Vector3 Positions;
	/// <summary>
	/// True while carrying, which makes Stopr do nothing.
	/// </summary>
	public bool Stops;
	/// <summary>
	/// False while carrying, which makes Next and Back ignore input.
	/// </summary>
	public bool Hali1BtnStop;
	iTweens ITween=new iTweens();
	/// <summary>
	/// Resets the guide arrow at (pX,pY): it is hidden, its tweens are stopped and any left or down
	/// effect is removed before one DownArrowEffect is added and the arrow is shown again.
	/// </summary>
	public void downArrow(float pX,float pY){
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color=new Color(1f,1f,1f,0f);//箭头消失
		iTween.Stop(GameObject.Find("Arrow"));
		if (GameObject.Find ("Arrow").GetComponent<DownArrowEffect> () != null) {
			Destroy(GameObject.Find ("Arrow").GetComponent<DownArrowEffect>());
		}
		if (GameObject.Find ("Arrow").GetComponent<LeftArrowEffect> () != null) {
			Destroy(GameObject.Find ("Arrow").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find ("Arrow").transform.position=new Vector2 (pX,pY);//箭头位置
		GameObject.Find ("Arrow").AddComponent<DownArrowEffect>();//箭头动画
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color=new Color(1f,1f,1f,1f);//箭头显示
	}
	// Use this for initialization
	void Start () {
		Stops = false;
		Hali1BtnStop = true;
		GameObject.Find ("Halicopter").GetComponent<Animator> ().speed=100;
		GameObject.Find ("NextBg").transform.Rotate(new Vector3(0f,0f,0f));
		// Turns NextBg to -1080 degrees (three full turns) at a linear speed and loops; Next2Bg
		// below turns the opposite way.
		iTween.RotateTo(GameObject.Find("NextBg"), iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed", 45f, "easeType", iTween.EaseType.linear));//翻动
		GameObject.Find ("Next2Bg").transform.Rotate(new Vector3(0f,0f,0f));
		iTween.RotateTo(GameObject.Find("Next2Bg"), iTween.Hash("z",1080f,"loopType",iTween.LoopType.loop,"speed", 45f, "easeType", iTween.EaseType.linear));//翻动
		Items = 1;
		// Picker true lets Update start testing the hook, while the pick button stays off until
		// the hook is close.
		GameManager.Instance.Picker = true;
		GameObject.Find ("Piker").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Piker").GetComponent<BoxCollider> ().enabled = false;
		downArrow (-5.49f, -0.74f);
	}
	void Next(){
		if (Hali1BtnStop) {
		// The x scale of -1 faces the helicopter one way and Back uses 1; Resume undoes a pause
		// left by Stopr before the new tween starts.
		ITween.LocalScale("Halicopter",-1f,1f);
		iTween.Resume(GameObject.Find("tk2dCamera"));
		iTween.Resume(GameObject.Find("Halicopter"));
		// Speed comes from the frame time at the call, e.g. deltaTime 0.02 gives 75 × 0.02 = 1.5.
		ITween.MovesSpeed("tk2dCamera",4.81f, 0f, 75f * Time.deltaTime, 0.0f,iTween.EaseType.linear,string.Empty,gameObject);
		// TyresStop is passed by name together with this object.
		ITween.MovesSpeed("Halicopter",7.44f, 1.65f, 75f * Time.deltaTime, 0.0f,iTween.EaseType.linear,"TyresStop",gameObject);
		}
	}
	void Back(){
		if (Hali1BtnStop) {
		ITween.LocalScale("Halicopter",1f,1f);
		iTween.Resume(GameObject.Find("tk2dCamera"));
		iTween.Resume(GameObject.Find("Halicopter"));
		ITween.MovesSpeed("tk2dCamera",-4.75f, 0f, 75f * Time.deltaTime, 0.0f,iTween.EaseType.linear,string.Empty,gameObject);
		ITween.MovesSpeed("Halicopter",-7.53f, 1.65f, 75f * Time.deltaTime, 0.0f,iTween.EaseType.linear,"TyresStop",gameObject);
		}
	}
	void Stopr(){
		if (!Stops) {
					// Only pauses when nothing is carried, since ObjectPick sets Stops true.
					iTween.Pause (GameObject.Find ("tk2dCamera"));
					iTween.Pause (GameObject.Find ("Halicopter"));
				}
	}
	void Update(){
		Screen.orientation=ScreenOrientation.LandscapeLeft;//错误关闭竖屏
		if (GameManager.Instance.Picker) {
			// The hook counts as over the target when both x and y lie strictly within 0.5 units;
			// with the target at (2,1), a hook at (2.4,0.7) passes and (2.5,1) fails.
			if(GameObject.Find("Hook").transform.position.x > GameObject.Find("NuclearD"+Items).transform.position.x-0.5f
			                    && GameObject.Find("Hook").transform.position.y>GameObject.Find("NuclearD"+Items).transform.position.y-0.5f
			                    && GameObject.Find("Hook").transform.position.x< GameObject.Find("NuclearD"+Items).transform.position.x+0.5f
			                    && GameObject.Find("Hook").transform.position.y<GameObject.Find("NuclearD"+Items).transform.position.y+0.5f){
				Debug.Log("Set3");
				GameObject.Find("Piker").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find("Piker").GetComponent<BoxCollider>().enabled = true;
				// Added only once, so the effect is not stacked every frame while the hook stays
				// in range.
				if(GameObject.Find("Piker").GetComponent<ButtonEffect>()==null){
					GameObject.Find("Piker").AddComponent<ButtonEffect>();
				}
			}else{
				// Leaving range removes the effect, stops its tween and zeroes the rotation so the
				// button is not left tilted.
				if(GameObject.Find("Piker").GetComponent<ButtonEffect>()!=null){
					
					Destroy(GameObject.Find("Piker").GetComponent<ButtonEffect>());
					iTween.Stop(GameObject.Find("Piker"));
					GameObject.Find("Piker").transform.localRotation = Quaternion.Euler(0, 0, 0);
					
				}
				GameObject.Find("Piker").GetComponent<tk2dButton>().enabled = false;
				GameObject.Find("Piker").GetComponent<BoxCollider>().enabled = false;
			
			}
		}
	}
	void ObjectPick(){
		Hali1BtnStop = false;
		Stops =true;
		// Integer Random.Range excludes the max, so this picks TaskP1 to TaskP13, and the next two
		// lines pick Front1 to Front7 and Task1 to Task7.
		GameObject.Find ("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Task"+Random.Range(1,8)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Arrow").GetComponent<SpriteRenderer> ().color=new Color(1f,1f,1f,0f);//箭头消失
		// Saved before the helicopter moves, as the return point.
		Positions = GameObject.Find ("Halicopter").transform.localPosition;
			Destroy(GameObject.Find("Piker").GetComponent<ButtonEffect>());
			iTween.Stop(GameObject.Find("Piker"));
			GameObject.Find("Piker").transform.localRotation = Quaternion.Euler(0, 0, 0);		
		// Cleared so Update stops re-enabling the button while carrying.
		GameManager.Instance.Picker = false;
		GameObject.Find ("Piker").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Piker").GetComponent<BoxCollider> ().enabled = false;
		// Parenting to Hook and then zeroing the local position snaps the object onto the hook so
		// it follows the helicopter.
		GameObject.Find ("NuclearD"+Items).transform.parent=GameObject.Find("Hook").transform;
		GameObject.Find ("NuclearD"+Items).transform.localPosition=new Vector3(0f,0f,0f);
		iTween.Pause (GameObject.Find ("BackBtn"));
		iTween.Pause (GameObject.Find ("FarwerdBtn"));
		iTween.Pause (GameObject.Find ("tk2dCamera"));
		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled=false;
		GameObject.Find ("BackBtn").GetComponent<BoxCollider> ().enabled = false;
		GameObject.Find ("FarwerdBtn").GetComponent<tk2dButton> ().enabled=false;
		GameObject.Find ("FarwerdBtn").GetComponent<BoxCollider> ().enabled = false;
		// Dragging on Circles is removed and the control is snapped back to its rest position.
		Destroy(GameObject.Find("Circles").GetComponent<Drag2Control>());
		Destroy(GameObject.Find("Circles").GetComponent<BoxCollider>());
		GameObject.Find ("Circles").transform.localPosition=new Vector3(2.384982f,-2.374944f,10);
		ITween.LocalScale("Halicopter",-1f,1f);
		if (Items == 1) {
			// Every branch flies to (11.98,1.65) at 200 × deltaTime and names TruckBM.
			ITween.MovesSpeed("Halicopter",11.98f, 1.65f, 200f * Time.deltaTime, 0.0f,iTween.EaseType.linear,"TruckBM",gameObject);
		} else if (Items == 2) {
			ITween.MovesSpeed("Halicopter",11.98f, 1.65f, 200f * Time.deltaTime, 0.0f,iTween.EaseType.linear,"TruckBM",gameObject);
		} else {
			ITween.MovesSpeed("Halicopter",11.98f, 1.65f, 200f * Time.deltaTime, 0.0f,iTween.EaseType.linear,"TruckBM",gameObject);
		}
	}
	void TruckBM(){
		// Reparenting to Scene4 leaves the object at the drop point when the helicopter flies off;
		// the counter then advances to the next target.
		GameObject.Find ("NuclearD"+Items).transform.parent=GameObject.Find("Scene4").transform;
		Items++;
		// Only true after the fifth drop; the delays from 0.5 to 0.8 stagger the tweens, and the
		// Piker tween names NextBtn.
		if (Items > 5) {
			ITween.Moves("BackBtn",-3.976245f, -4.76f, 1f, 0.5f,iTween.EaseType.easeInElastic,string.Empty,gameObject);
			ITween.Moves("FarwerdBtn",-3.01f, -4.76f, 1f, 0.6f,iTween.EaseType.easeInElastic,string.Empty,gameObject);
			ITween.Moves("Circles",2.384982f,-5.33f, 1f, 0.7f,iTween.EaseType.easeInElastic,string.Empty,gameObject);
			ITween.Moves("Joystick",2.384982f,-5.33f, 1f, 0.7f,iTween.EaseType.easeInElastic,string.Empty,gameObject);
			ITween.Moves("Piker",3.84f,-4.4f,1f,0.8f,iTween.EaseType.easeInElastic,"NextBtn",gameObject);
		} else if(Items==2){
			// For rounds 2 to 5 the helicopter flies back to Positions and AllControllAl runs on
			// arrival.
			iTween.MoveTo(GameObject.Find("Halicopter"),iTween.Hash("position",Positions, "speed",200f*Time.deltaTime, "islocal",true,"easetype", iTween.EaseType.linear,
			                                                        "oncomplete", "AllControllAl", "oncompletetarget", gameObject));
		}else if(Items==3){
			iTween.MoveTo(GameObject.Find("Halicopter"),iTween.Hash("position",Positions, "speed",200f*Time.deltaTime, "islocal",true,"easetype", iTween.EaseType.linear,
			                                                        "oncomplete", "AllControllAl", "oncompletetarget", gameObject));
		}else{
			iTween.MoveTo(GameObject.Find("Halicopter"),iTween.Hash("position",Positions, "speed",200f*Time.deltaTime, "islocal",true,"easetype", iTween.EaseType.linear,
			                                                        "oncomplete", "AllControllAl", "oncompletetarget", gameObject));
		}
	}
	/// <summary>
	/// Reverses the lockout set in ObjectPick and turns the proximity test back on.
	/// </summary>
	void AllControllAl(){
		Hali1BtnStop = true;
		Stops = false;
		iTween.Resume (GameObject.Find ("BackBtn"));
		iTween.Resume (GameObject.Find ("FarwerdBtn"));
		GameManager.Instance.Picker = true;
		// Each new Items value gets its own arrow spot; round 1's spot is set in Start.
		if(Items==2){
			downArrow(-5.49f,0.11f);
		}
		if(Items==3){
			downArrow(3.43f,-0.87f);
		}
		if(Items==4){
			downArrow(4.07f,-0.07f);
		}
		if(Items==5){
			downArrow(7.15f,-1.07f);
		}
		GameObject.Find ("BackBtn").GetComponent<tk2dButton> ().enabled=true;
		GameObject.Find ("BackBtn").GetComponent<BoxCollider> ().enabled = true;
		GameObject.Find ("FarwerdBtn").GetComponent<tk2dButton> ().enabled=true;
		GameObject.Find ("FarwerdBtn").GetComponent<BoxCollider> ().enabled = true;
		// Restores the drag control removed in ObjectPick.
		GameObject.Find ("Circles").AddComponent<Drag2Control>();
	}
	void NextBtn(){
		// Same random effect choice as ObjectPick, then Next is tweened in after a 0.2 delay.
		GameObject.Find ("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("Front"+Random.Range(1,8)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Task"+Random.Range(1,8)).GetComponent<AudioSource> ().Play ();
		ITween.Moves("Next",6.56f,-0.1f, 1f, 0.2f,iTween.EaseType.easeOutElastic,string.Empty,gameObject);
	}
	void NextScene(){
		// Loads by build index 5, so it depends on the Build Settings order.
		SceneManager.LoadScene(5);
	}
}
