/*
 * A Unity component whose Start and Update methods are both empty.
 */
using UnityEngine;


public class BloodEffectDestroy : MonoBehaviour
{
    void Start()
    {
    }
    
    void Update()
    {
    }
}
