using System.Collections;
using UnityEngine;
using UnityEngine.UI;

//MAIN CAR CONTROLLER CLASS - THIS SCRIPT HANDLES THE PHYSICS FOR THE CAR - ADD TO CAR GAMEOBJECT

//REQUIRE COMPONENTS
[RequireComponent(typeof(Rigidbody))]
public class AiCarControllerBangertest : MonoBehaviour
{
	//PUBLIC VARIABLES


	public bool added = true;
	private string tdsKey = "tds";

	[Header ("Current Vehicle Wheel Colliders")]
	[Space (10)]
	public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;

	
	//PRIVATE VARIABLES
	float force;
	public float speed;
	public float crash;
	
	public Text mphText;
	
	Rigidbody playerRigidbody;
	Transform thisTransform;

	public Transform centerOfMassTransform;
	public float verticalInput;
	public float verticallevel;
	public float horizontalInput;

	public bool brakeInput;

	public bool maxsteer1;
	public bool maxsteer2;

	

	[Space (10)]
	public Vector3 RelativeWaypointPosition;
	public Transform target;

	public bool Reverseie;

	public bool Brake;
	public float frontleftbrake = 300f;
	public float frontrightbrake = 300f;
	public float rearleftbrake = 300f; 
	public float rearrightbrake = 300f;
	public bool Navigate;

	public float brakepower = -0.75f;

	public float push;

	public float originalpower;

	public bool finished;
	public bool damage;

	public int damagelevel1;
	public int damagelevel2;
	public int damagelevel3;
	public int damagelevel4;

	public bool rollingstart;

	public float carhealth;

	public float origsteer;

	public float damagenumber;

	public AudioSource bighit;

	int whichCue;

	public bool shouldbrake;

	public int racesstarted;
	public int raceswon;

	public float RWP;

	public bool morethan10races;

	public Text skill;

	public int topdogstarted;
	public float wf;
	public bool worldfinal;

	public float time;
	public float timeloon;

	public bool letdadwin;
	public bool bangers = true;
	public bool survivebool;

	public float randomtime;

	public bool loon;

	public bool wallriding;

	public int damagecount;

	public AudioSource bighitloon;
	public AudioClip[] bighitloonSounds;

	public float level;

	public GameObject championshiptable;
	public GameObject waiting;
	public float timeafterfinish;

	public int hit;
	public int maxcrash = 12;

	public int reversecount;

	public bool reversebool;
	public int reversenum;

	public bool caution;
	public bool falsephysics;

	public int registerhits = 16;

	public bool shale;

	public float pushfor;

	public bool FollowIn;
	public float originaldf;
	public float downforceextra;
	public float downForce =3f;
	public float cornerspeed = 30f;
	public bool bighitrelease;

    public float timereleased;
    public int streakwin;
	public int streakloose;
    public int winning;

    public float stucktime = 3f;
    public float carefulspeed = 15f;

	public int oppolockpower = -5000;

    public float rollingpower = 50;
    	
