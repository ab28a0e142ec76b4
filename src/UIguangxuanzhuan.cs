/*
 * Spins its object about the z axis at 100 degrees per second.
 */
using UnityEngine;

public class UIguangxuanzhuan : MonoBehaviour
{
    void Start()
    {
       
    }

    void Update()
    {
        transform.Rotate(-Vector3.forward * Time.deltaTime * 100f);
    }
}
