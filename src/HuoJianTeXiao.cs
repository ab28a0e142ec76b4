/*
 * Moves a rocket effect each frame along whichever direction flags are set. After cd seconds it
 * clears the flags, hides both child effects and returns itself to the object pool.
 */
using UnityEngine;

public class HuoJianTeXiao : MonoBehaviour
{
    public bool isShang;
    public bool isXia;
    public bool isZuo;
    public bool isYou;
    public GameObject shangxia;
    public GameObject zuoyou;
    public float speed;
    public float cd = 10;
    public float timecd;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        timecd += Time.deltaTime;
        // Flags add together, so setting two gives diagonal movement; at speed 5, each flag moves
        // the object 5 units per second.
        if (isShang)
        {
            transform.position += new Vector3(0, 1 * Time.deltaTime * speed, 0);
        }
        if (isXia)
        {
            transform.position += new Vector3(0, -1 * Time.deltaTime * speed, 0);
        }
        if (isZuo)
        {
            transform.position += new Vector3(-1 * Time.deltaTime * speed, 0, 0);
        }
        if (isYou)
        {
            transform.position += new Vector3(1 * Time.deltaTime * speed, 0, 0);
        }
        if (timecd >= cd)
        {
            // Resetting the timer and flags lets a pooled instance start fresh when it is reused.
            timecd = 0;
            isShang = false;
            isXia = false;
            isZuo = false;
            isYou = false;
            shangxia.SetActive(false);
            zuoyou.SetActive(false);
            GameObjectPool.instance.IntoPool(this.gameObject);
        }
    }

}
