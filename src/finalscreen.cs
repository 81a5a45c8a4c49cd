/*
 * Holds the star count that the final screen is given.
 */
using UnityEngine;

public class finalscreen : MonoBehaviour
{
	public int starcount;
}
