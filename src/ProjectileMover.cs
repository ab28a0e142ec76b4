/*
 * A projectile component that, in Start, caches its Rigidbody and tweens its position to end over
 * half a second with DOTween. Update and FixedUpdate are empty, so the tween does all the moving.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;

public class ProjectileMover : MonoBehaviour
{
    public float speed = 15f;
    public float hitOffset = 0f;
    public bool UseFirePointRotation;
    public Vector3 rotationOffset = new Vector3(0, 0, 0);
    public GameObject hit;
    public GameObject flash;
    private Rigidbody rb;
    public GameObject[] Detached;
    public Vector3 v3, end;
    // Use this for initialization
    void Start()
    {
        rb = GetComponent<Rigidbody>();
        transform.DOMove(end, 0.5f);
    }


    void Update()
    {
    }

    private void FixedUpdate()
    {
        
    }
}
