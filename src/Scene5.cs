/*
 * Runs one level as a fixed chain of tween steps, where calls that pass a method name and this
 * object continue into that method. The chain runs from the first helicopter's steel drop through
 * the sand and cement pours and the mixer to three tower placements. Update polls two proximity
 * checks that end the player-steered phases. State is shared through GameManager flags (Stops,
 * StopsF, Picker, StealsSet, HookStop) and the Items counter, which picks GroundTower1 to 3 in
 * turn. Every object is reached by name through GameObject.Find, so scene object names must match
 * these strings.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;public class Scene5 : MonoBehaviour {    
/// <summary>
/// Slot being filled, starting at 1; AgainHalicopterSet raises it after each pick and ends the
/// placement phase once it passes 3.
/// </summary>
public int Items;
	public bool Hali1Stop;
	public bool Hali2Stop;
	/// <summary>
	/// Instance whose methods drive the tweens used throughout; its calls take GameObject names as
	/// strings.
	/// </summary>
	iTweens ITween=new iTweens();

	/// <summary>
	/// Hides the shared Arrow and stops its tween, removes any down or left effect so only the new
	/// DownArrowEffect drives it, moves it to (pX, pY), then shows it again; SandPackD and
	/// CmntPackD both place it at (-8.326, -0.51).
	/// </summary>
	public void downArrow (float pX,float pY){
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		iTween.Stop(GameObject.Find("Arrow"));
		if(GameObject.Find("Arrow").GetComponent<DownArrowEffect>()!=null){
			Destroy(GameObject.Find("Arrow").GetComponent<DownArrowEffect>());
		}
		if(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>()!=null){
			Destroy(GameObject.Find("Arrow").GetComponent<LeftArrowEffect>());
		}
		GameObject.Find("Arrow").transform.position = new Vector2(pX,pY);
		GameObject.Find("Arrow").AddComponent<DownArrowEffect>();
		GameObject.Find("Arrow").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
	}

	/// <summary>
	/// Resets the GameManager flags first: Stops and StopsF false let Stopr and Stopr2B pause the
	/// helicopters, Picker true arms the tower check in Update, and StealsSet false keeps the steel
	/// check idle until BtnsAL.
	/// </summary>
	void Start () {
		Hali1Stop = true;
		Hali2Stop = true;
		GameManager.Instance.Stops=false;
		GameManager.Instance.StopsF=false;

		GameObject.Find("Halicopter").GetComponent<Animator>().speed = 100;
		GameObject.Find("Halicopter2").GetComponent<Animator>().speed = 100;
		GameObject.Find("HomeBg2").transform.Rotate(new Vector3(0f,0f,0f));
		// The three end-menu backgrounds spin in a loop toward -1080 degrees on z at speed 45,
		// ready for when BtnsM slides them in.
		iTween.RotateTo(GameObject.Find("HomeBg2"),iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",45f,"easeType",iTween.EaseType.linear));

		GameObject.Find("ReplayBg2").transform.Rotate(new Vector3(0f,0f,0f));
		iTween.RotateTo(GameObject.Find("ReplayBg2"),iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",45f,"easeType",iTween.EaseType.linear));

		GameObject.Find("RateBg2").transform.Rotate(new Vector3(0f,0f,0f));
		iTween.RotateTo(GameObject.Find("RateBg2"),iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",45f,"easeType",iTween.EaseType.linear));

		Items=1;
		GameManager.Instance.Picker=true;
        GameManager.Instance.StealsSet = false;
		GameManager.Instance.HookStop=false;
		// Piker stays unclickable until Update finds GroundTower over the current slot.
		GameObject.Find("Piker").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("Piker").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("pipe-cement-5").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);

		// StealSet is parented to Hook at a fixed local offset so it travels with the hook while
		// the player steers; Update reparents it to Scene5 when it lands.
		GameObject.Find("StealSet").transform.parent = GameObject.Find("Hook").transform;
		GameObject.Find("StealSet").transform.localPosition = new Vector3(-0.2324805f,-0.363f,0f);
		GameObject.Find("Steal").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("Ceament").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		// Ceament starts here with 0,0 and is only grown to 1,1 in MixerAnim.
		ITween.LocalScale("Ceament",0,0);
		GameObject.Find("GroundTower1").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("GroundTower2").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("GroundTower3").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		// First step of the chain: Halicopter flies to (-6.71, 1.83), then ControlerM runs; its
		// speed is 75 times the frame time of this single call.
		ITween.MovesSpeed("Halicopter",-6.71f,1.83f,75f * Time.deltaTime,0f,iTween.EaseType.linear,"ControlerM",gameObject);


	}
	
	/// <summary>
	/// Slides the first control set in with delays 0.5, 0.6 and 0.7 so they arrive staggered; only
	/// the Joystick tween, started last, continues into BtnsAL.
	/// </summary>
	void ControlerM(){
		ITween.Moves("BackBtn",-4.216246f,-2.67f,1f,0.5f,iTween.EaseType.easeOutElastic);
		ITween.Moves("FarwerdBtn",-3.25f,-2.67f,1f,0.6f,iTween.EaseType.easeOutElastic);
		ITween.Moves("Circles",2.144982f,-2.374944f,1f,0.7f,iTween.EaseType.easeOutElastic);
		ITween.Moves("Joystick",2.144982f,-2.35217f,1f,0.7f,iTween.EaseType.easeOutElastic,"BtnsAL",gameObject);

	}
	/// <summary>
	/// Hands control to the player: StealsSet true starts the steel check in Update, Drag3Control
	/// makes Circles draggable, and Steal shows faintly at alpha 0.3 until Update makes it opaque.
	/// </summary>
	void BtnsAL(){
		GameManager.Instance.StealsSet=true;
			GameManager.Instance.HookStop=true;
			GameObject.Find("Circles").AddComponent<Drag3Control>();
		GameObject.Find("Steal").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.3f);

	}
	/// <summary>
	/// Faces the helicopter with x scale -1, resumes any paused tween and flies it to x -1.46; Back
	/// mirrors this with scale 1 toward x -7.72.
	/// </summary>
	void Next(){
		ITween.LocalScale("Halicopter",-1f,1f);
		iTween.Resume (GameObject.Find("Halicopter"));
		ITween.MovesSpeed("Halicopter",-1.46f,1.83f,75f*Time.deltaTime,0f,iTween.EaseType.linear);
	}
	void Back(){
		ITween.LocalScale("Halicopter",1f,1f);
		iTween.Resume (GameObject.Find("Halicopter"));
		ITween.MovesSpeed("Halicopter",-7.72f,1.83f,75f*Time.deltaTime,0f,iTween.EaseType.linear);
	}
	/// <summary>
	/// Pauses only while Stops is false; once the steel lands Update sets Stops true, so the
	/// flights that follow cannot be paused.
	/// </summary>
	void Stopr(){
		if(GameManager.Instance.Stops==false){
			iTween.Pause (GameObject.Find("Halicopter"));
		}
	}
	/// <summary>
	/// Runs once the hook has moved: the helicopter leaves to x -16.18 at 200 times frame time,
	/// then TruckM brings the truck.
	/// </summary>
	void HalicopterBM(){
		ITween.LocalScale("Halicopter",1f,1f);
		ITween.MovesSpeed("Halicopter",-16.18f,1.83f,200*Time.deltaTime,0f,iTween.EaseType.linear,"TruckM",gameObject);
	}
	/// <summary>
	/// Tyres 1 to 3 spin in a loop toward -1080 degrees while the truck drives to (-8.17, 0.57)
	/// over 2 seconds; SandPackM stops them on arrival.
	/// </summary>
	void TruckM(){
		for(int i=1;i<=3;i++){
		GameObject.Find("Tyre"+i).transform.Rotate(new Vector3(0f,0f,0f));
		iTween.RotateTo(GameObject.Find("Tyre"+i),iTween.Hash("z",-1080f,"loopType",iTween.LoopType.loop,"speed",200f,"easeType",iTween.EaseType.linear));
		}
		ITween.Moves("Truck",-8.17f,0.57f,2f,0f,iTween.EaseType.linear,"SandPackM",gameObject);
	}
	/// <summary>
	/// Stops the tyre loops, places DepthMask, and drops Sand to (-8.33, -1.31) before SandPackD.
	/// </summary>
	void SandPackM(){
		for(int i=1;i<=3;i++){
		iTween.Stop(GameObject.Find("Tyre"+i));
		}
		GameObject.Find("DepthMask").transform.localPosition=new Vector3(-0.8143756f,6.46f,0f);
		ITween.Moves("Sand",-8.33f,-1.31f,1f,0f,iTween.EaseType.easeOutElastic,"SandPackD",gameObject);
	}
	/// <summary>
	/// Points the arrow at the sand pack and makes it draggable; the pour itself runs from SandRot.
	/// </summary>
	void SandPackD(){
	downArrow(-8.326f,-0.51f);
		GameObject.Find("Sand").AddComponent<Drag>();
	}
	/// <summary>
	/// Forces landscape-left every frame, then polls the steel check and the tower check.
	/// </summary>
	void Update () {
		Screen.orientation = ScreenOrientation.LandscapeLeft;	
		// Steel check fires when StealSet is within 0.5 of Steal on both axes, bounds excluded;
		// e.g. Steal at (1, 2) and StealSet at (1.3, 1.6) match, while (1.5, 2) does not since 1.5
		// is not below 1.5.
		if(GameManager.Instance.StealsSet==true){
			if(GameObject.Find("StealSet").transform.position.x>GameObject.Find("Steal").transform.position.x-0.5f){
				if(GameObject.Find("StealSet").transform.position.y>GameObject.Find("Steal").transform.position.y-0.5f){
					if(GameObject.Find("StealSet").transform.position.x<GameObject.Find("Steal").transform.position.x+0.5f){
						if(GameObject.Find("StealSet").transform.position.y<GameObject.Find("Steal").transform.position.y+0.5f){
							// Stops true keeps Stopr from pausing the flights started below; the
							// buttons and the Circles drag are removed so the player can no longer
							// steer.
							GameManager.Instance.Stops=true;
							GameManager.Instance.HookStop=false;
							GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled=false;
							GameObject.Find("BackBtn").GetComponent<BoxCollider>().enabled=false;
							GameObject.Find("FarwerdBtn").GetComponent<tk2dButton>().enabled=false;
							GameObject.Find("FarwerdBtn").GetComponent<BoxCollider>().enabled=false;
							Destroy(GameObject.Find("Circles").GetComponent<Drag3Control>());
							Destroy(GameObject.Find("Circles").GetComponent<BoxCollider>());
							GameObject.Find("Circles").transform.localPosition = new Vector3(2.144982f,-2.374944f,10f);
							// StealSet is detached from Hook and hidden while Steal turns opaque,
							// so the hook retracts without carrying it.
							GameObject.Find("StealSet").transform.parent = GameObject.Find("Scene5").transform;
							GameObject.Find("StealSet").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
							GameObject.Find("Steal").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
							ITween.Moves("BackBtn",-3.976245f,-4.76f,1f,0.5f,iTween.EaseType.easeInElastic);
							ITween.Moves("FarwerdBtn",-3.01f,-4.76f,1f,0.6f,iTween.EaseType.easeInElastic);
							ITween.Moves("Circles",2.384982f,-5.33f,1f,0.7f,iTween.EaseType.easeInElastic);
							ITween.Moves("Joystick",2.384982f,-5.33f,1f,0.7f,iTween.EaseType.easeInElastic);
							ITween.MovesSpeed("Halicopter",-3.97f,1.83f,200*Time.deltaTime,0f,iTween.EaseType.linear);
							// The hook's return leads into HalicopterBM; the helicopter tween
							// above has no follow-up.
							ITween.MovesSpeed("Hook",-0.4215198f,-1.36f,70*Time.deltaTime,0f,iTween.EaseType.linear,"HalicopterBM",gameObject);
							// Clearing StealsSet makes this block run at most once per arming.
							GameManager.Instance.StealsSet=false;

						}}}}}
		// Tower check: Piker becomes clickable only while GroundTower lies within 0.5 of slot
		// GroundTower+Items, the same open box as the steel check.
		if(GameManager.Instance.Picker==true){
			if(GameObject.Find("GroundTower").transform.position.x > GameObject.Find("GroundTower"+Items).transform.position.x-0.5f){
				if(GameObject.Find("GroundTower").transform.position.y > GameObject.Find("GroundTower"+Items).transform.position.y-0.5f){
					if(GameObject.Find("GroundTower").transform.position.x < GameObject.Find("GroundTower"+Items).transform.position.x+0.5f){
						if(GameObject.Find("GroundTower").transform.position.y < GameObject.Find("GroundTower"+Items).transform.position.y+0.5f){
							Debug.Log("Set3");
							GameObject.Find("Piker").GetComponent<tk2dButton>().enabled=true;
							GameObject.Find("Piker").GetComponent<BoxCollider>().enabled=true;
							// ButtonEffect is added only if absent, so matching frames do not
							// stack it.
							if(GameObject.Find("Piker").GetComponent<ButtonEffect>()==null){
								GameObject.Find("Piker").AddComponent<ButtonEffect>();	
							}
							// Leaving Update here means the disabling code below runs only on
							// frames with no match.
							return;
						}}}}
			// Off target, any button effect is removed, Piker's tween stopped, its rotation reset
			// to zero and the button disabled again.
			if(GameObject.Find("Piker").GetComponent<ButtonEffect>()!=null){
				Destroy(GameObject.Find("Piker").GetComponent<ButtonEffect>());	
				iTween.Stop(GameObject.Find("Piker"));
				GameObject.Find("Piker").transform.localRotation = Quaternion.Euler(0,0,0);
			}
			GameObject.Find("Piker").GetComponent<tk2dButton>().enabled=false;
			GameObject.Find("Piker").GetComponent<BoxCollider>().enabled=false;
		}
	}
	/// <summary>
	/// Tips Sand to 53.3 degrees over 1 second; SandP then plays particles for one second before
	/// SandParticleStop tips it back and SandBM moves it away.
	/// </summary>
	public void SandRot(){
		ITween.Rotations("Sand",53.3f,1f,0f,iTween.EaseType.linear,"SandP",gameObject);
	}

	void SandP() {
		GameObject.Find("SandParticles").GetComponent<ParticleSystem>().Play ();
		StartCoroutine(SandParticleStop());
	}

	IEnumerator SandParticleStop() {
		yield return new WaitForSeconds(1f);
		GameObject.Find("SandParticles").GetComponent<ParticleSystem>().Stop ();
		ITween.Rotations("Sand",0f,1f,0f,iTween.EaseType.linear,"SandBM",gameObject);
	}


	void SandBM(){
		// Integer Random.Range excludes its upper bound, so this picks TaskP1 to TaskP13 and the
		// sounds below from Front1 to Front7 and Task1 to Task7.
		GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
		GameObject.Find("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		// Sand leaves to (-10.511, -1.101) and the cement pack follows in CmntM.
		ITween.Moves("Sand",-10.511f,-1.101f,1f,0f,iTween.EaseType.easeInElastic,"CmntM",gameObject);
	}
	/// <summary>
	/// The cement pack repeats the sand steps: drop in, arrow and Drag, a tip from CmntRot, one
	/// second of particles, tip back, feedback and exit.
	/// </summary>
	void CmntM(){
		ITween.Moves("Cmnt",-8.33f,-1.31f,1f,0f,iTween.EaseType.easeOutElastic,"CmntPackD",gameObject);
	}
	void CmntPackD(){
	downArrow(-8.326f,-0.51f);
		GameObject.Find("Cmnt").AddComponent<Drag>();
	}
	public void CmntRot(){
		ITween.Rotations("Cmnt",53.3f,1f,0f,iTween.EaseType.linear,"CmntP",gameObject);
	}
	void CmntP() {
		GameObject.Find("CmntParticles").GetComponent<ParticleSystem>().Play ();
		StartCoroutine(CmntParticleStop());
	}
	
	IEnumerator CmntParticleStop() {
		yield return new WaitForSeconds(1f);
		GameObject.Find("CmntParticles").GetComponent<ParticleSystem>().Stop ();
		ITween.Rotations("Cmnt",0f,1f,0f,iTween.EaseType.linear,"CmntBM",gameObject);
	}
	void CmntBM(){
		GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
		GameObject.Find("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		// Unlike SandBM, this exit leads to MixerAnim instead of another pack.
		ITween.Moves("Cmnt",-10.511f,-1.101f,1f,0f,iTween.EaseType.easeInElastic,"MixerAnim",gameObject);
	}
	/// <summary>
	/// Plays the Roll animation and shows the pipe and Ceament, growing Ceament to 1,1 over 8
	/// seconds after a 0.5 second delay before CmntTruckB.
	/// </summary>
	void MixerAnim(){
	GameObject.Find("Roll").GetComponent<tk2dSpriteAnimator>().Play();
	GameObject.Find("pipe-cement-5").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
	GameObject.Find("Ceament").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		ITween.Scales("Ceament",1f,1f,8f,0.5f,iTween.EaseType.linear,"CmntTruckB",gameObject);
	}
	/// <summary>
	/// Stops the mixer and hides the pipe while Ceament stays shown; tyres now spin toward +1080,
	/// opposite to their arrival, as the truck leaves to x -12.06.
	/// </summary>
	void CmntTruckB(){
	GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
	GameObject.Find("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
	GameObject.Find("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find("Roll").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("pipe-cement-5").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		for(int i=1;i<=3;i++){
			GameObject.Find("Tyre"+i).transform.Rotate(new Vector3(0f,0f,0f));
			iTween.RotateTo(GameObject.Find("Tyre"+i),iTween.Hash("z",1080f,"loopType",iTween.LoopType.loop,"speed",200f,"easeType",iTween.EaseType.linear));
		}
		ITween.Moves("Truck",-12.06f,0.57f,2f,0f,iTween.EaseType.linear,"OthreHalicopterM",gameObject);
	}
	/// <summary>
	/// The second helicopter flies to (-7.81, 1.37), then Controler2M opens the tower phase.
	/// </summary>
	void OthreHalicopterM(){
		ITween.MovesSpeed("Halicopter2",-7.81f,1.37f,75*Time.deltaTime,0f,iTween.EaseType.linear,"Controler2M",gameObject);
	}
	/// <summary>
	/// Highlights slot GroundTower+Items at alpha 0.4 and slides in the second control set plus
	/// Piker, ending in Btns2AL, which makes Circle2 draggable.
	/// </summary>
	void Controler2M(){
		GameObject.Find("GroundTower"+Items).GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.4f);
		ITween.Moves("Back2Btn",-4.216246f,-2.67f,1f,0.5f,iTween.EaseType.easeOutElastic);
		ITween.Moves("Farwerd2Btn",-3.25f,-2.67f,1f,0.6f,iTween.EaseType.easeOutElastic);
		ITween.Moves("Circle2",2.144982f,-2.374944f,1f,0.7f,iTween.EaseType.easeOutElastic);
		ITween.Moves("Joystick2",2.144982f,-2.35217f,1f,0.7f,iTween.EaseType.easeOutElastic);
		ITween.Moves("Piker",3.6f,-2.35f,1f,0.8f,iTween.EaseType.easeOutElastic,"Btns2AL",gameObject);
	}
	void Btns2AL(){
		GameObject.Find("Circle2").AddComponent<Drag4Control>();
	}
	/// <summary>
	/// Like Next for Halicopter2, but keeps its current local y while moving to x -1.36; Back2B
	/// goes to x -8.33.
	/// </summary>
	void Next2B(){
		ITween.LocalScale("Halicopter2",-1f,1f);
		iTween.Resume (GameObject.Find("Halicopter2"));
		ITween.MovesSpeed("Halicopter2",-1.36f,GameObject.Find("Halicopter2").transform.localPosition.y,75f*Time.deltaTime,0f,iTween.EaseType.linear);
	}
	void Back2B(){
		ITween.LocalScale("Halicopter2",1f,1f);
		iTween.Resume (GameObject.Find("Halicopter2"));
		ITween.MovesSpeed("Halicopter2",-8.33f,GameObject.Find("Halicopter2").transform.localPosition.y,75f*Time.deltaTime,0f,iTween.EaseType.linear);
	}
	/// <summary>
	/// Pauses only while StopsF is false; ObjectPick sets it true so the carry flight cannot be
	/// paused, and AllBtnAl clears it.
	/// </summary>
	void Stopr2B(){
		if(GameManager.Instance.StopsF==false){
			iTween.Pause (GameObject.Find("Halicopter2"));
		}
	}
	/// <summary>
	/// Completes one placement: random feedback, Piker and the second controls disabled, slot Items
	/// fully shown, the carried GroundTower and Crop hidden, and Halicopter2 flown to (-11.43,
	/// 0.59) before AgainHalicopterSet; Picker false halts the tower check meanwhile.
	/// </summary>
	void ObjectPick(){
		GameObject.Find("TaskP"+Random.Range(1,14)).GetComponent<ParticleSystem>().Play();
		GameObject.Find("Front"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		GameObject.Find("Task"+Random.Range(1,8)).GetComponent<AudioSource>().Play();
		Destroy (GameObject.Find("Piker").GetComponent<ButtonEffect>());
		iTween.Stop(GameObject.Find("Piker"));
		GameObject.Find("Piker").transform.localRotation = Quaternion.Euler(0,0,0);
		GameManager.Instance.Picker=false;
		GameManager.Instance.StopsF=true;
		GameObject.Find("Piker").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("Piker").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("GroundTower"+Items).GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("GroundTower").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		GameObject.Find("Crop").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0f);
		// These button tweens are paused here and resumed in AllBtnAl.
		iTween.Pause(GameObject.Find("Back2Btn"));
		iTween.Pause(GameObject.Find("Farwerd2Btn"));
		GameObject.Find("Back2Btn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("Back2Btn").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("Farwerd2Btn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("Farwerd2Btn").GetComponent<BoxCollider>().enabled=false;
		Destroy(GameObject.Find("Circle2").GetComponent<Drag4Control>());
		Destroy(GameObject.Find("Circle2").GetComponent<BoxCollider>());
		GameObject.Find("Circle2").transform.localPosition = new Vector3(2.144982f,-2.374944f,10f);
		ITween.LocalScale("Halicopter2",1f,1f);
		ITween.MovesSpeed("Halicopter2",-11.43f,0.59f,100*Time.deltaTime,0f,iTween.EaseType.linear,"AgainHalicopterSet",gameObject);
	}
	/// <summary>
	/// Advances Items; e.g. after the third pick it goes from 3 to 4, so the controls and Piker
	/// slide off and BtnsM shows the menu, otherwise GroundTower and Crop reappear and the
	/// helicopter returns to (-7.81, 1.37) for the next slot.
	/// </summary>
	void AgainHalicopterSet(){
		Items=Items+1;
		if(Items>3){
			ITween.Moves("Back2Btn",-3.976245f,-4.76f,1f,0.5f,iTween.EaseType.easeInElastic);
			ITween.Moves("Farwerd2Btn",-3.01f,-4.76f,1f,0.6f,iTween.EaseType.easeInElastic);
			ITween.Moves("Circle2",2.384982f,-5.33f,1f,0.7f,iTween.EaseType.easeInElastic);
			ITween.Moves("Joystick2",2.384982f,-5.33f,1f,0.7f,iTween.EaseType.easeInElastic);
			ITween.Moves("Piker",3.6f,-5.63f,1f,0.7f,iTween.EaseType.easeInElastic,"BtnsM",gameObject);
		}else{
			ITween.LocalScale("Halicopter2",-1f,1f);
		GameObject.Find("GroundTower").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		GameObject.Find("Crop").GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,1f);
		ITween.MovesSpeed("Halicopter2",-7.81f,1.37f,75*Time.deltaTime,0f,iTween.EaseType.linear,"AllBtnAl",gameObject);
		}
	}
	/// <summary>
	/// Re-arms the next placement: clears StopsF, resumes and re-enables the second buttons,
	/// highlights the new slot, gives Circle2 a fresh Drag4Control after ObjectPick destroyed the
	/// last, and sets Picker so Update checks again.
	/// </summary>
	void AllBtnAl(){
		GameManager.Instance.StopsF=false;
		iTween.Resume(GameObject.Find("Back2Btn"));
		iTween.Resume(GameObject.Find("Farwerd2Btn"));
		GameObject.Find("GroundTower"+Items).GetComponent<SpriteRenderer>().color = new Color(1f,1f,1f,0.4f);
		GameObject.Find("Back2Btn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("Back2Btn").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("Farwerd2Btn").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("Farwerd2Btn").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("Circle2").AddComponent<Drag4Control>();
		GameManager.Instance.Picker=true;
	}
	/// <summary>
	/// End of level: calls the ad display on TsAdsManager, then slides in the home, replay and rate
	/// backgrounds with delays 0.2, 0.3 and 0.4.
	/// </summary>
	void BtnsM(){
		TsAdsManager.ShowChartboost ();
		ITween.Moves("HomeBg",-8.36f,0.36f,1f,0.2f,iTween.EaseType.easeOutElastic);
		ITween.Moves("ReplayBg",-8.36f,-1.07f,1f,0.3f,iTween.EaseType.easeOutElastic);
		ITween.Moves("RateBg",-8.36f,-2.41f,1f,0.4f,iTween.EaseType.easeOutElastic);
	}
	/// <summary>
	/// Loads build index 0; ReplayBtn loads index 1.
	/// </summary>
	void HomeBtn() {
		SceneManager.LoadScene(0);
	}
	void ReplayBtn() {
		SceneManager.LoadScene(1);
	}
	void RateBtn() {
		TsAdsManager.RateUs ();
	}
}
