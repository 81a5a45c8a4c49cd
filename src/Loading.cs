/*
 * Loading screen. Start begins loading Globe.nameLevel asynchronously, while OnGUI draws a black
 * backdrop, a looping background strip, a centred panel and a looping animation in the
 * bottom-right corner. Update only feeds the two frame timers.
 */
using UnityEngine;

public class Loading : MonoBehaviour
{

    public AsyncOperation async;

    public Texture LoadingBG;
    public Texture[] bg;
    public Texture[] animations;

    public Texture black;

    float fps = 10f;
    float time;

    float timebg;
    int nowFram = 0, nowFrambg = 0;

    Vector2 pivotPoint;

    float rotAngle;
	int progress=0;

    void  Start()
	{
		loadScene();
    }
	
	
    void  Update (){
		time += Time.deltaTime;
		timebg += Time.deltaTime;
	}

    void  OnGUI()
	{
		DrawBG();
        // The panel is 230 design pixels narrower than LoadingBG, scaled by biliW, and centred
        // using that reduced width.
        GUI.DrawTexture(new Rect((Screen.width - (LoadingBG.width - 230) * MainMenu.biliW) / 2, (Screen.height - LoadingBG.height * MainMenu.biliH) / 2, LoadingBG.width * MainMenu.biliW - 230 * MainMenu.biliW, LoadingBG.height * MainMenu.biliH), LoadingBG);
        DrawAnimation();
    }

    public void  DrawAnimation(){
		// 5/fps is 0.5 seconds, so each frame shows for about half a second before the index wraps
		// to 0.
		if(time >= 5/fps)
		{
        	nowFram++;
        	time = 0;
        	if(nowFram >= animations.Length)
				nowFram = 0;
		}
		
        GUI.DrawTexture(new Rect(Screen.width-animations[0].width * MainMenu.biliW, Screen.height-animations[0].height * MainMenu.biliH,animations[0].width * MainMenu.biliW,animations[0].height * MainMenu.biliH), animations[nowFram]);
    }

    public void  DrawBG(){
        if (timebg >= 5 / fps)
        {
            nowFrambg++;
            timebg = 0;
            if (nowFrambg >= bg.Length)
                nowFrambg = 0;
        }
		
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), black);
        // The strip's top edge sits at screen centre plus a quarter of its scaled height, with
        // sizes taken from bg[0].
        GUI.DrawTexture(new Rect(0, Screen.height / 2 - bg[0].height * MainMenu.biliH / 2 + bg[0].height * MainMenu.biliH * 3 / 4, bg[0].width * MainMenu.biliW, bg[0].height*MainMenu.biliH), bg[nowFrambg]);
    }
	
    public void  loadScene()
	{
		async = Application.LoadLevelAsync(Globe.nameLevel);
    }
}
