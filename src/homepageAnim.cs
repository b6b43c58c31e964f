/*
 * Turns on this object's Animator when enter is called.
 */
using UnityEngine;

public class homepageAnim : MonoBehaviour
{
    public void enter()
    {
        gameObject.GetComponent<Animator>().enabled = true;
    }
}
