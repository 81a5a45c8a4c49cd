/*
 * Plays animation "BG" or "BG1" once each time its public flag is set, clearing the flag first.
 */
using UnityEngine;

public class BG : MonoBehaviour
{
	public bool anim = false;
	public bool animin1 = false;
    void  Update (){
		if(anim){
			anim=false;
			animation.Play("BG");
		}
		if(animin1){
			animin1=false;
			animation.Play("BG1");
		}
	}
}