    public float turnoff = 0.09f;
	public bool tarmac = true;


//WHEEL FORCE VARIABLES
//// "CAR PERFORMANCE" SETTINGS - MODIFY THESE SETTINGS TO CHANGE HOW THE VEHICLE CONTROLLER PERFORMS/HANDLES 
	
[Header ("Car Performance Settings")]
[Space (10)]

[Tooltip("Power of the Vehicle Engine")]
public float engineTorque = 600.0f;

[Tooltip("Input sensitivity for the sharpness of the steering")]
public float steeringSensitivity = 20.0f;

[Tooltip("Increase for longer suspension, vehicle will ride higher")]
public float frontSuspHeight = 0.3f;
	
public float rearSuspHeight = 0.3f;

[Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]
public float suspSpring = 35000.0f;

[Tooltip("Raise this value to quicken the suspension response")]
public float suspDamping = 1200.0f;

public float suspTarget = 0.5f;

public float frontForwardGrip = 2f;
public float frontSideGrip = 1.5f;
	
public float rearForwardGrip = 2f;
public float rearSideGrip = 1.65f;
	

	
	//INITIALISE VARIABLES
	void Start()
	{
		 originaldf = downForce;
		 // Extra downforce used in tarmac FollowIn zones, e.g. 3 becomes 3.2. OnTriggerExit
		 // restores originaldf.
		 downforceextra = downForce + 0.2f;
		 streakwin = PlayerPrefs.GetInt("streakwin", 0);
		 streakloose = PlayerPrefs.GetInt("streakloose",0);

		// This object path must exist in the scene, or the GetComponent call throws.
		bighitloon = GameObject.Find("playerloon/AIBigHitAudio").GetComponent<AudioSource>();
		engineTorque = rollingpower;
	
		StartCoroutine(StartProcedure());

		if(!loon){
		GetComponent<AudioController>().enabled = false;
		}

		randomtime = Random.Range(0.75f, 10f);

		level = PlayerPrefs.GetFloat("level", 0.3f);
		verticallevel = level;

		

	GetComponent<Rigidbody>().drag = 0.05f;

	origsteer = steeringSensitivity;

	damagenumber = PlayerPrefs.GetFloat("damage", damagenumber);
	

	// A stored value of 1 turns damage on and 2 turns it off. Any other value keeps the inspector
	// setting.
	if(damagenumber ==1){
		damage = true;
	}

	if(damagenumber ==2){
		damage = false;
	}
	// Replaces the rolling power set above. Update reapplies rollingpower while rollingstart is
	// on.
	engineTorque = originalpower;

	// Set solver iterations to a higher value for more accurate physics
	Physics.defaultSolverIterations = 24;
	thisTransform = transform;
	playerRigidbody = GetComponent<Rigidbody>();

	// Assigning and defining the centre of mass transform - IMPORTANT: The CoM Transform location should be edited from the inspector by the user whilst in playmode to achieve the desired feel
	
	if (centerOfMassTransform != null){
		// The centre of mass is set from localPosition, so the CoM object has to be a direct child
		// of the car.
		playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
		}
		else if (centerOfMassTransform == null){
		Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");		
	}

	// Setting wheel colliders height and stiffness values based on variables - created from these values for ease of use and testing
	
	//Suspension height and life
	frontLeftWheel.suspensionDistance = frontSuspHeight; 
	frontRightWheel.suspensionDistance = frontSuspHeight; 
	rearLeftWheel.suspensionDistance = rearSuspHeight;   
	rearRightWheel.suspensionDistance = rearSuspHeight;  

	// Suspension spring force - using the spring object and applying to the wheel colliders
	JointSpring suspensionSpring = new JointSpring();

	// The spring is a struct, so each wheel receives its own copy of these values.
	suspensionSpring.damper = suspDamping;
	suspensionSpring.spring = suspSpring;
	suspensionSpring.targetPosition = suspTarget;

	frontLeftWheel.suspensionSpring = suspensionSpring;
	frontRightWheel.suspensionSpring = suspensionSpring;
	rearLeftWheel.suspensionSpring = suspensionSpring;
	rearRightWheel.suspensionSpring = suspensionSpring;

	// WheelFrictionCurve's
	WheelFrictionCurve fFriction = new WheelFrictionCurve();
	WheelFrictionCurve fsFriction = new WheelFrictionCurve();
	WheelFrictionCurve rFriction = new WheelFrictionCurve();
	WheelFrictionCurve rsFriction = new WheelFrictionCurve();

	fFriction.extremumSlip = 0.4f;
	fFriction.extremumValue = 1.0f;
	fFriction.asymptoteSlip = 0.8f;
	fFriction.asymptoteValue = 0.5f;

	fsFriction.extremumSlip = 0.2f;
	fsFriction.extremumValue = 1.0f;
	fsFriction.asymptoteSlip = 0.5f;
	fsFriction.asymptoteValue = 0.75f;

	rFriction.extremumSlip = 0.4f;
	rFriction.extremumValue = 1.0f;
	rFriction.asymptoteSlip = 0.8f;
	rFriction.asymptoteValue = 0.5f;

	rsFriction.extremumSlip = 0.2f;
	rsFriction.extremumValue = 1.0f;
	rsFriction.asymptoteSlip = 0.5f;
	rsFriction.asymptoteValue = 0.75f;

	// Stiffness scales the extremum and asymptote values of each curve.
	fFriction.stiffness = frontForwardGrip;
	fsFriction.stiffness = frontSideGrip;
	rFriction.stiffness = rearForwardGrip;
	rsFriction.stiffness = rearSideGrip;

	//Applying the Friction curve settings to each of the wheel colliders

	//FRONT LEFT
	frontLeftWheel.forwardFriction = fFriction;
	frontLeftWheel.sidewaysFriction = fsFriction;
	//FRONT RIGHT
	frontRightWheel.forwardFriction = fFriction;
	frontRightWheel.sidewaysFriction = fsFriction;
	// REAR LEFT
	rearLeftWheel.forwardFriction = rFriction;
	rearLeftWheel.sidewaysFriction = rsFriction;
	// REAR RIGHT
	rearRightWheel.forwardFriction = rFriction;
	rearRightWheel.sidewaysFriction = rsFriction;
	}

