/*
 * Holds a static level name and coin count shared by all code, while its Unity callbacks are
 * empty.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class Globe : MonoBehaviour
{
    [NonSerialized]
    public static string nameLevel;

    /// <summary>
    /// Starts at zero and belongs to the class rather than any Globe instance.
    /// </summary>
    [NonSerialized]
    public static int countCoin;

    public virtual void Start()
    {

    }

    public virtual void Update()
    {

    }

    public virtual void Main()
    {

    }
}
