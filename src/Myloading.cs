/*
 * Component whose Update and OnDisable do nothing.
 */
using UnityEngine;
using UnityEngine.UI;
public class Myloading : MonoBehaviour {
    void Update(){}
    public void OnDisable(){}
}
