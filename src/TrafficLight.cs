/*
 * Runs a four-phase light cycle that lights halo components and sets the Stop flag on its
 * TrafficAction entries. Update counts time in the current phase and advances it, and ShowPhase
 * redraws the halos and the Stop flags. When the child PhysObject reports broken, the lights go
 * dark, traffic is released and the stopSignalizer objects are switched on.
 */
using UnityEngine;

public class TrafficLight : MonoBehaviour {
	
	public GameObject lightRed;
	public GameObject lightYellow;
	public GameObject lightGreen;
	
	private Behaviour bRed;
	private Behaviour bYellow;
	private Behaviour bGreen;
	
	public TrafficAction[] actions;
	
	public GameObject[] stopSignalizer;
	
	public enum LightPhases {
		Red,
	  	RedYellow,
	  	Green,
	  	Yellow,
	  	Count
  	}
	
	public LightPhases currentPhase = LightPhases.Green;
	
	public float[] times;
	
	private Rigidbody rb;
	private PhysObject obj;
	
	public float timeLeft;
	
	private bool disabled;
	
	void Awake () {
	  // Halo is fetched by component name and cast to Behaviour so that its enabled flag can
	  // toggle the glow.
	  bRed = (Behaviour) lightRed.GetComponent("Halo");
	  bYellow = (Behaviour) lightYellow.GetComponent ("Halo");
  	  bGreen = (Behaviour) lightGreen.GetComponent ("Halo");
  
	  ShowPhase ();
	  
	  rb = GetComponentInChildren<Rigidbody>();
	  obj = rb.gameObject.GetComponent<PhysObject>();
	}
	
	void Update () {
	  // The disabled flag makes the broken branch run only once, and it is cleared on every frame
	  // while the object is not broken.
	  if (obj.broken && !disabled) {
	    LightsOff ();
	    for (int i = 0; i < actions.Length; i++) {
	      actions[i].Stop = false;
	    }
	    for (int i = 0; i < stopSignalizer.Length; i++) {
	      stopSignalizer [i].SetActive (true);
	    }
	    disabled = true;
	  } else 
	  if (!obj.broken) {
	  // Each phase lasts times[phase] seconds, so times needs an entry for all four phases; order
	  // is Red, RedYellow, Green, Yellow, then back to Red.
	  if (timeLeft > times[(int)currentPhase]){
	    if (currentPhase >= LightPhases.Yellow){
	      currentPhase = LightPhases.Red;
	    } else {
	      currentPhase += 1;
	    }
		timeLeft = 0;
	  } else {
	    timeLeft += Time.deltaTime;
	  }
	  ShowPhase ();
	  disabled = false;
	  }

	}
	
	void ShowPhase () {
	  LightsOff ();
	  
	  // Every action is set to stop first, so only Green releases traffic, while Red, RedYellow
	  // and Yellow all keep Stop true.
	  for (int i=0;i<actions.Length;i++) {
	    actions [i].Stop = true;
	  }
	  switch (currentPhase){
	  case LightPhases.Green:
	    bGreen.enabled = true;
		for (int i=0;i<actions.Length;i++) {
		  actions [i].Stop = false;
		}
	    break;
	  case LightPhases.Yellow:
	    bYellow.enabled = true;
	    break;
	  case LightPhases.Red:
	    bRed.enabled = true;
	    break;
	  case LightPhases.RedYellow:
	    bRed.enabled = true;
	    bYellow.enabled = true;
	    break;
	  }
    }
    
    void LightsOff () {
      bRed.enabled = false;
      bYellow.enabled = false;
      bGreen.enabled = false;
    }
}
