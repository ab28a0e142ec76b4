/*
 * On Start, picks one of four Animator bools at random and sets it after a random delay of up to
 * one second, so copies of this object begin at different moments.
 */
using UnityEngine;
using UnityEngine.UI;
public class UI_ShuijiXingXingShan : MonoBehaviour
{
    public int shuiji;
    public Animator animator;
    // Start is called before the first frame update
    void Start()
    {
        animator = transform.GetComponent<Animator>();
        // Unity's int Random.Range excludes its upper bound, giving 1 to 4, one value for each
        // bool in Shuijishezhi.
        shuiji = Random.Range(1, 5);


        float time = Random.Range(0f, 1f);
        Invoke("Shuijishezhi", time);
    }

    public void Shuijishezhi()
    {
        if (shuiji == 1)
        {
            animator.SetBool("is1", true);
        }
        if (shuiji == 2)
        {
            animator.SetBool("is2", true);
        }
        if (shuiji == 3)
        {
            animator.SetBool("is3", true);
        }
        if (shuiji == 4)
        {
            animator.SetBool("is4", true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