	IEnumerator StartProcedure(){

	winning = PlayerPrefs.GetInt("winning", 0);

	skill.fontSize = 15;
	skill.color = Color.green;

	// A winning value of 1 means the stored streak is a win streak, and 0 means a losing streak.
	// The other streak is shown as 0.
	if(winning == 0){
		 skill.text = "Win Streak Is " + 0;
		 }

	 if(winning ==1){
		  skill.text = "Win Streak Is " + streakwin;
		  
		  }

	yield return new WaitForSeconds(2.5f);	
	skill.color = Color.white;
	 if(winning == 0){
		 	 skill.text = "Losing Streak Is " + streakloose;

		 }

	 if(winning ==1){
		  skill.text = "Losing Streak Is " + 0;
		 }


	yield return new WaitForSeconds(2.5f);
	skill.color = Color.red;
	skill.fontSize = 21;

	// A level of exactly 1 or 0.4 matches no branch and leaves the losing-streak text showing.
	if(level >1){
		skill.text = "Professional";
		}

	if(level >0.4 && level <1){
		skill.text = "Semi-Pro";
		}

	if(level <0.4){
		skill.text = "Rookie";
		}
	
	}


	IEnumerator ReverseLeft(){
		
		Reverseie = true;
		
		GetComponent<WaypointProgressTrackerBanger0712>().enabled = false;

		Navigate = false;
		verticalInput = -4;
		horizontalInput = -1;

		// One second of reverse, then a short pause before the tracker and navigation resume.
		yield return new WaitForSeconds(1f);

		Reverseie = false;

		yield return new WaitForSeconds(0.25f);

		GetComponent<WaypointProgressTrackerBanger0712>().enabled = true;

		// As long again as the reverse before the stuck timer counts, so a car still rolling
		// back can pull away.
		stucktime = -1.25f;

		Navigate = true;

		reversenum = 1;

	}

	IEnumerator ReverseRight(){
		
		Reverseie = true;
		
		GetComponent<WaypointProgressTrackerBanger0712>().enabled = false;

		Navigate = false;
		verticalInput = -4;
		// Full right lock, the mirror of ReverseLeft.
		horizontalInput = 1;

		yield return new WaitForSeconds(1f);

		Reverseie = false;

		yield return new WaitForSeconds(0.25f);

		GetComponent<WaypointProgressTrackerBanger0712>().enabled = true;

		stucktime = -1.25f;

		Navigate = true;

		reversenum = 1;

	}
	void Update ()
	{
	
		// Counts each finished reverse once. reversenum is raised at the end of a reverse
		// coroutine and cleared here.
		if(reversenum ==1 && verticalInput == -4 && reversecount <5){
		reversecount +=1;
		reversenum = 0;
		}


		if(wallriding && loon){
		GetComponent<Rigidbody>().drag = 0.6f;
		}
		if(!wallriding && !caution && loon){
		GetComponent<Rigidbody>().drag = 0.05f;
		}

		if(rollingstart)
		{

		if(loon){
		timeloon += Time.deltaTime;

		// Rolling start ends after 13 s here, otherwise when the car reaches a "startrace" trigger
		// while navigating.
		if(timeloon >13)
		{
		rollingstart = false;
		}
		}
		else{
		timeloon = 0;
		}
		
		engineTorque = rollingpower;
		verticalInput = 1;

		}

		else{
		
	
	   	if(carhealth < 300 && finished == false && !wallriding)
		{
		engineTorque = originalpower;
		}
		// Double steering sensitivity below 20 lets the car turn tightly when slow or recovering.
		if(speed <20){
		steeringSensitivity = 40;
		}
		else{
		steeringSensitivity = origsteer;
		}
		}


		if(finished){

			// After the finish, the car brakes gently until it is at 2 or below. originalpower is
			// then zeroed so that trigger and collision exits, which restore it, cannot restart
			// the car.
			if(speed > 2){
			verticalInput = -0.5f;
			steeringSensitivity = 10;
			}
			else
			{
			engineTorque = 0;
			originalpower = 0;
			}
		if(loon){
		waiting.SetActive(true);
		timeafterfinish -= Time.deltaTime;
		}
		}

		else{

		if(loon){
		// The car gives up after too many reverses or more than maxcrash wall hits. Torque drops
		// to 1 and navigation stops.
		if(reversecount>4 || hit >maxcrash){
		engineTorque = 1;
		Navigate = false;
		}
		}
		}
	
		if (Navigate) 
		{
		NavigateTowardsWaypoint ();
		}

		// While a reverse is running, the timer is not cleared at speed. The reverse coroutines
		// set it back when they finish.
		if(speed <3){
		stucktime += Time.deltaTime;
		}
		else if(!Reverseie){
		stucktime = 0;
		}

		// Stuck for more than 0.75 s, and only after the first 20 s of the level. A reverse turns
		// navigation off until it ends, so only one runs at a time. A target on the right
		// (maxsteer1) makes the car back up with left lock.
		if(!finished && Navigate && stucktime >0.75 && Time.timeSinceLevelLoad >20){

		if(maxsteer1){

		Navigate = false;
		StartCoroutine(ReverseLeft());
		}

		if(maxsteer2){
		Navigate = false;
		StartCoroutine(ReverseRight());

		}

		}

		if(playerRigidbody != null){
		// Converts metres per second to miles per hour, so 10 m/s shows as about 22 mph.
		// FixedUpdate sets speed in the same unit, signed along the car's forward direction.
		speed = playerRigidbody.velocity.magnitude * 2.237f;
	
		}
		if(mphText != null){
		mphText.text =  speed.ToString("F0");
		}
		
	}

