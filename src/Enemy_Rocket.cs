/*
 * Launches rockets held as children of this object at a target, one per interval scaled by
 * difficulty. When the timer reaches the delay and a target exists, Update rebuilds the rocket
 * list from children named Rocketclone plus an index, picks a rocket and plays its sound.
 * SelectTarget then gives that rocket's Enemy_Rocket_prefab the target and this transform, and
 * that script flies it. The first pick is the nearest rocket; later picks step through the list
 * and wrap to the start.
 */
using UnityEngine;
using System.Collections.Generic;
 
    public class Enemy_Rocket : MonoBehaviour
    {
        public List<Transform>		rockets;
        private Transform			myTransform;
        public Transform 			selectedRocket;
        public Transform 			target;
	    public float				targetselecttimer;
	    public float				targetselectdealy;
		string diffculty;
		void Start () {
			diffculty = PlayerPrefs.GetString("Difficulty");
		if(diffculty == "[99FF66]Easy"){
		    targetselectdealy = targetselectdealy/Mission_Diffculty.globalEasy;	
		}
		if(diffculty == "[FFFFFF]Normal"){
		targetselectdealy = targetselectdealy/Mission_Diffculty.globalNormal;	
		}
		if(diffculty == "[FF6633]Hard"){
		targetselectdealy = targetselectdealy/Mission_Diffculty.globalHard;	
		}
		if(diffculty == "[FF0066]Nightmare"){
		targetselectdealy = targetselectdealy/Mission_Diffculty.globalNightmare;	
		}
	
	}
        void Update()
        {
       
			
			if(Activity.z_profiler){
			CodeProfiler.Begin("Enemy_Rocket:Update");
			}
		
	     // Without a target the timer is not reset, so a launch happens as soon as a target is
	     // assigned.
	     if(targetselecttimer >= targetselectdealy ){
		 if(target){
			
			myTransform = transform;

            // The list is rebuilt for each launch, so rockets that have already left the hierarchy
            // drop out of it.
            rockets = new List<Transform>();
		 
		 
             AddAllPlayerRockets();
			 // An empty rack launches nothing; the timer keeps running until a rocket is restocked.
			 if(rockets.Count > 0){
			 targetRocket();
			 selectedRocket.audio.Play();
			 targetselecttimer = 0;
			 }
		 
		 }
		 }
		 targetselecttimer += Time.deltaTime;
		 if(Activity.z_profiler){
		 CodeProfiler.End("Enemy_Rocket:Update");
		 }
	   }
	
        public void AddAllPlayerRockets()
        {
           
            // The result includes this object's own transform as well as all of its descendants.
            var targetObjects = GetComponentsInChildren<Transform>();

            foreach (var child in targetObjects)
            {   
			
			 // Names are checked against suffixes 0 to N-1, where N is the transform count; with 5
			 // transforms, only Rocketclone0 to Rocketclone4 can match.
			 for (int i =0; i < targetObjects.Length; i++){
			   if(child.name == "Rocketclone" + i){
                    AddTarget(child.transform);
                }
			 }
            }
        }
        public void AddTarget(Transform rocket)
        {
            rockets.Add(rocket);
        }
 
        private void SortTargetsByDistance()
        {
            rockets.Sort(delegate (Transform t1, Transform t2)
            {
                return Vector3.Distance(t1.position, myTransform.position).CompareTo(Vector3.Distance(t2.position, myTransform.position));
            });
        }
        private void targetRocket()
        {
            // Sorting happens only on the first pick; after that, the list order follows the child
            // hierarchy.
            if (selectedRocket == null)
            {
                SortTargetsByDistance();
                selectedRocket = rockets[0];
                
            }
            else
            {
             
                // A rocket that has been launched is no longer in the list, so IndexOf returns -1
                // and the increment selects index 0.
                var index = rockets.IndexOf(selectedRocket);
                 if (index < rockets.Count - 1)
                    index++;
                 else
                    index = 0;
                  selectedRocket = rockets[index];


            }
			
			SelectTarget();
        }
		
		private void SelectTarget(){
		   Enemy_Rocket_prefab rocketscript  = selectedRocket.GetComponent<Enemy_Rocket_prefab>();
		    // The rocket must carry Enemy_Rocket_prefab. Setting myTransform is what moves it into
		    // its flight branch instead of the explode branch.
		    rocketscript.target = target.transform;
			rocketscript.myTransform = myTransform.transform;
		}
    }
