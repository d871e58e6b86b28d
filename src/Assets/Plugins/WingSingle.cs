/*
 * Flies a wingsuit player and runs its jump from the dive to the results screen. Each physics step
 * reads the stored score from GameController.pIDTX, raycasts for nearby terrain to award proximity
 * points and a near-pass multiplier, applies steering and trick input, and writes the score back.
 * A parachute input switches one-way into a canopy branch; a slow, upright collision then starts
 * the "Pouso" clip on wingsuitani, whose elapsed time drives canopy ground-snapping and, past 2.8
 * seconds, finishedP, which saves and uploads the result for OnGUI to draw. The flags onParachute,
 * openingP, pouso and finished advance in that order. Water triggers and other collisions spawn
 * the dead prefab and destroy this object.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class WingSingle : MonoBehaviour
{
	public Animation wingsuitani;
	/// <summary>
	/// Downward displacement subtracted from the position each step: reset to 0.6 while not diving,
	/// raised toward 1 while diving, and under canopy drifted toward 0.2, or down to 0.1 while
	/// braking; landing needs it below 0.21.
	/// </summary>
	public float speed = 0.6F;
	/// <summary>
	/// Velocity along transform.forward each step: 50 on reset, eased down to 10 under canopy, 1.5
	/// once landing begins.
	/// </summary>
	public float ForwardSpeed = 40;
	/// <summary>
	/// True while a trick clip plays; it blocks new tricks and the steering clips, and is cleared
	/// once wingsuitani stops playing.
	/// </summary>
	public bool manobra;
	public Transform dead;
	private bool isDead;
	
	public bool isMultiplayer;
	private bool onParachute;
	private bool openingP;
	public Transform parachutePref;
	public Transform parachuteScale;
	private SmoothFollow camDist;
	private bool pouso;
	private bool finished = true;
	/// <summary>
	/// Whole-second time at which the pending multiplier is cashed in; each near pass pushes it 3
	/// seconds ahead.
	/// </summary>
	private int bufferTrick;
	/// <summary>
	/// Near passes (under 7 units) counted in the current window; ptsArray is indexed with
	/// multiplier - 1, so only values 1 to 39 pay out.
	/// </summary>
	private int multiplier;
	/// <summary>
	/// Cooldown time that allows at most one multiplier increment per second.
	/// </summary>
	private int waitSec;
	public int[] ptsArray;
	public Transform Splash;
	private bool tibum;
	private AudioSource Music;
    private bool lockBody;
	public AudioClip[] Musics;
	public AudioClip musicClip;
    public Transform PauseMenu;
	public Transform[] ParachutePivots;
	/// <summary>
	/// Filled by ParaquedasJoint from children 1 to 7 of parachuteScale.
	/// </summary>
	private Transform[] ParachuteParts;
	private GameControl pointsCount;
	public Material colorMat;
	public Texture2D[] trophyTex;
	private int showTrophy;
	/// <summary>
	/// Ring count that CalcValores stores as the tier-1 requirement when the player falls short of
	/// it; zero hides the message.
	/// </summary>
	private int quantoFalta;
	private bool isBest;
	[NonSerialized]
	public static bool locked = true;
	public GUISkin Style;
	public AudioClip musicWIN;


	public virtual void  Start (){

        manobra = false;
        pouso = false;
		finished = false;
		camDist = (SmoothFollow) Camera.main.GetComponent("SmoothFollow");

		bufferTrick = (int) Time.time;
		multiplier = 0;
		showTrophy = 0;
		Music = (AudioSource) GameObject.FindGameObjectWithTag("pointsControl").GetComponent("AudioSource");
		quantoFalta = 0;
		isBest = false;
		Music.Stop();

		Music.volume = 1;
		// The integer overload of Random.Range excludes its upper bound, so only Musics[0] or
		// Musics[1] is picked.
		Music.clip = Musics[UnityEngine.Random.Range(0,2)];

		Music.Play();

		// ParachuteParts must be filled before FixedUpdate's landing code indexes it.
		ParaquedasJoint();
		pointsCount = (GameControl) GameObject.FindGameObjectWithTag("pointsControl").GetComponent("GameControl");
				
    }
	
	
	
	public virtual void  FixedUpdate (){
		// The score is decoded into a local here, changed during the step and written back at the
		// end; AddPoints writes the same field between steps.
		int score = UnityScript.Lang.UnityBuiltins.parseInt(MyGame.read(GameController.pIDTX));
		RaycastHit hit = new RaycastHit();
		Vector3 TempForward;
	
		TempForward.x = 0;
		TempForward.y = 0;
		TempForward.z = 0;
		
		// After one second of the landing clip, the canopy animation stops and each pivot casts
		// 100 units down. Parts tied to that pivot get y = pivot.y - (distance - 0.1), so a pivot
		// at y 12 hitting terrain at distance 2 puts them at 10.1. Pivot 0 moves parts 3, 2 and 4,
		// pivot 1 moves 5 and 6, and pivot 2 moves 0 and 1.
		if(wingsuitani["Pouso"].time > 1){
			parachuteScale.animation.enabled = false;
			
			if (Physics.Raycast(ParachutePivots[0].position, -Vector3.up, out hit, 100)){
				if(hit.distance > 0 && hit.transform.tag == "terrain"){
					
		            ParachuteParts[3].position = new Vector3(ParachuteParts[3].position.x, ParachutePivots[0].position.y - (hit.distance - 0.1f), ParachuteParts[3].position.z);
		            ParachuteParts[2].position = new Vector3(ParachuteParts[2].position.x, ParachutePivots[0].position.y - (hit.distance - 0.1f), ParachuteParts[2].position.z);
		            ParachuteParts[4].position = new Vector3(ParachuteParts[4].position.x, ParachutePivots[0].position.y - (hit.distance - 0.1f), ParachuteParts[4].position.z);
		            
		        }
	        }
	        
			if (Physics.Raycast(ParachutePivots[1].position, -Vector3.up, out hit, 100)){
				if(hit.distance > 0 && hit.transform.tag == "terrain"){
					
		            ParachuteParts[5].position = new Vector3(ParachuteParts[5].position.x, ParachutePivots[1].position.y - (hit.distance - 0.1f), ParachuteParts[5].position.z);
		            ParachuteParts[6].position = new Vector3(ParachuteParts[6].position.x, ParachutePivots[1].position.y - (hit.distance - 0.1f), ParachuteParts[6].position.z);
		            
		        }
	        }
	        
			if (Physics.Raycast(ParachutePivots[2].position, -Vector3.up, out hit, 100)){
				if(hit.distance > 0 && hit.transform.tag == "terrain"){
					
		            ParachuteParts[0].position = new Vector3(ParachuteParts[0].position.x, ParachutePivots[2].position.y - (hit.distance - 0.1f), ParachuteParts[0].position.z);
		            ParachuteParts[1].position = new Vector3(ParachuteParts[1].position.x, ParachutePivots[2].position.y - (hit.distance - 0.1f), ParachuteParts[1].position.z);
		            
		        }
	        }
			
			
		}
		
		// Left, right and downward rays, each 100 units long. A terrain hit at distance d adds 100
		// - d to one TempForward component, so d = 20 gives 80, and a miss leaves 0. A hit under 7
		// units on any tag adds to the multiplier, once the cooldown has passed and while the
		// canopy is not open, and restarts the 3-second window.
		if (Physics.Raycast(transform.position, -transform.right, out hit, 100)) {
			if(hit.distance > 0 && hit.transform.tag == "terrain") TempForward.x = -(-100 + hit.distance);
			else TempForward.x = 0;
			
			if(hit.distance < 7 && waitSec < Time.time && !openingP){
				multiplier +=1;
				waitSec = (int) (Time.time + 1);
				bufferTrick = (int) (Time.time + 3);
			}
		}
		
		if (Physics.Raycast(transform.position, transform.right, out hit, 100)) {
			if(hit.distance > 0 && hit.transform.tag == "terrain") TempForward.y = -(-100 +  hit.distance);
			else TempForward.y = 0;
			
			if(hit.distance < 7 && waitSec < Time.time && !openingP){
				multiplier +=1;
				waitSec = (int) (Time.time + 1);
				bufferTrick = (int) (Time.time + 3);
			}
		}
		
		if (Physics.Raycast(transform.position, -transform.up, out hit, 100)) {
			if(hit.distance > 0 && hit.transform.tag == "terrain") TempForward.z = -(-100 +  hit.distance);
			else TempForward.z = 0;
			
			if(hit.distance < 7 && waitSec < Time.time && !openingP){
				multiplier +=1;
				waitSec = (int) (Time.time + 1);
				bufferTrick = (int) (Time.time + 3);
			}
		}
		
		float points = 0;
		// Example: left and down both at 80 give a magnitude of about 113.1, so points is about
		// 5.66. The cap of 6 is applied after points2 is taken, so the engine pitch uses the
		// uncapped value.
		points =TempForward.magnitude / 20;

		float points2 = points / 2;
		float points3 = Mathf.Abs(transform.forward.y * 2);
		
		if(points > 6) points = 6;
		
		if(!openingP){
			audio.pitch = points2 + 1 + points3;
			GameController.multi = multiplier;
			
			// The cast truncates the sum, so the fractional part of each step's points is lost:
			// 100 + 5.66 becomes 105.
			score = (int) (score + points);
				GameController.count = points;
			
			// When the window has expired, the multiplier pays its ptsArray entry and resets. A
			// value of 40 or more resets without paying.
			if(bufferTrick < Time.time){
				if(multiplier >=1 && multiplier < 40) score += ptsArray[multiplier-1];
				multiplier = 0;
				GameController.tricks = 0;
			}
		}
		
		
		// finished is set here only once, so finishedP starts once, 2.8 seconds into the landing
		// clip.
		if(wingsuitani["Pouso"].time > 2.8f && !finished) {
			finished = true;
			StartCoroutine(finishedP());
		}
		
		// Once landing starts, the flight sound fades by 0.01 in volume and pitch per step.
		if(wingsuitani["Pouso"].time > 0.01f){
			if(audio.volume > 0)audio.volume -= 0.01f;
			if(audio.pitch > 0) audio.pitch -= 0.01f;
				parachuteScale.animation.CrossFade("idle");
		}
		
		// ParachuteParts is fetched again once the canopy idle clip is past 0.3 seconds; lockBody
		// keeps it from repeating.
		if(parachuteScale.animation["idle"].time > 0.3f && !lockBody){
			ParaquedasJoint();
			lockBody = true;
		
		}
		
		// The sink is applied directly to the position, and forward motion is set as velocity, so
		// both are replaced each step instead of accumulating.
		if(finished)rigidbody.velocity = new Vector3(0,0,0);
		else{
			transform.position -= new Vector3(0, speed, 0);
			rigidbody.velocity = transform.forward * ForwardSpeed;
		}
		
		if(!onParachute){
	        	
	        
			float move = Input.GetAxis("Vertical")/2;
			// The Vertical input is zeroed in one direction once forward.y passes 0.2 and in the
			// other once it drops below -0.8, which bounds the pitch.
			if(transform.forward.y > 0.2f && move < 0) move = 0;
			if(transform.forward.y < -0.8f && move > 0) move = 0;
				
			Vector3 temp = new Vector3(move, 0, -(Input.GetAxis("Horizontal")/2));
			transform.Rotate(temp);
			
			// Rotating by -right.y about y and z counters any bank, so the body levels itself when
			// there is no input.
			transform.Rotate(0, -transform.right.y, -transform.right.y );
			
		
			// && binds tighter than ||, so a trick fires on either left shift plus releasing an
			// arrow, or a stick past 0.8 held with a button. AddPoints pays base × truncated
			// points after one second: a backflip at 3.4 points gives 3000, and at 0 points b
			// becomes 1, giving 1000. Only the first trick matched in a step starts, because it
			// sets manobra.
			if((Input.GetKey("left shift") && Input.GetKeyUp("down")) ||  Input.GetAxis("Vertical") < -0.8f && Input.GetButton("Fire3")){
		        if(!manobra){
	    			PlayerAni("BackFlipP");
		    		StartCoroutine(AddPoints(1000, (int) points));
		      		manobra = true;
	      		}
        	}
        	
        	if((Input.GetKey("left shift") && Input.GetKeyUp("up")) ||  Input.GetAxis("Vertical") > 0.8f && Input.GetButton("Fire3")){
		        if(!manobra){
	    			PlayerAni("FrontFlip");          
		     		StartCoroutine(AddPoints(1000, (int) points));
		      		manobra = true;
	      		}
	      	}
	      	
	      	if((Input.GetKey("left shift") && Input.GetKeyUp("left")) ||  Input.GetAxis("Horizontal") < -0.8f && Input.GetButton("Fire3")){
		        if(!manobra){
	    			PlayerAni("RollLeft");
		    		StartCoroutine(AddPoints(500, (int) points));            
		      		manobra = true;
	      		}
        	}
        	
        	if((Input.GetKey("left shift") && Input.GetKeyUp("right")) ||  Input.GetAxis("Horizontal") > 0.8f && Input.GetButton("Fire3")){
		        if(!manobra){
	    			PlayerAni("RollRight");
		    		StartCoroutine(AddPoints(500, (int) points));
		      		manobra = true;
	      		}
	      	}
	      	
			if((Input.GetKey("z") && Input.GetKeyUp("down")) ||  Input.GetAxis("Vertical") < -0.8f && Input.GetButton("Jump")){
		        if(!manobra){
	    			PlayerAni("backC");
		    		StartCoroutine(AddPoints(500, (int) points));
		      		manobra = true;
	      		}
	      	}
	      	
	      	// The trick lock depends on wingsuitani, while PlayerAni plays clips on the first
	      	// child's Animation.
	      	if(!wingsuitani.isPlaying)manobra = false;
	      	
	      	
	      	if(Input.GetAxis("Vertical") > 0){
	      		if(speed < 1)speed += 0.01f;
	      		if(ForwardSpeed < 4)ForwardSpeed += 0.1f;
	      		
	      		if(!manobra)PlayerAni("Down");
	      	}else{
	      		speed = 0.6f;
				ForwardSpeed = 50;
				if(!manobra)PlayerAni("idle");
	    	}

		    // temp.z is positive for negative Horizontal input. PlayerAni calls later in the step
		    // replace earlier crossfade targets.
		    if(temp.z > 0){
		   	    if(!manobra) PlayerAni("left");
		    }
		    if(temp.z < 0){
			    if(!manobra)PlayerAni("right");
		    }
		    
        		
		
		    // onParachute is not reset anywhere here, so switching to the canopy branch is
		    // one-way.
		    if(Input.GetKey("space") || Input.GetButton("Fire2")){
		    	if(!manobra){
		   			onParachute = true;
		        	PlayerAni("parachute");
		        }
	        }
  		}
        else{
        	audio.pitch = 0.7f + points3;
        	// The canopy becomes visible 0.7 seconds into the "parachute" clip and then grows by
        	// 0.1 per axis each step until its x scale reaches 1.
        	if(wingsuitani["parachute"].time > 0.7f){
        		parachutePref.renderer.enabled = true;
	       		if(parachuteScale.transform.localScale.x < 1){
	       			parachuteScale.transform.localScale += new Vector3(0.1f, 0, 0);
	       			parachuteScale.transform.localScale += new Vector3(0, 0.1f, 0);
	       			parachuteScale.transform.localScale += new Vector3(0, 0, 0.1f);
	       		}
	        }
       		
	        // Any pending multiplier is paid at once under canopy, without waiting for the window.
	        if(multiplier >=1 && multiplier < 40){
	        	score += ptsArray[multiplier-1];
				multiplier = 0;
			}
	       
	       	if(camDist.distance < 5) camDist.distance += 0.01f;
	       	if(camDist.height < 4) camDist.height += 0.01f;
	       
	        // openingP turns on when wingsuitani stops. It ends proximity scoring and near-pass
	        // counting and is required for a landing in OnCollisionEnter.
	        if(!wingsuitani.isPlaying) openingP = true;
	        
	        
			if(openingP && !pouso){
		        if(ForwardSpeed > 10) ForwardSpeed -= 0.1f;
		        float moveP = Input.GetAxis("Vertical")/2;
				
				if(Input.GetKey("space") || Input.GetButton("Fire2")){
       				// Braking lowers speed by 0.001 per step down to 0.1; otherwise speed settles
       				// toward 0.2 in steps of 0.01, and landing needs it under 0.21.
       				if(speed > 0.1f) speed -= 0.001f;
       				PlayerAni("parachuteBoth");
       			}else if(speed > 0.2f)speed -= 0.01f;
				else if(speed < 0.2f)speed += 0.01f;
				
					
				// Tighter pitch bounds than in free flight: 0.15 and -0.4.
				if(transform.forward.y > 0.15f && moveP < 0) moveP = 0;
				if(transform.forward.y < -0.4f && moveP > 0) moveP = 0;
				
	
				Vector3 temp = new Vector3(moveP, 0, -(Input.GetAxis("Horizontal")/2));
				transform.Rotate(temp);
				
				transform.Rotate(0, -transform.right.y, -transform.right.y );
				
				    
		    	
				// The idle canopy clip plays only with no turn and no brake input.
				if(temp.z == 0 && !Input.GetKey("space") && !Input.GetButton("Fire2"))PlayerAni("parachuteIdle");
				
				if(temp.z > 0){
					PlayerAni("parachuteLeft");
				}
				if(temp.z < 0){
					PlayerAni("parachuteRight");
				}
			}
		}
		GameController.pIDTX = MyGame.write(score.ToString()); 
		score = 0;
	}

	public virtual void  OnTriggerEnter ( Collider other){
			
		// tibum makes the splash happen once and stops OnCollisionEnter from calling crash
		// afterwards. The dead clone is thrown forward at 30 under canopy and at 100 otherwise.
		if(other.tag == "water" && !tibum){
		  	
		    GameObject.Instantiate(Splash, transform.position, Quaternion.identity);
		    
		    Transform myClone = (Transform) GameObject.Instantiate(dead, transform.position, transform.rotation);
		    if(openingP) myClone.rigidbody.velocity = myClone.transform.forward * 30;
		    else myClone.rigidbody.velocity = myClone.transform.forward * 100;
		    
			tibum = true;
			
			Music.volume = 0.18f;

			Destroy(gameObject);
		    
	   }
	}

	/// <summary>
	/// A landing needs an open canopy, speed under 0.21 and transform.up.y over 0.96, that is,
	/// within about 16 degrees of upright. It freezes rotation and returns before crash; any other
	/// collision calls crash unless the player is already dead or in water.
	/// </summary>
	public virtual void  OnCollisionEnter ( Collision other){
		if(openingP){
			if(speed < 0.21f){
				if (transform.up.y > 0.96f && !pouso) {	
					 pouso = true;
					 rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
					 PlayerAni("Pouso");
					 ForwardSpeed = 1.5f;
					 return;
				}
			}
       	}
				
		if(!isDead && !tibum) crash();
	}
	

	/// <summary>
	/// Clears the stored score and the multiplier, then replaces the player with a dead clone
	/// thrown forward at 100 and tagged "Player". Destroy takes effect at the end of the frame, so
	/// the isDead assignment after it still runs.
	/// </summary>
	public virtual void  crash (){
        GameController.pIDTX = "0";
        GameController.multi = 0;
		camDist.distance = 4;
		
		Transform myClone = (Transform) GameObject.Instantiate(dead, transform.position, transform.rotation);
		myClone.rigidbody.velocity = myClone.transform.forward * 100;
		myClone.tag = "Player";
        
        
		
        Music.volume = 0.18f;
		
       	Destroy(gameObject);
       	isDead = true;

    }
	
	/// <summary>
	/// Same as crash, but the clone is thrown at 30.
	/// </summary>
	public virtual void  crashSuave (){
		GameController.pIDTX = "0";
        GameController.multi = 0;
		camDist.distance = 4;
		
		Transform myClone = (Transform) GameObject.Instantiate(dead, transform.position, transform.rotation);
		myClone.rigidbody.velocity = myClone.transform.forward * 30;
		myClone.tag = "Player";
        
        
		
        Music.volume = 0.18f;
		
       	Destroy(gameObject);
       	isDead = true;

    }
	
	/// <summary>
	/// The clip is crossfaded on the Animation of child 0, so the child order of this transform
	/// matters.
	/// </summary>
	public virtual void  PlayerAni ( String ani ){
		Transform character = transform.GetChild(0);
		character.animation.CrossFade(ani);
	}
	
	/// <summary>
	/// b is forced to 1 so that a trick made with zero proximity points still pays its base value.
	/// The score is read again after the wait, so the addition is kept when FixedUpdate next reads
	/// pIDTX. Destroying this object stops the coroutine, so a crash within the second cancels the
	/// payout.
	/// </summary>
	public virtual IEnumerator  AddPoints ( int a , int b ){
		if(b == 0) b = 1;
		
		yield return new WaitForSeconds(1);
		int score = UnityScript.Lang.UnityBuiltins.parseInt(MyGame.read(GameController.pIDTX));
		score += (a*b);
		GameController.pIDTX = MyGame.write(score.ToString()); 
	}
	
	public virtual void  ParaquedasJoint (){
		ParachuteParts = new Transform[7];
		
		// Child 0 is skipped, so parachuteScale needs at least eight children.
		ParachuteParts[0] = parachuteScale.GetChild(1);
		ParachuteParts[1] = parachuteScale.GetChild(2);
		ParachuteParts[2] = parachuteScale.GetChild(3);
		ParachuteParts[3] = parachuteScale.GetChild(4);
		ParachuteParts[4] = parachuteScale.GetChild(5);
		ParachuteParts[5] = parachuteScale.GetChild(6);
		ParachuteParts[6] = parachuteScale.GetChild(7);
		
	}
	
	public virtual void  Update (){
		if(Input.GetButtonDown("Fire1") || Input.GetKeyDown("escape")){
			// Buttons act only when no "ScreenMenu" object exists. Before the finish they open the
			// pause menu; after it they set restarted and reload "Game", while Enter reloads
			// without setting it.
			if(!GameObject.FindGameObjectWithTag("ScreenMenu")){
				if (!finished) Instantiate(PauseMenu);	
				else {
					this.pointsCount.restarted = true;
					Application.LoadLevel("Game");
				}
			}
		}
		
		if(Input.GetButtonDown("Fire3") || Input.GetKeyDown("return")){	
			if(finished) Application.LoadLevel("Game");
		}
	}
	
	public virtual IEnumerator  finishedP (){
		// The HUD object is found before the wait and destroyed after it.
		var removeObject = GameObject.FindGameObjectWithTag("ScreenHUD");
		yield return new WaitForSeconds(0.2f);
		Destroy(removeObject);
		
		// Ring mode keeps the highest ring count for the selected path. It replaces the stored
		// best only when the score is strictly higher, then saves, uploads under "JP" + (next +
		// 1), so next 0 gives "JP1", waits 3 seconds, reloads scores and awards a trophy.
		if(pointsCount.GameType == 0){
			
			int score = 0;
			int best = 0;
			
			score = UnityScript.Lang.UnityBuiltins.parseInt(MyGame.read(GameController.pIDTX));
			best = UnityScript.Lang.UnityBuiltins.parseInt(MyGame.read(pointsCount.JumpPoints[CameraControl.next].idcode));
			
			if(GameController.rings > pointsCount.JumpPoints[CameraControl.next].ringPaths[CameraControl.PathSelected].ringCleared)pointsCount.JumpPoints[CameraControl.next].ringPaths[CameraControl.PathSelected].ringCleared = GameController.rings;
			
			if(score > best){
				pointsCount.JumpPoints[CameraControl.next].idcode = GameController.pIDTX;
				pointsCount.JPNames[CameraControl.next] = MyGame.write(GameControl.userName);
			}
			pointsCount.SaveDATA();
			
			pointsCount.StartCoroutine(pointsCount.InternetScoresSave("JP" + (CameraControl.next + 1).ToString(), GameController.pIDTX));
			yield return new WaitForSeconds(3);
			pointsCount.StartCoroutine(pointsCount.InternetScoresLoad());
			CalcValores();
		}
		
		if(pointsCount.GameType == 1){
			int score= 0;
			int best= 0;
			
			
			best = UnityScript.Lang.UnityBuiltins.parseInt(MyGame.read(pointsCount.JumpPoints[CameraControl.next].idcode));
			score = UnityScript.Lang.UnityBuiltins.parseInt(MyGame.read(GameController.pIDTX));

			// Score mode uses >=, so a tie also replaces the stored best and plays the win clip.
			// The current score is uploaded whether or not it is a best.
			if(score >= best){
				pointsCount.JumpPoints[CameraControl.next].idcode = GameController.pIDTX;
				pointsCount.JPNames[CameraControl.next] = MyGame.write(GameControl.userName);
				
				
				print(GameController.pIDTX);
				isBest = true;

				if(isBest){
					Music.Stop();
					Music.PlayOneShot(musicWIN);	
				}
			}
			pointsCount.SaveDATA();

			pointsCount.StartCoroutine(pointsCount.InternetScoresSave("JP" + (CameraControl.next + 1).ToString(), GameController.pIDTX));
			yield return new WaitForSeconds(3);
			pointsCount.StartCoroutine(pointsCount.InternetScoresLoad());
		}
	}
	
	/// <summary>
	/// b from 1 to 4 picks the material colour, and showTrophy = b makes OnGUI draw trophyTex[b -
	/// 1]. Together with trophyTex[4], which is drawn for a best score, this needs five textures.
	/// </summary>
	public virtual IEnumerator  TrophyAppear ( int b ){
		if(b == 1) colorMat.color = new Color(0.366F,0.194F,0.12F, 0F);		
		if(b == 2) colorMat.color = new Color(0.403F,0.403F,0.403F, 0F);
		if(b == 3) colorMat.color = new Color(1F,0.733F,0F, 0F);
		if(b == 4) colorMat.color = new Color(0.866F,0.864F,0.859F, 0F);
		
		var appear = GameObject.FindGameObjectWithTag("Trophy");
		Renderer mesh = (Renderer) appear.GetComponent("Renderer");
		yield return new WaitForSeconds(0.5f);
		mesh.enabled = true;
		
		Music.Stop();
		Music.PlayOneShot(musicWIN);
		showTrophy = b;
		
	}
	
	public virtual void  OnGUI (){
		GUI.skin = Style;		
		
		if(finished){
			// The skin is shared across frames, so its colours and font size are changed for the
			// shadow pass and restored further down.
			GUI.skin.label.fontSize = 50;
			GUI.skin.label.normal.textColor = Color.black;
			GUI.skin.box.normal.textColor = Color.black;
			
			if(showTrophy > 0) GUI.DrawTexture(new Rect(75,0, Screen.width - 150, Screen.height), trophyTex[showTrophy-1]);
			
			if(pointsCount.GameType == 0){
				GUI.Box(new Rect(Screen.width/2 - 350, Screen.height - 70, 700, 100), (GameController.rings + "/") + this.pointsCount.JumpPoints[CameraControl.next].ringPaths[CameraControl.PathSelected].totalRings);
				if(quantoFalta > 0) GUI.Box(new Rect(Screen.width/2 - 375, Screen.height/2 - 100, 750, 300), ("You need at least " + quantoFalta) + " rings to award \n the bronze trophy!");

			}
			
			if(pointsCount.GameType == 1){
				if(!isBest) GUI.Box(new Rect(Screen.width/2 - 350, Screen.height/2 - 50, 700, 300), ("Your Score: "+ MyGame.read(GameController.pIDTX) + " \n Best score: "+ MyGame.read(pointsCount.JumpPoints[CameraControl.next].idcode) + "\n by " + MyGame.read(pointsCount.JPNames[CameraControl.next])));
				if(isBest){
					GUI.Box(new Rect(Screen.width/2 - 350, Screen.height/2 - 200, 700, 100),("Your Score: "+ MyGame.read(pointsCount.JumpPoints[CameraControl.next].idcode)));
					GUI.DrawTexture(new Rect(Screen.width/2 - 335, Screen.height/2 - 85, 670, 170), trophyTex[4]);
				}
			}
			
			// Each text is drawn twice, black first and then white shifted a few pixels up and
			// left, which gives a drop shadow.
			GUI.skin.label.fontSize = 25;
			


			GUI.Label(new Rect(Screen.width - 250,Screen.height - 40, 250, 100), "Press Enter to Continue");
			GUI.Label(new Rect(3,Screen.height - 40, 250, 100), "Press Esc to Play Again");
			
			
			
			GUI.skin.label.normal.textColor = Color.white;
			GUI.skin.box.normal.textColor = Color.white;
			
			GUI.Label(new Rect(Screen.width - 248,Screen.height - 42, 250, 100), "Press Enter to Continue");
			GUI.Label(new Rect(5,Screen.height - 42, 250, 100), "Press Esc to Play Again");
			
			GUI.skin.label.fontSize = 50;
			
			
			if(pointsCount.GameType == 0){
				GUI.Box(new Rect(Screen.width/2 - 355, Screen.height - 75, 700, 100), ((GameController.rings + "/") + this.pointsCount.JumpPoints[CameraControl.next].ringPaths[CameraControl.PathSelected].totalRings));
				if(quantoFalta > 0) GUI.Box(new Rect(Screen.width/2 - 375, Screen.height/2 - 105, 750, 300), ("You need at least " + quantoFalta) + " rings to award \n the bronze trophy!");
			}
			
			if(pointsCount.GameType == 1){
				if(!isBest) GUI.Box(new Rect(Screen.width/2 - 355, Screen.height/2 - 55, 700, 300), ("Your Score: "+ MyGame.read(GameController.pIDTX) + " \n Best score: "+ MyGame.read(pointsCount.JumpPoints[CameraControl.next].idcode) + "\n by " + MyGame.read(pointsCount.JPNames[CameraControl.next])));
				if(isBest){
					GUI.Box(new Rect(Screen.width/2 - 355, Screen.height/2 - 205, 700, 100),("Your Score: "+ MyGame.read(pointsCount.JumpPoints[CameraControl.next].idcode)));
					GUI.DrawTexture(new Rect(Screen.width/2 - 335, Screen.height/2 - 85, 670, 170), trophyTex[4]);
				}
			}
			
		}
	}
	
	public virtual void  CalcValores (){
		
		// Tiers use truncated fractions of the total. With 25 rings, thresholds are 16, 18 and 22:
		// under 16 sets quantoFalta to 16, 16–17 gives tier 1, 18–21 tier 2, 22–24 tier 3, and all
		// 25 tier 4.
		int totalCount = pointsCount.JumpPoints[CameraControl.next].ringPaths[CameraControl.PathSelected].totalRings;
		int countRings = GameController.rings;
		int baseR = 0;
		int rTm = 0;
		
		
		
		baseR = (int)(totalCount * 0.65f);
		if(countRings < baseR) quantoFalta = baseR;
		
		baseR = (int)(totalCount * 0.65f);
		rTm = (int)(totalCount * 0.75f);
		if(countRings >= baseR && countRings < (rTm))	StartCoroutine(TrophyAppear(1));
		
		baseR = (int)(totalCount * 0.75f);
		rTm = (int)(totalCount * 0.9f);
		if(countRings >= baseR && countRings < (rTm))	StartCoroutine(TrophyAppear(2));
		
		baseR = (int)(totalCount * 0.9f);
		if(countRings >= baseR && countRings < totalCount)	StartCoroutine(TrophyAppear(3));
		
		
		if(countRings == totalCount)	StartCoroutine(TrophyAppear(4));
		
	}
	
	public virtual void  Main (){}
}
