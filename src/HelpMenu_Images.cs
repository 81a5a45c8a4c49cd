/*
 * Shows a help button while MainCamera.isHelp is true. Pressing it opens a window that pages
 * through finalmenubg one image at a time. The window callback advances or closes the pager, and
 * the window hides itself once displaynum passes the last image.
 */
using UnityEngine;

public class HelpMenu_Images : MonoBehaviour
{
    public Texture2D[] finalmenubg;
	
	public Texture2D tex;
	public int displaynum = 0;
	public bool displayhelpimage = false;
	
	public GUISkin ski;
	
	float helpbuttonwidth;
    float helpbuttonheight;
	float helpscreenx;
    float windowscreenx, windowscreeny;

    Rect windowsrect;
	
    void  Awake()
	{
	    // Layout is computed once from the screen size with integer division, so for 1280x720 the
	    // button unit is 128x90 and the window origin is (427, 180).
	    helpbuttonwidth = Screen.width/10;
        helpbuttonheight = Screen.height/8;
        helpscreenx = Screen.width/2 + Screen.width/5;
	    windowscreenx = Screen.width/2 - Screen.width/3/2;
	    windowscreeny = Screen.height/2 - Screen.height/4;
    }
	
	
    void  OnGUI()
	{
	    if(!MainCamera.isHelp) 
	        return;
	
		GUI.skin = ski;
      	if(GUI.Button(new Rect(Screen.width - helpbuttonwidth* 3/2 -6 * MainMenu.biliW,Screen.height - helpbuttonheight*2,helpbuttonwidth*2,helpbuttonheight*2),tex))
		{
	        if(MainCamera.isHelp){	
			   displayhelpimage = true;
			   displaynum = 0;
	        }
		}
		
		 if(displayhelpimage) 
	    windowsrect = GUI.Window (0, new Rect(windowscreenx,windowscreeny, Mathf.Round(Screen.width * 0.7f), Mathf.Round(Screen.height * 0.65f)), id => windowfun_3G(), "");
    }
	
    public void  windowfun_3G()
	{
        if(displaynum >= finalmenubg.Length)
            displayhelpimage = false;
		else GUI.DrawTexture(new Rect(0, 0, Mathf.Round(Screen.width * 0.4f), Mathf.Round(Screen.height * 0.5f)), finalmenubg[displaynum]);
			
		// Both buttons are placed from windowsrect, the rect returned by the previous GUI.Window
		// call.
		if(GUI.Button(new Rect(windowsrect.x/2, windowsrect.y/4 , windowsrect.width/7, windowsrect.width/7), ""))
        	displaynum +=1;
		
		if(GUI.Button(new Rect(windowsrect.x * 0.95f, windowsrect.y/4 , windowsrect.width/7, windowsrect.width/7), ""))
		{
            displayhelpimage = false;
			displaynum = 0;
		}
    }
}