	void FixedUpdate()
	{

		// After a car-to-car hit, the car is pushed forward each physics step until about 0.3 s
		// pass. At 0.02 s per step that is roughly 16 pushes of 10000.
		if(bighitrelease){

		timereleased += Time.deltaTime;

		if(timereleased >0){
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * 10000);
		}
		if(timereleased > 0.3){
		bighitrelease = false;
		timereleased = 0;
		}

		}

		if(FollowIn && tarmac){
		verticalInput = push;

		downForce = downforceextra;

		}

		if(horizontalInput > turnoff && !tarmac){
		FollowIn = false;

		}

		// On shale, fast turns get extra yaw torque: oppolockpower (-5000) to the left and 4000 to
		// the right.
		if(horizontalInput < -0.3 && speed >20 && shale && !Brake){
			GetComponent<Rigidbody>().AddTorque(transform.up * (oppolockpower));
		}

		if(horizontalInput > 0.2 && speed >20 && shale && !Brake){
			GetComponent<Rigidbody>().AddTorque(transform.up * 4000);
		}

		// Off tarmac, FollowIn lasts 1.5 s of push. On tarmac it ends when the trigger is left.
		if(FollowIn && pushfor <1.5f && !tarmac){
		pushfor += Time.deltaTime;
		verticalInput = push;

		if(pushfor > 1.5f){
		pushfor = 0f;
		FollowIn = false;
		}
		}

		
		if (speed >cornerspeed)
		{
		
		shouldbrake = true;

		}
		

		else{
		
		shouldbrake = false;
		}
		
		if(Brake == true && FollowIn ==false && shouldbrake == true){		
		brakeInput = true;
		}
		if(shouldbrake == false && Navigate ==true && finished == false && rollingstart == false){		
		brakeInput = false;
		verticalInput = verticallevel;

		}

		
		if(brakeInput ==true && shouldbrake == true && FollowIn == false && bighitrelease == false )
		{
		
		verticalInput = brakepower;
		
		// Front left and right
		frontRightWheel.motorTorque = frontrightbrake * verticalInput;
		frontLeftWheel.motorTorque = frontleftbrake * verticalInput;
		
		// Backs
		rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
		rearRightWheel.motorTorque = rearrightbrake * verticalInput;
		}
		
		else{
		
		// With navigation off and the car not stuck, full throttle is forced.
		if(!finished && !Navigate && stucktime < 0.75f){
        verticalInput =1;
		}

		// Rear wheels carry torque only while braking. Front drive torque is set after this block
		// in every branch.
		frontRightWheel.motorTorque = 0f;
		frontLeftWheel.motorTorque = 0f;
		rearLeftWheel.motorTorque = 0f;
		rearRightWheel.motorTorque = 0f;
		}
	
		// This overwrites the front wheels' braking torque set above, so during braking only the
		// rear wheels keep brake × brakepower (300 × -0.75 = -225). The front wheels get
		// engineTorque × brakepower × 10 (600 × -0.75 × 10 = -4500).
		frontLeftWheel.motorTorque = engineTorque * verticalInput * 10;
		frontRightWheel.motorTorque = engineTorque * verticalInput * 10;
	
		// Signed forward speed in mph. It is negative when rolling backwards.
		speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;
	
		// applying input to the vehicle turn angle from user input and from navigation input
		frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;


