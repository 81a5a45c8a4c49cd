/*
 * Uses the same spawn-and-expire logic for numbered markers as HelpMenu_Numbers, plus an on-screen
 * help button. Pressing it sets displayhelpmenu and stops game time by zeroing Time.timeScale.
 * buttonon stays false until disappear runs at the end of a display cycle.
 */
using UnityEngine;

public class HelpMenu_Numbers1 : MonoBehaviour
{
    public GameObject[] displaynumber;
    public GameObject[] placements;

    public GameObject[] @object;
	
	public bool display = false;
	public bool startdisappear = false;
	
	int l;
	
	public bool buttonon = true;
	public float tim = 0;

    public GUISkin ski;
	public bool displaybutton = true;
		
	int helpbuttonwidth;
    int helpbuttonheight;
	
	public bool displayhelpmenu = false;
	
    void  Start(){
		@object =new GameObject[placements.Length];
		helpbuttonwidth = Screen.width / 6;
		helpbuttonheight = Screen.height / 10;
	}

    void  Update (){
		if(display){
			display=false;
			startdisappear=true;
			for(int i =0 ; i<=placements.Length -1;i++)
			{
				if(placements[i]){
					@object[l] = (GameObject)Object.Instantiate(displaynumber[l] , new Vector3(placements[i].transform.position.x , placements[i].transform.position.y , placements[i].transform.position.z - 1) , transform.rotation); // If there is a placement, it will display
					l += 1;
				}
			}
		}
		
		if(startdisappear){
			tim += 2 * Time.deltaTime;
			if(tim > 8)
				disappear();
		}
	}

    void  OnGUI()
	{
        GUI.skin = ski;
        // The button is drawn every frame, but a press only counts while buttonon is true and no
        // display is pending. On a 1280x720 screen it is 213x72 at y = 720 - 86.4.
        if(GUI.Button(new Rect(Screen.width - helpbuttonwidth , Screen.height -(helpbuttonheight*(1f +0.2f)) , helpbuttonwidth , helpbuttonheight), "帮助") && buttonon && !display)
        {
           	displayhelpmenu=true;
            buttonon = false;
            // With timeScale at 0, Time.deltaTime is 0, so the disappear timer in Update stops
            // advancing.
            Time.timeScale = 0;
        }
	}
    void  disappear()
	{
		for(int i = 0; i<= @object.Length-1;i++){
			if(@object[i])
				Destroy(@object[i]);
		}
		
		l = 0;
		
		tim = 0;
		startdisappear = false;
		buttonon = true;
	}
}
