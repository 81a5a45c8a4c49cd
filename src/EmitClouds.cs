/*
 * Spawns cloud prefabs as children of this object. One comes from cloud[0] at start, then a random
 * one each time a randomized timer runs out, optionally at a random size.
 */
using UnityEngine;

public class EmitClouds : MonoBehaviour
{

    public GameObject[] cloud;

    public float tim;
    public float timlm = 20f;
    public float timlm1 = 20f;
    int index;
    GameObject obj;

    public float scalevalue = 2.0f;
    public bool scalernd;

    void  Start(){
		timlm = Random.Range(20f , timlm1);
		obj = (GameObject)Object.Instantiate(cloud[index],transform.position,transform.rotation);
		obj.transform.parent = transform;
		obj.transform.localScale = new Vector3(scalevalue,scalevalue,scalevalue);
	}
	
    void Update (){
		// The timer runs at twice real time, so a limit of 20 elapses after about 10 seconds.
		tim += 2 * Time.deltaTime;
	
		if(tim > timlm){
			timlm = Random.Range(20f , timlm1);
			tim = 0;
			
			index = Random.Range(0,cloud.Length);
			
			// Null slots in cloud are skipped, and that interval passes with no spawn.
			if(cloud[index]){
				float scale = scalevalue;
				if(scalernd){
					scale = Random.Range(0.2f , scalevalue);
				}
				obj = (GameObject)Object.Instantiate(cloud[index],transform.position,transform.rotation);
				obj.transform.parent = transform;
				obj.transform.localScale = new Vector3(scale,scale,scale);
			}
		}
	}	
}