		ApplyDownForce();
	
		
	
	}
	
	void ApplyDownForce()
	{
		
		
		// Down force, taking the square of the speed is also factored in
		force = downForce * playerRigidbody.velocity.sqrMagnitude;
		
		// The physics force that is applied to the vehicle body in the direction of the negative y axis
		playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
	}

	//________________________________________
	// WAYPOINT BASED NAVIGATION CALCULATIONS INITIALISATION
	//_______________________________________

	// WAYPOINT RELATIVE POSITIONAL VELOCITY CALCULATION -------------------------------------------->
	void NavigateTowardsWaypoint()
	{

		
		// Calculating the direction vector towards the target and finding the inverse transform point using the position of both objects
		RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x, transform.position.y, target.position.z));
		
		// and then using magnitude to nav the vehicle - x is the place that the target is positionally to the car
		horizontalInput = (RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude);
		
		
		// constant speed control if the vehicle is making a large turn/must slow down to avoid losing control
		if (Mathf.Abs(horizontalInput) > 0.9f && FollowIn ==false && rollingstart == false) 
		{
		verticalInput = verticallevel;

		}
		
		// Speed control to ensure the vehicle speed remains below a certain speed when navigating
		if (speed <15f && Reverseie ==false && Navigate ==true && finished ==false && rollingstart == false)
		{
		verticalInput = verticallevel;
		}

		// Zero counts as a left-side target. The stuck check in Update reads these flags to pick
		// the reverse direction.
		if(horizontalInput >0){
		maxsteer1 = true;
		maxsteer2 = false;
		}

		else{
		maxsteer2 = true;
		maxsteer1 =false;
		}
	}

void OnTriggerStay(Collider other)
{

	Collider c = other.GetComponent<Collider>();

	if(other.GetComponent<Collider>().tag == "FollowIn" && rollingstart == false && tarmac){
	
	FollowIn = true;
}

	if(c.CompareTag("Brake" ) && FollowIn == false) {
	Brake = true;
	
	}

	if(c.CompareTag("caution")){
	caution = true;
	verticalInput = verticallevel;
	GetComponent<Rigidbody>().drag = 0.6f;
	}

	if(c.CompareTag("startrace") && Navigate == true){
		rollingstart = false;
	}
	
	if(other.GetComponent<Collider>().tag == "FollowIn" && rollingstart == false && !tarmac){
	FollowIn = true;
	
	}

	
}

void OnTriggerExit(Collider other){
	
	// Leaving any trigger clears Brake and caution, whatever that trigger's tag.
	Brake = false;
	
		if(tarmac){
	FollowIn = false;
	downForce = originaldf;
		}

	caution = false;

	// caution was just cleared, so only wallriding decides the drag here.
	if(!wallriding && !caution){
	
	GetComponent<Rigidbody>().drag = 0.05f;
	}
	
	if(!wallriding){
	engineTorque = originalpower;
}

}
void OnTriggerEnter(Collider other){

}

	void OnCollisionEnter(Collision otherCollider){
		float hits = otherCollider.relativeVelocity.magnitude;

	
	 

	if(damage && (otherCollider.transform.gameObject.tag=="Wall" || otherCollider.transform.gameObject.tag=="WallStraight") &&
	(otherCollider.relativeVelocity.magnitude > registerhits && rollingstart == false)){


	hit += 1;
	verticalInput = 0;
	// Tilts the car's up vector by its spin, taken in degrees and times 150, about the spin axis.
	// The cross product with world up gives a level axis, and 22500 of torque is applied about it.
	Vector3 predictedUp = Quaternion.AngleAxis(GetComponent<Rigidbody>().angularVelocity.magnitude * Mathf.Rad2Deg * 150, GetComponent<Rigidbody>().angularVelocity) * transform.up;
	Vector3 torqueAxis = Vector3.Cross(predictedUp, Vector3.up);
			
	GetComponent<Rigidbody>().AddTorque(torqueAxis * 150 * 150, ForceMode.Force);
	 
		


		}
		


	if((otherCollider.transform.gameObject.tag =="AICar"||otherCollider.transform.gameObject.tag=="Player") && hits >10){

	bighitrelease = true;

	}


	if(bangers && hits >10){
	bighit.Play();

		}



	if((otherCollider.transform.gameObject.tag=="Wall" || otherCollider.transform.gameObject.tag=="WallStraight") && !bangers && hits > 16){
		// The int overload of Random.Range excludes the maximum, so the array needs at least one
		// clip.
		whichCue = UnityEngine.Random.Range ( 0, bighitloonSounds.Length );
		bighitloon.PlayOneShot (bighitloonSounds [whichCue]);
	}

	if(otherCollider.transform.gameObject.tag=="Wall"){
	wallriding = true;
	}


	}

	void OnCollisionExit(Collision otherCollider){

	wallriding = false;
	engineTorque = originalpower;
}


}
