/*
 * A component with one private float field and an empty Awake method.
 */
using UnityEngine;

public class AutoDestroyPS : MonoBehaviour {

    private float timeLeft;

    private void Awake()
    {
    }
}
