/*
 * Flips the world when one of six named ball or box objects enters this trigger. The next Update
 * rotates BG and Level by 180 degrees on z and the camera the opposite way, or back to 0 if BG is
 * already turned. It then stores the state in PlayerPrefs and destroys this trigger.
 */
using UnityEngine;

public class InvertGravity : MonoBehaviour
{
    public GameObject BG;
    public GameObject Level;
    public GameObject Maincamera;
    
	public bool invertgravity = false;
	public bool invert = false;
	
	void  Update (){
		if(invertgravity)
			if(BG.transform.eulerAngles.z == 0){
				BG.transform.eulerAngles = new Vector3(0,0,-180);
				Level.transform.eulerAngles = new Vector3(0,0,-180);
				Maincamera.transform.eulerAngles = new Vector3(0,0,180);
				
				PlayerPrefs.SetInt("unisuperhero_invertworld",1);
				
				Destroy(gameObject);
			}else if(invertgravity){
			   
                BG.transform.eulerAngles = new Vector3(0, 0, 0);
				Level.transform.eulerAngles = new Vector3(0,0,0);
				Maincamera.transform.eulerAngles = new Vector3(0,0,0);
				
				PlayerPrefs.SetInt("unisuperhero_invertworld",0);
				
				Destroy(gameObject);
			}
		
	}
	
	void  OnTriggerEnter ( Collider other  ){
		if(other.gameObject.name == "RedBall" || other.gameObject.name == "GreenBall" || other.gameObject.name == "YellowBall" || other.gameObject.name == "YellowBox" || other.gameObject.name == "GreenBox" || other.gameObject.name == "RedBox"){
			// Toggling rather than setting means two entries in the same frame cancel out.
			invertgravity = !invertgravity;
		}
	}
}
