/*
 * Holds an optional tip GameObject and destroys it once TIP_TIME seconds have passed since
 * startTime, checked on every tick that MyGirl forwards.
 */
using UnityEngine;

public class MouseMgr : MonoBehaviour {

    private GameObject mouseTip = null;

    private const float TIP_Z = -20.0f;

    private const float TIP_TIME = 1.0f;
    private float startTime = 0.0f;

	public void Init() {

    }

    public void Clear() {
        startTime = 0.0f;

        if(mouseTip != null) { 
            Destroy(mouseTip);
        }
        mouseTip = null;
    }

	public void Run(float _time) {
        //VR 点击检查
        if(mouseTip != null && _time - startTime >= TIP_TIME) {
            Clear();
        }
    }
}
