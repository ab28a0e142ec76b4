/*
 * Moves the object straight toward end every frame, then invokes SC and hands the object back to
 * GameObjectPool on arrival.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.Events;

public class ProjectileMover1 : MonoBehaviour
{
    public float speed = 15f;
    public Vector3 v3, end;
    public Action SC;
    // Use this for initialization
    void Start()
    {
    }
    public Square square;

    void Update()
    {
        // speed is scaled by 100, so the default 15 covers 1500 units per second; arrival counts
        // within 0.01 units.
        transform.position = Vector3.MoveTowards(transform.position, end, speed * 100 * Time.deltaTime);
        if (Vector3.Distance(end, transform.position)< 0.01f)//接触到关卡界面
        {
            SC?.Invoke();
            GameObjectPool.instance.IntoPool(this.gameObject);
        }
    }

    private void FixedUpdate()
    {
    }
}
