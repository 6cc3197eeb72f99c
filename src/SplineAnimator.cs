/*
 * Each physics step, moves and turns this object along the spline. It samples position and
 * orientation at elapsed time times speed, plus offSet, with the sum wrapped into 0..1 by
 * wrapMode.
 */
using UnityEngine;

public class SplineAnimator : MonoBehaviour
{
    public Spline spline;
    public float offSet = 0;
    public float passedTime = 0;
    public float speed = 1;
    public WrapMode wrapMode = WrapMode.Once;
    public UI_Manager UIManagerRef;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so one pass over 0..1 takes
        // 1/speed seconds, e.g. ten seconds at speed 0.1.
        passedTime += Time.deltaTime * speed;

        this.transform.position = spline.GetPositionOnSpline(WrapValue(
                passedTime + offSet,
                0f,
                1f,
                wrapMode
                ));

        this.transform.rotation = spline.GetOrientationOnSpline(WrapValue(
            passedTime + offSet,
            0f,
            1f,
            wrapMode
            ));
    }

    private float WrapValue(float v, float start, float end, WrapMode wMode)
    {
        switch (wMode)
        {
            case WrapMode.Once:
            case WrapMode.ClampForever:
                // Once and ClampForever stop at the end, so 1.3 stays 1.
                return Mathf.Clamp(v, start, end);
            case WrapMode.Loop:
            case WrapMode.Default:
                // Loop and Default wrap 1.3 to 0.3, while PingPong turns 1.3 into 0.7; any other
                // mode returns v unwrapped.
                return Mathf.Repeat(v, (end - start)) + start;
            case WrapMode.PingPong:
                return Mathf.PingPong(v, (end - start)) + start;
        }

        return v;
    }
}
