/*
 * Drives a pet's movement and care actions for GameUI: a three-stage tutorial walk, walking to
 * food, water or an area midpoint, the scrubbing camera, spawning saved pets and awarding
 * experience. Outside the tutorial and spawning, the pet acted on is picked by the saved DogArea
 * integer. Each walk routine turns the pet gradually toward a target and steps it along its own
 * forward axis, and counts a distance of about 1 unit as arrival. Arrival effects are guarded by
 * one-shot flags (StandsBool, EatsBool, DrinksBool) that are cleared when used, and the later
 * cleanup is scheduled with Invoke after 5 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;


public partial class GameUI : MonoBehaviour
{
    /// <summary>
    /// Tutorial state machine on Tutorialwaypoint: stage 1 walks the pet and the girl in and shows
    /// the welcome guide, stage 2 walks them on until the pet arrives, and stage 3 walks the pet to
    /// area 0's midpoint and ends the sequence. Stage 2 is entered from DialogAnimFalse. Any other
    /// value, including 0, does nothing.
    /// </summary>
    void TutorialCharacterMove()
	{		
		if(Tutorialwaypoint==1)
		{
			
			// Straight-line distance from the pet to the first tutorial target; below 1 unit
			// counts as arrival.
			float DistWayPt = (TutorialWayPoint.transform.GetChild(1).position - CharacterTemp[0].transform.position).magnitude; 
			if (DistWayPt > 1)
            {
				Vector3 direction = TutorialWayPoint.transform.GetChild(1).position - CharacterTemp[0].transform.position;
            	Vector3 directionA = GirlWayPoint[1].transform.position - TempGirl.transform.position;

	            walkingIn();
	            TempGirl.GetComponent<Animator>().SetBool("PlayerIdle", false);
	            TempGirl.GetComponent<Animator>().SetBool("PlayerWalk", true);
	            
	            // The pet turns only part of the way toward the target each frame (rate
	            // rotationSpeed * deltaTime) and always moves along its current forward axis, so
	            // it curves toward the target rather than sliding. The tutorial pace is 5 units
	            // per second.
	            CharacterTemp[0].transform.rotation = Quaternion.Slerp(CharacterTemp[0].transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
	            CharacterTemp[0].transform.position += CharacterTemp[0].transform.forward * 5f* Time.deltaTime;

	            TempGirl.transform.rotation = Quaternion.Slerp(TempGirl.transform.rotation, Quaternion.LookRotation(directionA), rotationSpeed * Time.deltaTime);
	            TempGirl.transform.position += TempGirl.transform.forward * moveSpeed * Time.deltaTime;
            }
            if(DistWayPt<1)
            {
            	// This block runs on every frame the pet is within range, so the welcome sound and
            	// guide setup are repeated until DialogAnimFalse moves the tutorial to stage 2.
            	// Stands only acts if StandsBool is already true.
            	welcome.Play();
	        	Stands(); 
	            TempGirl.GetComponent<Animator>().SetBool("PlayerIdle", true);
	            TempGirl.GetComponent<Animator>().SetBool("PlayerWalk",false); 
	            Guide.SetActive(true);
	            Guide.GetComponent<Animator>().SetBool("Tutorial", true);
                Guide.transform.GetChild(0).GetComponent<Text>().text = "Welcome " + PlayerPrefs.GetString("CharactersName0") + " in your Cat Hotel ";
                WalksBool = true;
            }

		}
		else if(Tutorialwaypoint==2)
		{
			
			// Stage 2 stops the welcome sound that stage 1 kept starting.
			welcome.Stop();
			float DistWayPt = (TutorialWayPoint.transform.GetChild(2).position - CharacterTemp[0].transform.position).magnitude; 
			// The girl has her own target and distance check, so she keeps walking on her own path
			// in this stage.
			float DistGirlWayPt = (GirlWayPoint[2].transform.position - TempGirl.transform.position).magnitude; 
			if (DistWayPt > 1)
            {
				Vector3 direction = TutorialWayPoint.transform.GetChild(2).position - CharacterTemp[0].transform.position;
              
	            walkingIn();
	            CharacterTemp[0].transform.rotation = Quaternion.Slerp(CharacterTemp[0].transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
	            CharacterTemp[0].transform.position += CharacterTemp[0].transform.forward * 5f* Time.deltaTime;
            }
            if (DistGirlWayPt > 1)
            {
            	Vector3 directionA = GirlWayPoint[2].transform.position - TempGirl.transform.position;
              
	            TempGirl.GetComponent<Animator>().SetBool("PlayerIdle", false);
	            TempGirl.GetComponent<Animator>().SetBool("PlayerWalk", true);
	            TempGirl.transform.rotation = Quaternion.Slerp(TempGirl.transform.rotation, Quaternion.LookRotation(directionA), rotationSpeed * Time.deltaTime);
	            TempGirl.transform.position += TempGirl.transform.forward * moveSpeed * Time.deltaTime;
            }
            // Only the pet's arrival advances the tutorial. The girl is destroyed at that point
            // whether or not she has reached her own waypoint.
            if(DistWayPt<1)
            {
            	Tutorialwaypoint = 3;
           		Destroy(TempGirl);
            }
		}
		else if(Tutorialwaypoint==3)
		{
			
			float DistWayPt = (AreaObj[0].transform.GetChild(1).position - CharacterTemp[0].transform.position).magnitude; 
			if (DistWayPt > 1)
            {
				Vector3 direction = AreaObj[0].transform.GetChild(1).position - CharacterTemp[0].transform.position;
              
	            walkingIn();
	            CharacterTemp[0].transform.rotation = Quaternion.Slerp(CharacterTemp[0].transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
	            CharacterTemp[0].transform.position += CharacterTemp[0].transform.forward * 5f* Time.deltaTime;
	           
            }
            if(DistWayPt<1)
            {
        		// StandsBool is set first so that Stands actually plays the bark and cry animation
        		// once.
        		StandsBool = true;
	            Stands(); 
	            // The identity rotation, rather than facing the area's midpoint.
	            CharacterTemp[0].transform.rotation = Quaternion.identity;
	            // Clearing TutorialcharacterMove and resetting the waypoint to 0 ends the tutorial
	            // walk; stage 0 has no branch above.
	            TutorialcharacterMove = false; 
	            Tutorialwaypoint = 0;
            }
		}

		
	}
	/// <summary>
	/// Plays the walk cross-fade and silences the bark only while WalksBool is true. Nothing in
	/// this method clears WalksBool.
	/// </summary>
	void walkingIn()
	{
		if(WalksBool == true)
		{
        	BarkSound.SetActive(false);
        	CharacterTemp[PlayerPrefs.GetInt("DogArea")].GetComponent<Animation>().CrossFade("walk", 0.1f);
        	
		}
	}
	/// <summary>
	/// One-shot: plays the bark and the "B_cry" clip instantly, then clears StandsBool so later
	/// calls do nothing until a caller sets it again.
	/// </summary>
	void Stands()
	{
		if(StandsBool == true)
		{
			BarkSound.SetActive(true);
    		CharacterTemp[PlayerPrefs.GetInt("DogArea")].GetComponent<Animation>().CrossFade("B_cry", 0f);
    		StandsBool = false;
		}

	}
	/// <summary>
	/// Walks the active pet to its food bowl. It runs only while the saved "Food" flag for this
	/// area is 1 and waypointeat is 1. The approach target is bowl child 3, at 0.8 units per
	/// second.
	/// </summary>
	void MoveToEat()
	{
		if(PlayerPrefs.GetInt("Food"+PlayerPrefs.GetInt("DogArea"))==1 && waypointeat==1)
		{
			float DistWayPt = (FoodObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(3).position - CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position).magnitude; 
			if (DistWayPt > 1)
            {
              	// Hides the indicator at child 9 / child 1 while walking; StandIdle2 shows it
              	// again.
              	CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(false);

				Vector3 direction = FoodObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(3).position - CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position;
              	walkingIn();
              	// Re-armed on every walking frame so that EatingFood fires exactly once on
              	// arrival.
              	EatsBool = true;
	            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation = Quaternion.Slerp(CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
	            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position += CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.forward * 0.8f* Time.deltaTime;
            }
            // On arrival the pet is snapped to child 3's rotation and child 4's position, which
            // can differ from the approach target. It needs eats to be true, and StandIdle2 clears
            // eats.
            if(DistWayPt<=1 && eats==true)
            {	            	
            	CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation = FoodObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(3).rotation;
	        	CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position = FoodObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(4).position;
	        	EatingFood();
	            WalksBool = true;
	        	// After 5 seconds StandIdle2 resets the eating state and waitActiveFood updates
	        	// the bowl.
	        	Invoke("StandIdle2",5);
	        	Invoke("waitActiveFood",5);
            }
            
		}
	}
	/// <summary>
	/// One-shot eating effect: the cleared EatsBool stops the animation, particles and sound from
	/// restarting each frame while the pet stays at the bowl.
	/// </summary>
	void EatingFood()
	{
		if(EatsBool==true)
        {
        	EatsBool = false;
        	CharacterTemp[PlayerPrefs.GetInt("DogArea")].GetComponent<Animation>().CrossFade("Eating01", CrossfadeVal);
        	CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
	        EatingSound.SetActive(true);
	       	EatingSound.GetComponent<AudioSource>().Play();
        }
	}
	/// <summary>
	/// Same pattern as MoveToEat for the water bowl: the approach target is child 2, the final
	/// position is child 3, and it is gated by waypointdrink and drinks. Unlike MoveToEat it does
	/// not check a saved flag.
	/// </summary>
	void MoveToDrink()
	{
		if(waypointdrink==1)
		{
			float DistWayPt = (WaterObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(2).position - CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position).magnitude; 
			if (DistWayPt > 1)
            {
              	CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(false);
				Vector3 direction = WaterObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(2).position - CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position;
              	walkingIn();
	            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation = Quaternion.Slerp(CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
	            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position += CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.forward * 0.8f* Time.deltaTime;
	            // Re-armed while walking so DrinkingWater plays only once on arrival.
	            DrinksBool = true;
            }
            if(DistWayPt<=1 && drinks ==true)
            {	            	
            	CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation = WaterObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(2).rotation;
	        	CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position = WaterObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(3).position;
	        	DrinkingWater();
	        	WalksBool=true;
	        	// StandIdle1 and waitActiveWater run 5 seconds later, mirroring the food sequence.
	        	Invoke("StandIdle1",5);
				Invoke("waitActiveWater",5);

            }
		}
	}
	/// <summary>
	/// One-shot drinking effect guarded by DrinksBool. It reuses the "Eating01" clip and particle
	/// child 13, with DrinkingSound instead of EatingSound.
	/// </summary>
	void DrinkingWater()
	{
        if(DrinksBool==true)
        {
        	DrinksBool = false;
        	CharacterTemp[PlayerPrefs.GetInt("DogArea")].GetComponent<Animation>().CrossFade("Eating01", CrossfadeVal);
        	CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
        	DrinkingSound.SetActive(true);
	       	DrinkingSound.GetComponent<AudioSource>().Play();
        }
	}
	/// <summary>
	/// Walks the pet to its area's midpoint (child 1) for washing. On arrival it sets movetoMid to
	/// 0, so the arrival block runs only once per request.
	/// </summary>
	void MoveToMidPoint()
	{
		if(movetoMid==1)
		{
			float DistWayPt = (AreaObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(1).position - CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position).magnitude; 
			if (DistWayPt > 1)
            {
              	CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(false);
            	Vector3 direction = AreaObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(1).position - CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position;
              	walkingIn();
	            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation = Quaternion.Slerp(CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
	            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position += CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.forward * 0.8f* Time.deltaTime;
            }
            if(DistWayPt<1)
            {
            	// Aligns the pet with the midpoint marker, then starts the "B_wash_b" clip with no
            	// blend and shows the bottom bar.
            	CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation = AreaObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(1).rotation;
	        	BarkSound.SetActive(true);
	            CharacterTemp[PlayerPrefs.GetInt("DogArea")].GetComponent<Animation>().CrossFade("B_wash_b", 0f);
	            MidPointBool = true;
	            movetoMid = 0; 
	            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
	            BottomBar.GetComponent<Animator>().SetBool("BBar", true);
            }
		}
	}
	/// <summary>
	/// When the "Scrubbing" pref is 1, each call eases the camera's field of view toward 20 and
	/// turns the camera toward the area camera's rotation tilted by -8 degrees about X. Otherwise
	/// it leaves scrub mode: it shows the back button and bottom bar, and lets ObjectRotator spin
	/// the pet.
	/// </summary>
	void Scrubbing()
	{
		if(PlayerPrefs.GetInt("Scrubbing")==1)
		{
			BottomBar.GetComponent<Animator>().SetBool("BBar", false);
			MainCam.GetComponent<Camera>().fieldOfView = Mathf.Lerp(MainCam.GetComponent<Camera>().fieldOfView, 20f, Time.deltaTime * zoomSpeed);
            Quaternion rotationOffset = Quaternion.Euler(-8f, 0f, 0f);
            Quaternion targetRotation = DogAreaCamObj[PlayerPrefs.GetInt("DogArea")].transform.rotation * rotationOffset;
            
            // smoothSpeed is used as a fixed fraction per call, not scaled by frame time.
            MainCam.transform.rotation = Quaternion.Slerp(MainCam.transform.rotation, targetRotation, smoothSpeed);
        	
        	// Scheduled on each call while scrubbing, so UpperBarForScrub runs 1.5 seconds after
        	// each scrubbing frame.
        	Invoke("UpperBarForScrub", 1.5f);
		}
		else
		{
	       	UpperBarForScrub();
	       	GameObject.Find("Back").GetComponent<Animator>().SetBool("Back", true);
	       	BottomBar.GetComponent<Animator>().SetBool("BBar", true);
            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(false); 
            CharacterTemp[PlayerPrefs.GetInt("DogArea")].GetComponent<ObjectRotator>().enabled=true;

		    Quaternion rotationOffset = Quaternion.Euler(0f, 0f, 0f);
            
            // With t = 1, Slerp returns the target, so the pet snaps to the identity rotation.
            CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation = Quaternion.Slerp(CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.rotation, rotationOffset, 1);
        	
		}
	}
	/// <summary>
	/// Spawns the saved pets into slots 0 through 9. A slot is filled only when both its
	/// "BedDetected" and "AreaCheck" flags are 1, and the prefab index comes from that slot's
	/// "CharacterTracking" value.
	/// </summary>
	void CharacterInstanceStart()
	{
        for (int i = 0; i <=9; i++)
        {
            if (PlayerPrefs.GetInt("BedDetected" + i) == 1 && PlayerPrefs.GetInt("AreaCheck" + i) == 1)
            {                  
                CharacterTemp[i] = Instantiate(MyCharacters[(PlayerPrefs.GetInt("CharacterTracking" + i))], CharactersInstanceObj[i].transform.position, CharactersInstanceObj[i].transform.rotation); 
                CharacterTemp[i].transform.parent = InstanceParentObj.transform;
                // Renames the clone to the prefab's name, dropping the "(Clone)" suffix that
                // Instantiate adds.
                CharacterTemp[i].name= MyCharacters[(PlayerPrefs.GetInt("CharacterTracking" + i))].name;

		        // The shared sliders, like the energy, show the current DogArea's dog, not slot i.
		        FoodSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("FoodTask" + PlayerPrefs.GetInt("DogArea"));
		        BathingSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("BathTask" + PlayerPrefs.GetInt("DogArea"));
		        TrainSlider.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("TrainTask" + PlayerPrefs.GetInt("DogArea"));
		        
             	EnergyFill.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("EnergyBar" + PlayerPrefs.GetInt("DogArea"));
                
            }
        }
		
	}
	/// <summary>
	/// Each call adds 1 to the saved "CurrentXP" and 100 to "CurrentTotalXP", and shows XP times
	/// 100 as three digits. For example, XP 2 shows "200".
	/// </summary>
	void ExperienceCheck()
	{
        PlayerPrefs.SetFloat("CurrentXP", PlayerPrefs.GetFloat("CurrentXP") + 1);
        PlayerPrefs.SetInt("CurrentTotalXP", PlayerPrefs.GetInt("CurrentTotalXP") + 100);
        CurrentExperience = PlayerPrefs.GetFloat("CurrentXP");
        TaskCompletedObj.transform.GetChild(2).GetComponent<Text>().text = (PlayerPrefs.GetFloat("CurrentXP") * 100).ToString("000");
        // CurrentExperience holds the incremented value, so exactly one of these two branches
        // runs. Reaching MaxExperience raises "CurrentLvl" by 1 and resets XP to 0.
        if (CurrentExperience >= MaxExperience)
        {
            PlayerPrefs.SetInt("CurrentLvl", (PlayerPrefs.GetInt("CurrentLvl") + 1));
            PlayerPrefs.SetFloat("CurrentXP", 0);
            ExperienceFill.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("CurrentXP");
        }
        if (CurrentExperience < MaxExperience)
        {
        	PlayerPrefs.SetFloat("CurrentXP", CurrentExperience);
            ExperienceFill.GetComponent<Image>().fillAmount = PlayerPrefs.GetFloat("CurrentXP");
        } 

	}
	void CharacterMovementInHut(int RandVal)
	{
		// GameObject.Find returns only active objects, so an inactive area yields null.
		if(GameObject.Find("Area" + PlayerPrefs.GetInt("DogArea")) != null)
		{
			CharacterTemp[PlayerPrefs.GetInt("DogArea")].GetComponent<Animator>().CrossFade(AnimatorName + "Walk", CrossfadeVal);
			// Vector3.Slerp clamps t to 1, so a value of 1.5 places the pet exactly at area child
			// RandVal in one call. RandVal must be a valid child index of that area.
			CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position = Vector3.Slerp(CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.position, AreaObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(RandVal).position, 1.5f);
		}
	}
	/// <summary>
	/// Runs 5 seconds after eating. If the bowl is active, its child 2 is visible and the flag is
	/// 1, it hides child 2; if the bowl is active and the flag is 0, it shows child 2. Either way
	/// the "Food" flag then becomes 1, which MoveToEat needs.
	/// </summary>
	void waitActiveFood()
	{
		if(FoodObj[PlayerPrefs.GetInt("DogArea")].activeInHierarchy && FoodObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(2).gameObject.activeInHierarchy == true && PlayerPrefs.GetInt("Food" + PlayerPrefs.GetInt("DogArea")) == 1)
		{
			FoodObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(2).gameObject.SetActive(false);

		}
		else if (FoodObj[PlayerPrefs.GetInt("DogArea")].activeInHierarchy && PlayerPrefs.GetInt("Food"+ PlayerPrefs.GetInt("DogArea"))==0)
		{			
			FoodObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(2).gameObject.SetActive(true); 
		}
		PlayerPrefs.SetInt("Food" + PlayerPrefs.GetInt("DogArea"),1);

	}


	/// <summary>
	/// Water counterpart of waitActiveFood, acting on child 0 and the "Waater" key. The key always
	/// ends at 1.
	/// </summary>
	void waitActiveWater()
	{
		if(WaterObj[PlayerPrefs.GetInt("DogArea")].activeInHierarchy && WaterObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(0).gameObject.activeInHierarchy == true && PlayerPrefs.GetInt("Waater" + PlayerPrefs.GetInt("DogArea")) == 1)
		{
			WaterObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(0).gameObject.SetActive(false);

		}
		else if (WaterObj[PlayerPrefs.GetInt("DogArea")].activeInHierarchy && PlayerPrefs.GetInt("Waater"+ PlayerPrefs.GetInt("DogArea"))==0)
		{			
			WaterObj[PlayerPrefs.GetInt("DogArea")].transform.GetChild(0).gameObject.SetActive(true); 
		}
		PlayerPrefs.SetInt("Waater" + PlayerPrefs.GetInt("DogArea"),1);

	}

	/// <summary>
	/// Runs after drinking. It acts only while waypointdrink is 1 and sets it to 0, so once it has
	/// run, further calls do nothing. It clears the drink state, shows the indicator turned toward
	/// the main camera, plays particles and calls Drink.
	/// </summary>
	void StandIdle1()
	{
		if(waypointdrink==1)
		{
			drinks = false;
			MidPointBool = false;
			WalksBool = true;
			waypointdrink = 0;
			WaterValue = 0;
			DrinkingSound.SetActive(false);
			CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).gameObject.SetActive(true);
			CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(true);
			CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).LookAt(MainCam.transform);
			CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
			Drink();
		}


	}
	/// <summary>
	/// Eating counterpart of StandIdle1, guarded the same way by waypointeat. It resets the eating
	/// state and calls Eat.
	/// </summary>
	void StandIdle2()
	{
		if(waypointeat==1)
		{
			eats = false;
			MidPointBool = false;
			WalksBool = true;
			waypointeat = 0;
			FoodValue = 0;
			EatingSound.SetActive(false);
			CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).gameObject.SetActive(true);
			CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).gameObject.SetActive(true);
			CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(9).GetChild(1).LookAt(MainCam.transform);
			CharacterTemp[PlayerPrefs.GetInt("DogArea")].transform.GetChild(13).gameObject.GetComponent<ParticleSystem>().Play();
			Eat();
		}
	}
    /// <summary>
    /// Requests a jump only while the "Train" pref is 1; otherwise the press is ignored.
    /// </summary>
    public void JumpButton()
    {
    	if(PlayerPrefs.GetInt("Train")==1)
    	{
    		SwipeUp = true;
    	}
    	

    }
    /// <summary>
    /// Unlike the jump and duck buttons, Tap is set regardless of the "Train" pref.
    /// </summary>
    public void WalkButton()
    {
        Tap = true;
    }
    public void DuckWalk()
    {
    	if(PlayerPrefs.GetInt("Train") == 1)
    	{
    		SwipeDown = true;
    	}
    	
    }
    /// <summary>
    /// Closes the guide dialog. With "TutorialPref" at 0 it moves the tutorial to stage 2 and opens
    /// the first task dialogue. Otherwise it plays the back sound and hides hint markers: the
    /// energy and task hints from pref 7, the experience and coin hints from pref 13, and for the
    /// listed values.
    /// </summary>
    public void DialogAnimFalse()
    {
    	if(PlayerPrefs.GetInt("TutorialPref")==0)
    	{
	    	
    		Tutorialwaypoint = 2;
    		Guide.GetComponent<Animator>().SetBool("Tutorial", false);
    		MainGameContinue = true;
    		TutorialPanel.SetActive(true);
    		TutorialPanel.GetComponent<Animator>().SetBool("Dialouge", true);
			// Two string parts joined with a newline form the two lines of the dialogue text.
			TutorialPanel.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "People Bring their Pet Cats at your place\n" + "everyday. Your Task is to fulfill their needs";

		}
		else
		{
			Guide.GetComponent<Animator>().SetBool("Tutorial", false);
			GuideSoundBack.GetComponent<AudioSource>().Play();
			if(PlayerPrefs.GetInt("TutorialPref")>=7 || PlayerPrefs.GetInt("TutorialPref")==25)
			{
				EnergySlider.transform.GetChild(2).gameObject.SetActive(false);
				TaskSlider.transform.GetChild(2).gameObject.SetActive(false);
				GameObject.Find("DaynNameObj").transform.GetChild(0).gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt("TutorialPref")>=13 || PlayerPrefs.GetInt("TutorialPref")==30 || PlayerPrefs.GetInt("TutorialPref")==25 )
			{
				ExperienceSlider.transform.GetChild(3).gameObject.SetActive(false);
				GameObject.Find("DaynNameObj").transform.GetChild(0).gameObject.SetActive(false);
				CoinsText.transform.GetChild(1).gameObject.SetActive(false);
			}
			if(PlayerPrefs.GetInt("TutorialPref")==30)
			{
				// For pref 30 the guide is cleared again and the back sound plays a second time.
				Guide.GetComponent<Animator>().SetBool("Tutorial", false);
				GuideSoundBack.GetComponent<AudioSource>().Play();
			}
		}

    }
    
}
